using System;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Button of the Babel screens and dialogs.
    /// </summary>
    public class BabelButton : Button
    {
        /// <summary>
        /// Raises the Click event with the given event data, as the dialogs do
        /// when Enter, Escape or the right arrow key stands for a button.
        /// </summary>
        /// <param name="e">Event data</param>
        public void PerformClick(EventArgs e)
        {
            OnClick(e);
        }
    }
}
