namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// Kind of item a product list shows.
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// A ProductList item reports one of these through IProductItem.DisplayType.
        /// </summary>
        Product,
        ItemToContainer,
        INVENTORYITEM,
        UNLOADITEM
    }
}
