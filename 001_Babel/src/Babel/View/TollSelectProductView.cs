namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice of the purchase order item a scanned container is assigned to.
    /// </summary>
    public class TollSelectProductView : SelectProductView
    {
    }
}
