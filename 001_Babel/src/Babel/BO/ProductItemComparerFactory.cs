using System;
using System.Collections.Generic;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Gives the comparer for the sorting type of a product list configuration.
    /// </summary>
    public class ProductItemComparerFactory
    {
        public const int SortByMaterialNumber = 1;
        public const int SortByDescription = 2;

        /// <summary>
        /// The comparer for the sorting type.
        /// </summary>
        /// <returns>The comparer, or null if the items are not sorted.</returns>
        public static IComparer<IProductItem> GetComparer(int sortingType)
        {
            switch (sortingType)
            {
                case SortByMaterialNumber:
                    return new ProductItemComparer(false);
                case SortByDescription:
                    return new ProductItemComparer(true);
                default:
                    return null;
            }
        }

        private class ProductItemComparer : IComparer<IProductItem>
        {
            private bool byDescription;

            public ProductItemComparer(bool byDescription)
            {
                this.byDescription = byDescription;
            }

            public int Compare(IProductItem x, IProductItem y)
            {
                return byDescription
                    ? String.Compare(x.DisplayedDescription, y.DisplayedDescription, StringComparison.CurrentCulture)
                    : String.Compare(x.DisplayedMaterialNumber, y.DisplayedMaterialNumber, StringComparison.Ordinal);
            }
        }
    }
}
