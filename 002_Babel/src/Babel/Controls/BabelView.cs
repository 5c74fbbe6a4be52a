using System;
using System.Windows.Forms;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.OS;

namespace Vallalor.Babel.Controls
{
    /// <summary>
    /// Base of every view (screen) of Babel; the Navigator shows it in the BabelForm
    /// </summary>
    public class BabelView : UserControl
    {
        #region private members

        /// <summary>
        /// The control that gets the input focus when the view is shown
        /// </summary>
        private Control control2Focus;

        #endregion

        #region constructor

        public BabelView()
        {
            BackColor = HardwareType.Instance.BackgroundColor;
        }

        #endregion

        #region properties

        /// <summary>
        /// The control that gets the input focus, now and whenever the view is shown
        /// </summary>
        public Control Control2Focus
        {
            get { return control2Focus; }
            set
            {
                control2Focus = value;
                if (control2Focus != null)
                {
                    control2Focus.Focus();
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Drop the key messages waiting for the view (e.g. those of a scan)
        /// </summary>
        public void BlockUserInput()
        {
            KeyEventBlocker.BlockMessages(Handle);
        }

        #endregion

        #region events

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && control2Focus != null)
            {
                control2Focus.Focus();
            }
        }

        /// <summary>
        /// Handle KeyDown of a combo box: Enter does not open it
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        protected void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handle KeyPress of a combo box: one or two digits select the item with that number
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        protected virtual void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' ||
                    e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' ||
                        e.KeyChar == '9' || e.KeyChar == '0')
            {
                ComboBox comboBox = sender as ComboBox;
                e.Handled = true;
                //- this part supports the ability to pick two digits and hence acces to > 9 items in comboBoxes
                if (((comboBox.SelectedIndex + 1) * 10 + (int)Char.GetNumericValue(e.KeyChar)) <= comboBox.Items.Count)
                {
                    comboBox.SelectedIndex = ((comboBox.SelectedIndex + 1) * 10 + (int)Char.GetNumericValue(e.KeyChar)) - 1;
                }
                else if (((comboBox.SelectedIndex + 1) * 10 + (int)Char.GetNumericValue(e.KeyChar)) == 99)
                { // almost 00
                    comboBox.SelectedIndex = comboBox.Items.Count - 1;
                }
                else if (e.KeyChar == '0') // in case of "fake" 00
                {
                    return;
                }
                else if (comboBox.Items.Count >= (int)Char.GetNumericValue(e.KeyChar)) // as long the picked number is available use it
                {
                    comboBox.SelectedIndex = (int)Char.GetNumericValue(e.KeyChar) - 1;
                }
            }
        }

        #endregion
    }
}
