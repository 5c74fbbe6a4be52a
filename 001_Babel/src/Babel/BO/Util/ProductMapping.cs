using System;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Maps a full product to the empty product of its containers.
    /// </summary>
    public class ProductMapping
    {
        private string buKrs;
        private string fullNumber;
        private string emptyNumber;

        public ProductMapping(string buKrs, string fullNumber, string emptyNumber)
        {
            this.buKrs = buKrs;
            this.fullNumber = fullNumber;
            this.emptyNumber = emptyNumber;
        }

        /// <summary>
        /// Key of the mapping: company code and full product.
        /// </summary>
        public string Oid
        {
            // The empty product is not part of the key, so there is one mapping per full product
            // and company code. For example, 1000 and F1 give "1000#F1".
            get { return buKrs + "#" + fullNumber; }
        }

        public string BuKrs
        {
            get { return buKrs; }
        }

        public string FullNumber
        {
            get { return fullNumber; }
        }

        public string EmptyNumber
        {
            get { return emptyNumber; }
        }
    }
}
