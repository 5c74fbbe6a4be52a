using System;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// List view of the Babel screens.
    /// </summary>
    public class BabelListView : ListView
    {
        #region Event handling

        /// <summary>
        /// Lays the list out again when it becomes visible: Mono takes the column header off and puts
        /// it back each time the rows change, and when that happens while the screen is hidden (the
        /// actions fill their lists before they show the view) the header stays blank when it is shown.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // An empty BeginUpdate and EndUpdate pair makes the list lay itself out and
                // repaint, which brings back the header that was reset while the list was hidden.
                BeginUpdate();
                EndUpdate();
            }
        }

        #endregion
    }
}
