/*
 * Fulls is 0 and therefore the default value; None is 2.
 */
namespace Vallalor.Babel.Process
{
    public enum SelectionItemType
        {
        Fulls,
        Empties,
        None
        }
}
