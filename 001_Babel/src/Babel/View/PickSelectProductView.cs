namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice of the delivery item a picked container is assigned to.
    /// </summary>
    public class PickSelectProductView : SelectProductView
    {
    }
}
