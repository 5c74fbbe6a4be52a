namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// Columns of a <see cref="Vallalor.Babel.CustomControls.ProductList"/>.
    /// The columns the list fills are Product, Material, Status, QuantityOrdered, QuantityActual,
    /// QuantityUnit, Volume, VolumeUnit, ItemType, StorageLocation and StockType; the screens name
    /// the other values when they set header titles.
    /// </summary>
    public enum ProductListColumnType
    {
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
        Description,
        ProductNo,
        ProductNumber,
        ProductCode,
        PRODUCT,
        MATERIAL,
        Quantity,
        Ordered,
        OrderedQuantity,
        Unit,
        UnitIso,
        Size,
        SizeUnit,
        SalesUnit,
        SalesSize,
        StatusText,
        STATUS,
        Required,
        Picked,
        Moved,
        LabelSize,
        LabelUnit,
        Batch,
        TargetQuantity,
        MENGE,
        MENGE_GELIEFERT,
        LIEFER_MENGENEINHEIT,
        FIELLGUT,
        LABGER_TRAEGER,
        MTART,
        LGORT,
        INSMK,
        ToBook,
        Dist,
        BookingUnit,
        Type,
        ServiceStatus,
        Quota
    }
}
