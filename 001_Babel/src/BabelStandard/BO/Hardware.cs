using System;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A hardware service (e.g. a valve) that SAP knows and that is added to containers in the container services.
    /// </summary>
    public class Hardware : IService
    {
        private Product product;

        public Hardware(Product product)
        {
            this.product = product;
        }

        public Product Product
        {
            get { return product; }
        }

        #region IContainerItem Members

        public String DisplayedBarcode
        {
            get { return product.ProductNumber; }
        }

        public String DisplayedContainerType
        {
            get { return String.Empty; }
        }

        public String DisplayedMaterialNumber
        {
            get { return product.ProductNumber; }
        }

        public String DisplayedScannedType
        {
            get { return String.Empty; }
        }

        public String DisplayedMaterialDescr
        {
            get { return product.GetProductDescription().Description; }
        }

        #endregion
    }
}
