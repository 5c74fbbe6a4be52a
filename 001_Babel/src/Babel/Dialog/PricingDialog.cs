/*
 * Shows a delivery's net, tax and gross amounts with their pricing unit in a full-screen,
 * borderless modal form and returns which of three choices the user made. The public Show hands
 * off to Init, which builds the form, fills in localized texts and formatted amounts, and runs it
 * modally. Init then reads the stored result, disposes the form and returns the result. Button
 * clicks and the form-level key handler store a result in a private field before closing. Info is
 * a separate read-only holder for a label and value string pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Dialog to show the calculated pricing of a delivery to the user.
    /// </summary>
    public class PricingDialog : Form
    {
        /// <summary>
        /// The Babel resource manager singleton instance.
        /// </summary>
        private static BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Shared by all instances and set through the FormWindowState setter. Init applies it to
        /// each new dialog, so a changed value affects only dialogs created afterwards.
        /// </summary>
        private static FormWindowState windowState = FormWindowState.Maximized;

        private System.ComponentModel.IContainer components;
        private BabelButton cashSalesButton;
        private BabelButton rushOrderButton;
        private BabelButton cancelButton;
        private Label messageLabel;
        private Label dummyLabel;
        private PictureBox pictureBox1;
        private Label titleLabel;
        private Label labelNetText;
        private Label labelTaxText;
        private Label labelGrossText;
        private Label labelNetValue;
        private Label labelTaxValue;
        private Label labelGrossValue;
        private Label labelGrossUnit;
        private Label labelTaxUnit;
        private Label labelNetUnit;
        private Label labelProceed;
        private Label labelActionDummy;

        /// <summary>
        /// Starts as None and stays None if the form closes without a button click or the
        /// Escape/End handler setting it.
        /// </summary>
        private DialogResult result = Dialog.DialogResult.None;

        #region Private Constructor

        /// <summary>
        /// Create a new PricingDialog.
        /// </summary>
        private PricingDialog()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because pictureBox1 is only created there.
            this.pictureBox1.Image = Vallalor.Babel.Navigation.Navigator.Form.GetLogoImage();
        }

        #endregion

        /// <summary>
        /// The logger instance for this class.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        protected static DialogResult Init(Delivery delivery)
        {
            PricingDialog dlg = new PricingDialog();
            dlg.cashSalesButton.Text = manager.GetString("BUTTON_CREATE_CASH_SALES");
            dlg.rushOrderButton.Text = manager.GetString("BUTTON_CREATE_RUSH_ORDER");
            dlg.cancelButton.Text = manager.GetString("BUTTON_CANCEL");
            dlg.labelNetText.Text = manager.GetString("NET_VALUE");
            dlg.labelTaxText.Text = manager.GetString("TAX_VALUE");
            dlg.labelGrossText.Text = manager.GetString("GROSS_VALUE");
            // "N2" gives two decimals with culture-specific group and decimal separators; for
            // example, 1234.5 shows as "1,234.50" under en-US.
            dlg.labelNetValue.Text = delivery.NetValue.ToString("N2");
            dlg.labelTaxValue.Text = delivery.TaxValue.ToString("N2");
            dlg.labelGrossValue.Text = delivery.GrossValue.ToString("N2");
            dlg.labelNetUnit.Text = delivery.PricingUnit;
            dlg.labelTaxUnit.Text = delivery.PricingUnit;
            dlg.labelGrossUnit.Text = delivery.PricingUnit;
            // Assigned after the constructor has run, so the static setting overrides the
            // Maximized state written in InitializeComponent.
            dlg.WindowState = PricingDialog.windowState;
            dlg.titleLabel.Text = manager.GetString("CREATE_CASH_SALES");
            dlg.messageLabel.Text = manager.GetString("CASH_SALES_CALCULATED_PRICING");
 
            dlg.labelProceed.Text = manager.GetString("SELECT_PROCEDURE");

            // The wait cursor is hidden only if it was showing and is shown again after the modal
            // loop ends, so its state is left as it was found.
            bool hideWaitCursor = WaitCursor.IsShown;
            if (hideWaitCursor) WaitCursor.Hide();
            dlg.ShowDialog();
            if (hideWaitCursor) WaitCursor.Show();
            // Read from the field the handlers set, and taken before Dispose releases the form.
            DialogResult result = dlg.result;
            log.DebugFormat("PricindDialog (result: {0})", result.ToString());
            dlg.Dispose();
            return result;
        }

        /// <summary>
        /// Show the pricing dialog.
        /// </summary>
        /// <param name="delivery">The delivery whose pricing is shown.</param>
        /// <returns>The modal dialog result</returns>
        public static DialogResult Show(Delivery delivery)
        {
            return Init(delivery);
        }

        private void cashSales_Click(object sender, EventArgs e)
        {
            // Callers see cash sales as Yes, rush order as No and cancel as Cancel.
            this.result = Dialog.DialogResult.Yes;
            this.Close();
        }

        private void rushOrder_Click(object sender, EventArgs e)
        {
            this.result = Dialog.DialogResult.No;
            this.Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            this.result = Dialog.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key. Escape and End
        /// cancel, and Up and Down move focus. Left is swallowed, and Home is left unhandled.
        /// </summary>
        private void PricingDialog_KeyDown(object sender, KeyEventArgs e)
        {
            Control focusedControl = null;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.End:
                    e.Handled = true;
                    this.result = Dialog.DialogResult.Cancel;
                    this.Close();
                    break;
                case Keys.Up:
                    e.Handled = true;
                    this.StepToNextControl(this.Controls, false);
                    break;
                case Keys.Down:
                    e.Handled = true;
                    this.StepToNextControl(this.Controls, true);
                    break;
                case Keys.Left:
                    e.Handled = true;
                    break;
                case Keys.Right:
                    e.Handled = true;
                    // Right acts as a confirm key: it clicks the focused button and does nothing
                    // when focus is on a non-button or nowhere.
                    focusedControl = this.GetFocusedControl(this.Controls);
                    if (focusedControl != null && focusedControl is BabelButton)
                    {
                        (focusedControl as BabelButton).PerformClick(new EventArgs());
                    }
                    break;
                case Keys.Home:
                    break;
            }
        }

        /// <summary>
        /// Searches depth-first through nested containers and returns the first focused control, or
        /// null if none is focused.
        /// </summary>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    return control;
                }
                else
                {
                    if (control.Controls.Count > 0)
                    {
                        Control tmp = this.GetFocusedControl(control.Controls);
                        if (tmp != null)
                        {
                            return tmp;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the focused control recursively and asks the form to select the next tab stop from
        /// it, wrapping at the ends. For example, Down on the cancel button (tab index 2) goes back
        /// to cash sales (index 0). Returns false and moves nothing when no control has focus.
        /// </summary>
        private bool StepToNextControl(Control.ControlCollection controls, bool forward)
        {
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    this.SelectNextControl(control, forward, true, true, true);
                    return true;
                }
                else
                {
                    if (control.Controls.Count > 0 && this.StepToNextControl(control.Controls, forward))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The WindowState used for new instances of this form.
        /// </summary>
        public static FormWindowState FormWindowState
        {
            // Write-only; it sets the state applied by Init to later dialogs.
            set { windowState = value; }
        }

        /// <summary>
        /// Cleanup required resources.
        /// </summary>
        /// <param name="disposing">Is disposing?</param>
        protected override void Dispose(bool disposing)
        {
            // components is never created in InitializeComponent, so the null check keeps Dispose
            // from throwing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240x320 client area with the three buttons stacked at tab indexes 0, 1 and 2.
        /// The placeholder texts are replaced by Init. The form has KeyPreview on and no border or
        /// control box.
        /// </summary>
        private void InitializeComponent()
        {
            this.cashSalesButton = new BabelButton();
            this.rushOrderButton = new BabelButton();
            this.cancelButton = new BabelButton();
            this.messageLabel = new Label();
            this.dummyLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.titleLabel = new Label();
            this.labelNetText = new Label();
            this.labelTaxText = new Label();
            this.labelGrossText = new Label();
            this.labelNetValue = new Label();
            this.labelTaxValue = new Label();
            this.labelGrossValue = new Label();
            this.labelGrossUnit = new Label();
            this.labelTaxUnit = new Label();
            this.labelNetUnit = new Label();
            this.labelProceed = new Label();
            this.labelActionDummy = new Label();
            this.SuspendLayout();
            // 
            // cashSalesButton
            // 
            this.cashSalesButton.Location = new Point(6, 225);
            this.cashSalesButton.Name = "cashSalesButton";
            this.cashSalesButton.Size = new Size(230, 30);
            this.cashSalesButton.TabIndex = 0;
            this.cashSalesButton.Text = "cash sales order";
            this.cashSalesButton.Click += new EventHandler(this.cashSales_Click);
            // 
            // rushOrderButton
            // 
            this.rushOrderButton.Location = new Point(6, 256);
            this.rushOrderButton.Name = "rushOrderButton";
            this.rushOrderButton.Size = new Size(230, 30);
            this.rushOrderButton.TabIndex = 1;
            this.rushOrderButton.Text = "rush order";
            this.rushOrderButton.Click += new EventHandler(this.rushOrder_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(6, 287);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(230, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new EventHandler(this.cancel_Click);
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new Point(4, 59);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(230, 41);
            this.messageLabel.Text = "label1";
            this.messageLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // dummyLabel
            // 
            this.dummyLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.dummyLabel.ForeColor = Color.White;
            this.dummyLabel.Location = new Point(3, 0);
            this.dummyLabel.Name = "dummyLabel";
            this.dummyLabel.Size = new Size(201, 20);
            this.dummyLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(210, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 26);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = SystemColors.Highlight;
            this.titleLabel.ForeColor = SystemColors.HighlightText;
            this.titleLabel.Location = new Point(4, 27);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(236, 18);
            this.titleLabel.Text = "label2";
            // 
            // labelNetText
            // 
            this.labelNetText.Location = new Point(6, 108);
            this.labelNetText.Name = "labelNetText";
            this.labelNetText.Size = new Size(112, 20);
            this.labelNetText.Text = "net value";
            // 
            // labelTaxText
            // 
            this.labelTaxText.Location = new Point(6, 128);
            this.labelTaxText.Name = "labelTaxText";
            this.labelTaxText.Size = new Size(112, 20);
            this.labelTaxText.Text = "tax value";
            // 
            // labelGrossText
            // 
            this.labelGrossText.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelGrossText.Location = new Point(6, 148);
            this.labelGrossText.Name = "labelGrossText";
            this.labelGrossText.Size = new Size(112, 20);
            this.labelGrossText.Text = "gross value";
            // 
            // labelNetValue
            // 
            this.labelNetValue.Location = new Point(129, 108);
            this.labelNetValue.Name = "labelNetValue";
            this.labelNetValue.Size = new Size(65, 20);
            this.labelNetValue.Text = "10,00";
            this.labelNetValue.TextAlign = ContentAlignment.TopRight;
            // 
            // labelTaxValue
            // 
            this.labelTaxValue.Location = new Point(129, 128);
            this.labelTaxValue.Name = "labelTaxValue";
            this.labelTaxValue.Size = new Size(65, 20);
            this.labelTaxValue.Text = "1,90";
            this.labelTaxValue.TextAlign = ContentAlignment.TopRight;
            // 
            // labelGrossValue
            // 
            this.labelGrossValue.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelGrossValue.Location = new Point(129, 148);
            this.labelGrossValue.Name = "labelGrossValue";
            this.labelGrossValue.Size = new Size(65, 20);
            this.labelGrossValue.Text = "11,90";
            this.labelGrossValue.TextAlign = ContentAlignment.TopRight;
            // 
            // labelGrossUnit
            // 
            this.labelGrossUnit.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelGrossUnit.Location = new Point(200, 148);
            this.labelGrossUnit.Name = "labelGrossUnit";
            this.labelGrossUnit.Size = new Size(37, 20);
            this.labelGrossUnit.Text = "Euro";
            // 
            // labelTaxUnit
            // 
            this.labelTaxUnit.Location = new Point(200, 128);
            this.labelTaxUnit.Name = "labelTaxUnit";
            this.labelTaxUnit.Size = new Size(37, 20);
            this.labelTaxUnit.Text = "Euro";
            // 
            // labelNetUnit
            // 
            this.labelNetUnit.Location = new Point(200, 108);
            this.labelNetUnit.Name = "labelNetUnit";
            this.labelNetUnit.Size = new Size(37, 20);
            this.labelNetUnit.Text = "Euro";
            // 
            // labelProceed
            // 
            this.labelProceed.Location = new Point(3, 175);
            this.labelProceed.Name = "labelProceed";
            this.labelProceed.Size = new Size(231, 41);
            this.labelProceed.Text = "proceed";
            this.labelProceed.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelActionDummy
            // 
            this.labelActionDummy.BackColor = SystemColors.Highlight;
            this.labelActionDummy.ForeColor = SystemColors.HighlightText;
            this.labelActionDummy.Location = new Point(0, 27);
            this.labelActionDummy.Name = "labelActionDummy";
            this.labelActionDummy.Size = new Size(4, 18);
            // 
            // PricingDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelActionDummy);
            this.Controls.Add(this.labelProceed);
            this.Controls.Add(this.labelGrossUnit);
            this.Controls.Add(this.labelTaxUnit);
            this.Controls.Add(this.labelNetUnit);
            this.Controls.Add(this.labelGrossValue);
            this.Controls.Add(this.labelTaxValue);
            this.Controls.Add(this.labelNetValue);
            this.Controls.Add(this.labelGrossText);
            this.Controls.Add(this.labelTaxText);
            this.Controls.Add(this.labelNetText);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dummyLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.rushOrderButton);
            this.Controls.Add(this.cashSalesButton);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "PricingDialog";
            this.Text = "BabelDialog";
            this.WindowState = FormWindowState.Maximized;
            this.KeyDown += new KeyEventHandler(this.PricingDialog_KeyDown);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Immutable pair whose label and value are fixed in the constructor and exposed only through
    /// getters.
    /// </summary>
    public class Info
    {
        private string label;
        private string val;

        public Info(string label, string val)
        {
            this.label = label;
            this.val = val;
        }

        public string Label
        {
            get { return this.label; }
        }

        public string Value
        {
            get { return this.val; }
        }
    }
}
