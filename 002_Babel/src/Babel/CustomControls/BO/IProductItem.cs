/*
 * Declares what an item offers a product list: its kind of display, its texts, its ordered and
 * actual quantities as decimals, and whether it is customer owned or in error, all read-only apart
 * from a Modified flag.
 */
namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// An item a <see cref="Vallalor.Babel.CustomControls.ProductList"/> shows.
    /// </summary>
    public interface IProductItem
    {
        DisplayType DisplayType { get; }
        string DisplayedDescription { get; }
        string DisplayedMaterialNumber { get; }
        decimal DisplayedQuantityActual { get; }
        decimal DisplayedQuantityOrdered { get; }
        string DisplayedSalesUnit { get; }
        string DisplayedStatus { get; }
        string DisplayedVolume { get; }
        string DisplayedVolumeUnit { get; }
        string DisplayedItemType { get; }
        string DisplayedStockType { get; }
        string DisplayedStorageLocation { get; }
        string DisplayedContainerType { get; }
        bool IsCustomerOwned { get; }

        /// <summary>
        /// The list shows the item in red.
        /// </summary>
        bool IsError { get; }

        /// <summary>
        /// The only member with a setter, so code outside the item can mark it as changed or clear
        /// that mark.
        /// </summary>
        bool Modified { get; set; }
    }
}
