using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Message box of Babel: a text, a caption and the buttons of MessageBoxButtons.
    /// </summary>
    public static class BabelDialog
    {
        #region Data

        /// <summary>
        /// Resource manager.
        /// </summary>
        static BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Used for logging.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion

        /// <summary>
        /// Show a message with an OK button.
        /// </summary>
        /// <param name="text">message</param>
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, false);
        }

        /// <summary>
        /// Show a message with an OK button.
        /// </summary>
        /// <param name="text">message</param>
        /// <param name="caption">caption</param>
        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, false);
        }

        /// <summary>
        /// Show a message with the given buttons.
        /// </summary>
        /// <param name="text">message</param>
        /// <param name="caption">caption</param>
        /// <param name="buttons">buttons</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, false);
        }

        /// <summary>
        /// Show a message with the given buttons.
        /// </summary>
        /// <param name="text">message</param>
        /// <param name="caption">caption</param>
        /// <param name="buttons">buttons</param>
        /// <param name="highlight">show the text in bold, for messages the user has to note (e.g. a new delivery number)</param>
        /// <returns>the result of the button pressed; Escape gives Cancel, No or None, OK in a message with only OK</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool highlight)
        {
            // results and texts share their indices. The index the form returns maps back to a
            // result through results.
            List<DialogResult> results = GetResults(buttons);
            List<string> texts = new List<string>();
            foreach (DialogResult result in results)
            {
                texts.Add(manager.GetString(GetKey(result)));
            }

            // By default Escape gives the last button: Cancel, No, or OK when OK is the only
            // button.
            int escapeIndex = results.Count - 1;
            if (buttons == MessageBoxButtons.ContainerProduct)
            {
                // With ContainerProduct, Escape gives no choice, so the answer is None.
                escapeIndex = -1;
            }
            else if (buttons == MessageBoxButtons.YesNoExit)
            {
                // With YesNoExit, Escape gives No (index 1), not Exit.
                escapeIndex = 1;
            }

            DialogForm dialog = new DialogForm(caption, text, texts, escapeIndex);
            if (highlight)
            {
                dialog.HighlightText();
            }
            int selected = dialog.ShowChoice();

            // selected is negative only when the escape index was -1.
            DialogResult answer = selected < 0 ? DialogResult.None : results[selected];
            log.DebugFormat("BabelDialog (message: {0}, answer: {1})", text, answer.ToString());
            return answer;
        }

        /// <summary>
        /// Results of the buttons, in their order from top to bottom.
        /// </summary>
        private static List<DialogResult> GetResults(MessageBoxButtons buttons)
        {
            // The order of the entries is the top-to-bottom order of the buttons. Show uses the
            // last entry as the default Escape answer, so a button added after Cancel would change
            // what Escape returns.
            List<DialogResult> results = new List<DialogResult>();
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    results.Add(DialogResult.OK);
                    results.Add(DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    results.Add(DialogResult.Yes);
                    results.Add(DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    results.Add(DialogResult.Yes);
                    results.Add(DialogResult.No);
                    results.Add(DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AddDeleteCancel:
                    results.Add(DialogResult.Add);
                    results.Add(DialogResult.Delete);
                    results.Add(DialogResult.Cancel);
                    break;
                case MessageBoxButtons.ContainerProduct:
                    results.Add(DialogResult.Container);
                    results.Add(DialogResult.Product);
                    break;
                case MessageBoxButtons.YesNoExit:
                    results.Add(DialogResult.Yes);
                    results.Add(DialogResult.No);
                    results.Add(DialogResult.Exit);
                    break;
                default:
                    results.Add(DialogResult.OK);
                    break;
            }
            return results;
        }

        /// <summary>
        /// Resource key of the button text of a result.
        /// </summary>
        private static string GetKey(DialogResult result)
        {
            // Any result not listed here gets the "OK" text.
            switch (result)
            {
                case DialogResult.Yes:
                    return "YES";
                case DialogResult.No:
                    return "NO";
                case DialogResult.Cancel:
                    return "CANCEL";
                case DialogResult.Add:
                    return "ADD";
                case DialogResult.Delete:
                    return "DELETE";
                case DialogResult.Container:
                    return "CONTAINER";
                case DialogResult.Product:
                    return "PRODUCT";
                case DialogResult.Exit:
                    return "EXIT";
                default:
                    return "OK";
            }
        }

        /// <summary>
        /// The window of BabelDialog and PalletDialog: a caption, a text and a column of buttons.
        /// </summary>
        internal class DialogForm : Form
        {
            #region Data

            /// <summary>
            /// Windows state in which window should be opened
            /// </summary>
            static FormWindowState windowState = FormWindowState.Maximized;

            /// <summary>
            /// Index of the button pressed, -1 for none.
            /// </summary>
            private int selected = -1;

            /// <summary>
            /// Index given by Escape.
            /// </summary>
            private int escapeIndex;

            private PictureBox pictureBox1;
            private Label dummyLabel;
            private Label titleLabel;
            private Label labelActionDummy;
            private Label textLabel;
            /// <summary>
            /// The buttons are in top-to-bottom order, and each Tag holds the button's index in
            /// this list.
            /// </summary>
            private List<BabelButton> buttons = new List<BabelButton>();

            #endregion

            /// <summary>
            /// Create the window.
            /// </summary>
            /// <param name="caption">caption in the action bar</param>
            /// <param name="text">message</param>
            /// <param name="buttonTexts">texts of the buttons, from top to bottom</param>
            /// <param name="escapeIndex">index given by Escape, -1 for none</param>
            internal DialogForm(string caption, string text, List<string> buttonTexts, int escapeIndex)
            {
                this.escapeIndex = escapeIndex;
                this.InitializeComponent(buttonTexts);

                pictureBox1.Image = Vallalor.Babel.Navigation.Navigator.Form.GetLogoImage();
                titleLabel.Text = caption;
                textLabel.Text = text;

                // KeyPreview lets the form see the keys before the focused button, so Escape,
                // Enter and the arrows keep working whichever button has the focus.
                this.KeyDown += new KeyEventHandler(KeyPressed);
                this.KeyPreview = true;
            }

            /// <summary>
            /// Layout like MultipleChoiceDialog; the buttons are stacked from the bottom.
            /// </summary>
            private void InitializeComponent(List<string> buttonTexts)
            {
                this.pictureBox1 = new PictureBox();
                this.dummyLabel = new Label();
                this.titleLabel = new Label();
                this.labelActionDummy = new Label();
                this.textLabel = new Label();
                this.SuspendLayout();

                this.pictureBox1.Location = new Point(210, 0);
                this.pictureBox1.Size = new Size(26, 26);
                this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

                this.dummyLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
                this.dummyLabel.ForeColor = Color.White;
                this.dummyLabel.Location = new Point(3, 0);
                this.dummyLabel.Size = new Size(201, 20);

                this.titleLabel.BackColor = SystemColors.Highlight;
                this.titleLabel.ForeColor = SystemColors.HighlightText;
                this.titleLabel.Location = new Point(4, 27);
                this.titleLabel.Size = new Size(236, 18);

                this.labelActionDummy.BackColor = SystemColors.Highlight;
                this.labelActionDummy.Location = new Point(0, 27);
                this.labelActionDummy.Size = new Size(4, 18);

                int top = 287 - 31 * (buttonTexts.Count - 1);
                this.textLabel.Location = new Point(7, 59);
                this.textLabel.Size = new Size(229, top - 64);
                this.textLabel.TextAlign = ContentAlignment.TopCenter;

                for (int i = 0; i < buttonTexts.Count; i++)
                {
                    BabelButton button = new BabelButton();
                    button.Location = new Point(6, top + 31 * i);
                    button.Size = new Size(230, 30);
                    button.TabIndex = i;
                    button.Text = buttonTexts[i];
                    button.Tag = i;
                    button.Click += new EventHandler(button_Click);
                    this.buttons.Add(button);
                    this.Controls.Add(button);
                }

                this.AutoScaleDimensions = new SizeF(96F, 96F);
                this.AutoScaleMode = AutoScaleMode.Dpi;
                this.ClientSize = new Size(240, 320);
                this.ControlBox = false;
                this.Controls.Add(this.textLabel);
                this.Controls.Add(this.labelActionDummy);
                this.Controls.Add(this.titleLabel);
                this.Controls.Add(this.pictureBox1);
                this.Controls.Add(this.dummyLabel);
                this.FormBorderStyle = FormBorderStyle.None;
                this.Location = new Point(0, 0);
                this.Name = "BabelDialog";
                this.WindowState = windowState;
                this.ResumeLayout(false);
            }

            /// <summary>
            /// Show the text in bold.
            /// </summary>
            internal void HighlightText()
            {
                textLabel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            }

            /// <summary>
            /// Show the window modally.
            /// </summary>
            /// <returns>index of the button pressed, or the Escape index</returns>
            internal int ShowChoice()
            {
                // The wait cursor is hidden while the dialog is up. It is shown again afterwards
                // only if it was shown before.
                bool waitCursorShown = Vallalor.Babel.Controls.WaitCursor.IsShown;
                if (waitCursorShown)
                {
                    Vallalor.Babel.Controls.WaitCursor.Hide();
                }

                // selected is preset so that closing the form without a button click returns the
                // escape index.
                selected = escapeIndex;
                // This needs at least one button. GetResults always adds one, and PalletDialog
                // always adds Cancel.
                this.ActiveControl = buttons[0];
                this.ShowDialog();

                if (waitCursorShown)
                {
                    Vallalor.Babel.Controls.WaitCursor.Show();
                }
                // The form disposes itself, so each instance can be shown only once.
                this.Dispose();
                return selected;
            }

            /// <summary>
            /// Handles the button clicks.
            /// </summary>
            private void button_Click(object sender, EventArgs e)
            {
                // Tag holds the button's index, set in InitializeComponent.
                selected = (int)(sender as Control).Tag;
                this.Close();
            }

            /// <summary>
            /// Handles all key strokes.
            /// </summary>
            private void KeyPressed(object sender, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                    case Keys.End:
                        e.Handled = true;
                        selected = escapeIndex;
                        this.Close();
                        return;
                    case Keys.Enter:
                    case Keys.Right:
                        e.Handled = true;
                        // Enter and Right click the focused button, or the first button if none
                        // has the focus.
                        foreach (BabelButton button in buttons)
                        {
                            if (button.Focused)
                            {
                                button.PerformClick(new EventArgs());
                                return;
                            }
                        }
                        buttons[0].PerformClick(new EventArgs());
                        return;
                    case Keys.Up:
                    case Keys.Down:
                        e.Handled = true;
                        // The last argument makes the focus wrap from the last button to the first
                        // and back.
                        this.SelectNextControl(this.ActiveControl, e.KeyCode == Keys.Down, true, true, true);
                        return;
                    default:
                        break;
                }
            }
        }
    }
}
