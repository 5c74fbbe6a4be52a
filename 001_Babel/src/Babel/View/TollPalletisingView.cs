namespace Vallalor.Babel.View
{
    /// <summary>
    /// Asks for the pallet the cylinders of a purchase order are put on;
    /// the layout is the one of the filling.
    /// </summary>
    public class TollPalletisingView : FillPalletisingView
    {
    }
}
