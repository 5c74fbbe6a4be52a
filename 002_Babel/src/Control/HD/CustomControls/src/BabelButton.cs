using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Button of the Babel screens and dialogs.
    /// </summary>
    public class BabelButton : Button
    {
        /// <summary>
        /// Creates a button in the small font of the handheld's screens, whose buttons are only
        /// 20 pixels high: in a larger font the text does not fit and is not drawn.
        /// </summary>
        public BabelButton()
        {
            Font = new Font("Tahoma", 7F, FontStyle.Regular);
        }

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
