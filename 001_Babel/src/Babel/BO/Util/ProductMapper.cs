using System;
using System.Collections;
using System.Collections.Generic;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// The full/empty product mappings of a company code.
    /// </summary>
    public class ProductMapper
    {
        private string buKrs;
        private List<ProductMapping> productMappings = new List<ProductMapping>();
        /// <summary>
        /// Lookups built by RereadHashes; they are stale until it runs.
        /// </summary>
        private Hashtable full2Empty = new Hashtable();
        private Hashtable empty2Full = new Hashtable();

        public ProductMapper(string buKrs)
        {
            this.buKrs = buKrs;
        }

        public string BuKrs
        {
            get { return buKrs; }
        }

        /// <summary>
        /// The mappings; call RereadHashes after changing them.
        /// </summary>
        public List<ProductMapping> ProductMappings
        {
            get { return productMappings; }
        }

        /// <summary>
        /// Builds the lookups from the mappings.
        /// </summary>
        public void RereadHashes()
        {
            full2Empty.Clear();
            empty2Full.Clear();
            foreach (ProductMapping mapping in productMappings)
            {
                // A later mapping for the same full product overwrites the earlier one.
                full2Empty[mapping.FullNumber] = mapping.EmptyNumber;
                // An empty product mapped to two different full products is set to empty and stays
                // so. For example, A→E and B→E give E→"".
                if (!empty2Full.ContainsKey(mapping.EmptyNumber))
                {
                    empty2Full[mapping.EmptyNumber] = mapping.FullNumber;
                }
                else if (!mapping.FullNumber.Equals(empty2Full[mapping.EmptyNumber]))
                {
                    // several full products for one empty product: no unique full product
                    empty2Full[mapping.EmptyNumber] = string.Empty;
                }
            }
        }

        /// <summary>
        /// The empty product of a full product.
        /// </summary>
        /// <returns>The empty product number, or null if the full product is not mapped.</returns>
        public string GetEmpty(string fullNumber)
        {
            // The Hashtable indexer returns null for an unknown key, and a null key throws
            // ArgumentNullException.
            return full2Empty[fullNumber] as string;
        }

        /// <summary>
        /// The full product of an empty product.
        /// </summary>
        /// <returns>The full product number, or an empty string if there is none or more than one.</returns>
        public string GetFull(string emptyNumber)
        {
            string fullNumber = empty2Full[emptyNumber] as string;
            return fullNumber != null ? fullNumber : string.Empty;
        }
    }
}
