/*
 * Builds a two-column DataTable (Description, ProductNumber) from all persisted products that pass
 * the filter flags given to the constructor. The caller runs operate and then reads ProductTable.
 */
using System;
using System.Collections;
using System.Data;

using Vallalor.Babel.BO;

using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class CreateProductTableOperation
    {
        private string containerType;
        private bool customerOwned;
        private bool full;
        private bool tracked;
        private bool untracked;
        private BabelSession session;
        private DataTable productTable;

        public DataTable ProductTable
        {
            get { return this.productTable; }
            set { this.productTable = value; }
        }

        public CreateProductTableOperation(string containerType, bool customerOwned, bool full, bool tracked, bool untracked)
        {
            this.containerType = containerType;
            this.customerOwned = customerOwned;
            this.full = full;
            this.tracked = tracked;
            this.untracked = untracked;
            this.session = BabelSession.Instance;
        }

        public void operate()
        {
            this.productTable = new DataTable("Product");
            this.productTable.Columns.Add(new DataColumn("Description", typeof(String)));
            this.productTable.Columns.Add(new DataColumn("ProductNumber", typeof(String)));

            Hashtable hash = PersistenceConnection.Instance.GetProducts();

            foreach (Object obj in hash.Values)
            {
                Product product = obj as Product;
                // && binds tighter than ||, so the first test is (full and type "FERT") or (not
                // full and type "LEER"). customerOwned true needs a non-empty CustomerOwned, false
                // an empty one. The container type must match exactly, and the product must be
                // tracked when tracked is set, or untracked when untracked is set.
                if (
                   (this.full &&  product.ProductType.Equals("FERT") 
                    || !this.full && product.ProductType.Equals("LEER"))
                    && product.CustomerOwned.Equals(String.Empty) != this.customerOwned
                    && product.ContainerType.Equals(this.containerType)
                    && (this.tracked && product.IsTracked || this.untracked && product.IsUntracked)
                    )
                {
                    DataRow row = this.productTable.NewRow();

                    row["ProductNumber"] = product.ProductNumber;
                    // A row is added only when a description exists for the current UI culture's
                    // two-letter language in upper case; a "de" culture, for example, matches
                    // "DE". Products without such a description are left out.
                    foreach (ProductDescription description in product.ProductDescriptions)
                    {
                        if (description.Language.Equals(Navigator.CultureInfo.TwoLetterISOLanguageName.ToUpper()))
                        {
                            row["Description"] = description.Description;
                            this.productTable.Rows.Add(row);
                            break;
                        }
                    }
                }
            }
        }
    }
}
