namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Content a print layout can be filled with (a delivery, a filled batch); the layout casts it back.
    /// </summary>
    public interface IPrintableContent
    {
    }
}
