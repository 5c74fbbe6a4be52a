/*
 * Shows a modal list picker and returns the chosen string, or null if the user cancels. The static
 * Show method builds a fresh form, fills the combo box with wrapped items and preselects a match.
 * It then runs the form modally and returns the static selectedItem once the form is disposed. The
 * button and key handlers write selectedItem and close the form through the static dialog field.
 * The window state set through the static property applies to every later Show call. With key
 * preview on, digit keys pick items by number, Escape or End cancels, Enter confirms, and Up or
 * Down move focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.Resources;
using Vallalor.Utils;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Multiple choice dialog.
    /// </summary>
    public class MultipleChoiceDialog : Form
    {
        #region Data

        /// <summary>
        /// The dialog instance currently shown.
        /// </summary>
        static MultipleChoiceDialog dialog;

        /// <summary>
        /// Resource manager.
        /// </summary>
        static BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Currently selected item in the dialog
        /// </summary>
        static string selectedItem = null;

        /// <summary>
        /// Windows state in which window should be opened
        /// </summary>
        static FormWindowState windowState = FormWindowState.Maximized;

        /// <summary>
        /// Used to show or hide the text under the combo box
        /// </summary>
        private bool showSelectedText;

        /// <summary>
        /// Used for logging.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion

        /// <summary>
        /// Dispose the dialog properly.
        /// </summary>
        /// <param name="disposing">Invoked by the application?</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit dispose; components stays
            // null here because InitializeComponent never creates it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Window Designer Code

        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private PictureBox pictureBox1;
        private Label dummyLabel;
        private Label titleLabel;
        private ComboBox itemsComboBox;
        private CustomControls.BabelButton okButton;
        private CustomControls.BabelButton cancelButton;
        private Label textLabel;
        /// <summary>
        /// labelActionDummy sits at x 0, 4 pixels wide, on the same row and in the same highlight
        /// colours as titleLabel, so it extends the title bar to the left edge.
        /// </summary>
        private Label labelActionDummy;
        private Label selectedItemLabel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.pictureBox1 = new PictureBox();
            this.dummyLabel = new Label();
            this.titleLabel = new Label();
            this.itemsComboBox = new ComboBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.textLabel = new Label();
            this.labelActionDummy = new Label();
            this.selectedItemLabel = new Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(210, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 26);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // dummyLabel
            // 
            this.dummyLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.dummyLabel.ForeColor = System.Drawing.Color.White;
            this.dummyLabel.Location = new System.Drawing.Point(3, 0);
            this.dummyLabel.Name = "dummyLabel";
            this.dummyLabel.Size = new System.Drawing.Size(201, 20);
            this.dummyLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.titleLabel.Location = new System.Drawing.Point(4, 27);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(236, 18);
            this.titleLabel.Text = "title";
            // 
            // itemsComboBox
            // 
            this.itemsComboBox.Location = new System.Drawing.Point(7, 133);
            this.itemsComboBox.Name = "itemsComboBox";
            this.itemsComboBox.Size = new System.Drawing.Size(230, 22);
            this.itemsComboBox.SelectedValueChanged += new System.EventHandler(this.itemsComboBox_SelectedValueChanged);
            this.itemsComboBox.TabIndex = 1;
            this.itemsComboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            this.itemsComboBox.KeyDown += new KeyEventHandler(comboBox_KeyDown);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(6, 256);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(230, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(6, 287);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(230, 30);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // textLabel
            // 
            this.textLabel.Location = new System.Drawing.Point(7, 59);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(229, 71);
            this.textLabel.Text = "label1";
            this.textLabel.TextAlign = ContentAlignment.TopCenter;
            //
            // labelActionDummy
            // 
            this.labelActionDummy.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelActionDummy.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelActionDummy.Location = new System.Drawing.Point(0, 27);
            this.labelActionDummy.Name = "labelActionDummy";
            this.labelActionDummy.Size = new System.Drawing.Size(4, 18);
            // 
            // selectedItemLabel
            // 
            this.selectedItemLabel.Location = new System.Drawing.Point(9, 158);
            this.selectedItemLabel.Name = "selectedItemLabel";
            this.selectedItemLabel.Size = new System.Drawing.Size(225, 95);
            this.selectedItemLabel.Text = "selected";
            // 
            // MultipleChoiceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.selectedItemLabel);
            this.Controls.Add(this.labelActionDummy);
            this.Controls.Add(this.textLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.itemsComboBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dummyLabel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MultipleChoiceDialog";
            this.Text = "MultipleChoiceDialog";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Constructor of the form.
        /// </summary>
        private MultipleChoiceDialog()
        {
            // Initialize the components
            this.InitializeComponent();

            pictureBox1.Image = Vallalor.Babel.Navigation.Navigator.Form.GetLogoImage();

            // initialize some data
            //- clear selection
            selectedItem = null;

            // With KeyPreview set, KeyPressed sees every key before the focused combo box or
            // button does, so Escape, Enter and the arrows act even while the combo box has focus.
            this.KeyDown += new KeyEventHandler(KeyPressed);
            this.KeyPreview = true;
        }

        /// <summary>
        /// Show multiple choice dialog.
        /// </summary>
        /// <param name="title">dialog title</param>
        /// <param name="text">text</param>
        /// <param name="items">Multiple choice items</param>
        /// <param name="selected">selected item</param>
        public static string Show(string title, string text, List<string> items, string selected)
        {
            // Keeps the text under the combo box hidden.
            return Show(title, text, items, selected, false);
        }

        /// <summary>
        /// Show multiple choice dialog.
        /// </summary>
        /// <param name="title">dialog title</param>
        /// <param name="text">text</param>
        /// <param name="items">Multiple choice items</param>
        /// <param name="selected">selected item</param>
        public static string Show(string title, string text, List<string> items, string selected, bool showSelectedText)
        {
            // The handlers reach the controls through this static field rather than through their
            // own instance, so it must point at the form being shown until ShowDialog returns.
            dialog = new MultipleChoiceDialog();

            // set labels and icon
            dialog.titleLabel.Text = title;

            dialog.textLabel.Text = text;

            // Starts empty, so the label stays blank when no item ends up selected.
            dialog.selectedItemLabel.Text = string.Empty;

            //- OK button
            dialog.okButton.Text = manager.GetString("OK");

            //- cancel button
            dialog.cancelButton.Text = manager.GetString("END");

            // This must be set before any item is selected below: the SelectedValueChanged handler
            // is already attached and reads this flag, so the preselected item fills the label
            // only if the flag is set first.
            dialog.showSelectedText = showSelectedText;

            //---------------------------------------------------------------
            //- add items to the combo box

            foreach (string item in items)
                dialog.itemsComboBox.Items.Add(new MultipleChoiceText(item));


            //- ... all items are initialized

            //---------------------------------------------------------------

            if (dialog.itemsComboBox.Items.Contains(new MultipleChoiceText(selected)))
            {
                // Whether the item is found, and which entry is selected, depends on how
                // MultipleChoiceText compares a new wrapper with the ones in the list. If nothing
                // matches, nothing is preselected and OK keeps the form open until the user picks
                // an item.
                dialog.itemsComboBox.SelectedItem = new MultipleChoiceText(selected);
            }

            // Applies the state last set through the FormWindowState property, which is Maximized
            // if it was never set, on top of the designer's value.
            dialog.WindowState = windowState;

            // The wait cursor is hidden while the modal loop runs and shown again afterwards, but
            // only if it was visible before.
            bool waitCursorShown = Vallalor.Babel.Controls.WaitCursor.IsShown;
            if (waitCursorShown)
            {
                Vallalor.Babel.Controls.WaitCursor.Hide();
            }

            // Focuses the combo box so that digit keys reach comboBox_KeyPress at once.
            dialog.itemsComboBox.Focus();
            // Blocks until a handler calls Close; the result comes from the static selectedItem,
            // not from the dialog result.
            dialog.ShowDialog();
            if (waitCursorShown)
            {
                Vallalor.Babel.Controls.WaitCursor.Show();
            }
            log.DebugFormat("MultipleChoiceDialog (message: {0}, choice: {1}, number of choices: {2})",
                text, selectedItem, dialog.itemsComboBox.Items.Count.ToString());
            dialog.Dispose();
            return selectedItem;
        }

        /// <summary>
        /// Set the window state in which the dialog is opened.
        /// </summary>
        public static FormWindowState FormWindowState
        {
            set { windowState = value; }
        }

        /// <summary>
        /// Handles Ok button clicks.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Event args</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Items are MultipleChoiceText wrappers, and Original is the string the caller passed
            // in. With nothing selected, choice is null, selectedItem stays null and the form
            // remains open.
            MultipleChoiceText choice = dialog.itemsComboBox.SelectedItem as MultipleChoiceText;
            selectedItem = choice != null ? choice.Original : null;

            if (selectedItem != null)
            {
                dialog.Close();
            }
        }

        /// <summary>
        /// Handles cancel button clicks.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            //- no item is selected
            selectedItem = null;

            dialog.Close();
        }

        /// <summary>
        /// Handle KeyDown
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Enter as handled in the combo box after the form's KeyPressed has already run
            // it as OK.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handle KeyPress.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        protected virtual void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Number keys select items by their 1-based position. A second digit combines with the
            // current selection into a two-digit number.
            if (e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' ||
                    e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' ||
                        e.KeyChar == '9' || e.KeyChar == '0')
            {
                ComboBox comboBox = sender as ComboBox;
                e.Handled = true;
                //- this part supports the ability to pick two digits and hence acces to > 9 items in comboBoxes
                if (((comboBox.SelectedIndex+1) * 10 + (int)Char.GetNumericValue(e.KeyChar)) <= comboBox.Items.Count)
                {
                    comboBox.SelectedIndex = ((comboBox.SelectedIndex+1) * 10 + (int)Char.GetNumericValue(e.KeyChar))-1;
                }
                 else if(((comboBox.SelectedIndex+1) * 10 + (int)Char.GetNumericValue(e.KeyChar)) == 99)
                { // almost 00
                    comboBox.SelectedIndex = comboBox.Items.Count -1;
                }
                else if (e.KeyChar == '0') // in case of "fake" 00
                {
                    return;
                }
                else if(comboBox.Items.Count >= (int)Char.GetNumericValue(e.KeyChar)) // as long the picked number is available use it
                {
                    comboBox.SelectedIndex = (int)Char.GetNumericValue(e.KeyChar)-1;
                }
            }
        }


        private void itemsComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            MultipleChoiceText choice;
            // Only fills the label when the caller asked for it.
            if (showSelectedText)
            {
                choice = dialog.itemsComboBox.SelectedItem as MultipleChoiceText;
                if (choice != null)
                {
                    this.selectedItemLabel.Text = choice.LineSeparated;
                }
            }
            // else we do not need this since form is closed after selection
        }

        /// <summary>
        /// Handles all key strokes.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void KeyPressed(object sender, KeyEventArgs e)
        {
            Control control = null;
            switch (e.KeyCode)
            {
                // Escape and End both act as cancel, which returns null.
                case Keys.Escape:
                case Keys.End:
                    e.Handled = true;
                    cancelButton.PerformClick(new EventArgs());
                    return;
                // Enter is left unhandled here, so it also reaches comboBox_KeyDown, which
                // swallows it there.
                case Keys.Enter:
                    okButton.PerformClick(new EventArgs());
                    return;
                case Keys.Up:
                    e.Handled = true;
                    StepToNextControl(this.Controls, false);
                    return;
                case Keys.Down:
                    e.Handled = true;
                    StepToNextControl(this.Controls, true);
                    return;
                // Left is swallowed only on a button. Elsewhere it falls through to the combo box.
                case Keys.Left:
                    control = GetFocusedControl(this.Controls);
                    if (control != null && control is CustomControls.BabelButton)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                // Right on a focused button clicks that button.
                case Keys.Right:
                    control = GetFocusedControl(this.Controls);
                    if (control != null && control is CustomControls.BabelButton)
                    {
                        e.Handled = true;
                        (control as CustomControls.BabelButton).PerformClick(new EventArgs());
                    }
                    break;
                case Keys.Home:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set focus to the next control.
        /// </summary>
        /// <param name="controls">Control collection</param>
        /// <param name="forward"></param>
        /// <returns>true, if focus has been set to the next control</returns>
        protected bool StepToNextControl(Control.ControlCollection controls, bool forward)
        {
            // Depth-first search for the focused control. Focus then moves in tab order to the
            // next or previous tab stop, wrapping at the ends. Returns false when nothing in the
            // tree has focus, and focus stays where it is.
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    SelectNextControl(control, forward, true, true, true);
                    return true;
                }
                if (control.Controls.Count > 0)
                {
                    if (StepToNextControl(control.Controls, forward))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Retrieve a focused control from a control collection.
        /// </summary>
        /// <param name="controls">Controls</param>
        /// <returns>focused control</returns>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            Control buffer;
            // Depth-first search that returns the first focused control found in the tree, or null
            // when none is focused.
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    return control;
                }
                if (control.Controls.Count > 0)
                {
                    buffer = GetFocusedControl(control.Controls);
                    if (buffer != null)
                    {
                        return buffer;
                    }
                }
            }

            return null;
        }

    }
}
