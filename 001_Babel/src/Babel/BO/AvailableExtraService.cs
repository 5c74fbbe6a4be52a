using System;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A service product that can be added to a delivery or a container.
    /// </summary>
    public class AvailableExtraService {

        private Product product;

        public AvailableExtraService(Product product) {
            this.product = product;
        }

        public Product Product {
            get { return product; }
        }

        public String ProductNumber {
            get { return product.ProductNumber; }
        }

        public bool IsOfflineService {
            get { return product.IsServiceOffline; }
        }

        /// <summary>
        /// Shows the product description text, not the product number.
        /// </summary>
        public override string ToString() {
            return product.GetProductDescription().Description;
        }
    }
}
