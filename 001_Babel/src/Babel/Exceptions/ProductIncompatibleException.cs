using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when a product cannot be filled into a container of another product.
    /// </summary>
    public class ProductIncompatibleException : Exception
    {
        private Product product;
        private Product targetProduct;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="product">The current product.</param>
        /// <param name="targetProduct">The product that was asked for.</param>
        public ProductIncompatibleException(Product product, Product targetProduct)
        {
            // Both products are stored as given, without a null check.
            this.product = product;
            this.targetProduct = targetProduct;
        }

        /// <summary>
        /// The product the container currently holds.
        /// </summary>
        public Product Product
        {
            get { return this.product; }
        }

        /// <summary>
        /// The product that was requested as the fill target, which Product could not be filled
        /// into.
        /// </summary>
        public Product TargetProduct
        {
            get { return this.targetProduct; }
        }
    }
}
