namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// Columns of a <see cref="Vallalor.Babel.CustomControls.ProductList"/>.
    /// The columns the list fills are Product, Material, Status, QuantityOrdered, QuantityActual,
    /// QuantityUnit, Volume, VolumeUnit, ItemType, StorageLocation and StockType; the other names are
    /// those the screens title these columns with, each standing for the column its title names.
    /// </summary>
    public enum ProductListColumnType
    {
        /// <summary>
        /// Values 0 to 10 follow the declaration order, so inserting a column renumbers every
        /// column after it.
        /// </summary>
        Product,
        Material,
        Status,
        QuantityOrdered,
        QuantityActual,
        QuantityUnit,
        Volume,
        VolumeUnit,
        ItemType,
        StorageLocation,
        StockType,
        /// <summary>
        /// Each alias shares the value of the column it stands for. A switch may therefore list
        /// only one name per value, and ToString of a shared value may return any of its names.
        /// </summary>
        Description = Product,
        ProductNo = Material,
        ProductNumber = Product,
        ProductCode = Product,
        PRODUCT = Product,
        MATERIAL = Material,
        Quantity = QuantityActual,
        Ordered = QuantityOrdered,
        OrderedQuantity = QuantityOrdered,
        Unit = QuantityUnit,
        UnitIso = QuantityUnit,
        Size = Volume,
        SizeUnit = VolumeUnit,
        SalesUnit = QuantityUnit,
        SalesSize = Volume,
        StatusText = Status,
        STATUS = Status,
        Required = QuantityOrdered,
        Picked = QuantityActual,
        Moved = QuantityActual,
        LabelSize = Volume,
        LabelUnit = VolumeUnit,
        Batch = Material,
        TargetQuantity = QuantityActual,
        MENGE = QuantityOrdered,
        MENGE_GELIEFERT = QuantityActual,
        LIEFER_MENGENEINHEIT = QuantityUnit,
        FIELLGUT = Volume,
        LABGER_TRAEGER = VolumeUnit,
        MTART = ItemType,
        LGORT = StorageLocation,
        INSMK = StockType,
        ToBook = QuantityActual,
        Dist = QuantityOrdered,
        BookingUnit = QuantityUnit,
        Type = Status,
        ServiceStatus = ItemType,
        Quota = VolumeUnit
    }
}
