using Vallalor.Babel.Controls;

namespace Vallalor.Babel.Action
{
    public delegate void ViewActionHandler();

    /// <summary>
    /// Interface definition for an Action.
    /// </summary>
    public interface IAction
    {
        void Perform(BabelView view);
        void Navigate(string nextView);
        /// <summary>
        /// AbstractAction supplies a default CancelClicked that steps the history back.
        /// </summary>
        void CancelClicked();
    }
}
