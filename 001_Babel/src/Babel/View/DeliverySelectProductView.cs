namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice of the delivery item a delivered container is assigned to.
    /// </summary>
    public class DeliverySelectProductView : SelectProductView
    {
    }
}
