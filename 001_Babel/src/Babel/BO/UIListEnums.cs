/*
 * List contexts with implicit values, from Picking at 0, which is the default, to None at 9.
 */
namespace Vallalor.Babel.BO
{
    public enum ProductListTransaction
    {
        Picking,
        DeliveryDeliver,
        DeliveryReturn,
        DeliveryClaim,
        DeliveryExtraservice,
        Palletisation,
        Sorting,
        StockTacking,
        TollManufacturing,
        None
    }
}
