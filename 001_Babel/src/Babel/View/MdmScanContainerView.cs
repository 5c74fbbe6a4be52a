/*
 * A scan screen that asks for a container barcode and, when needed, a serial number, with OK and
 * cancel buttons. The caller sets the captions and the message, reads Barcode and SerialNumber
 * once OkButtonClicked fires, and hides the serial number row through SerialNumberVisible. The two
 * public delegate fields carry the button clicks out and are invoked only when something is
 * assigned to them.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the container to maintain, analyse or calibrate.
    /// </summary>
    public class MdmScanContainerView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label messageLabel;
        private Label barcodeLabel;
        private BabelTextBox barcodeTextBox;
        private Label serialNumberLabel;
        private BabelTextBox serialNumberTextBox;
        private BabelButton okButton;
        private BabelButton cancelButton;
        /// <summary>
        /// Holds the serial number row's visibility so the getter answers from this flag rather
        /// than from the controls; it starts true to match the designer, where both serial number
        /// controls are shown.
        /// </summary>
        private bool serialNumberVisible = true;

        public MdmScanContainerView()
        {
            InitializeComponent();
        }

        public string MessageLabelText
        {
            set { messageLabel.Text = value; }
        }

        public string BarcodeLabelText
        {
            set { barcodeLabel.Text = value; }
        }

        public string SerialNumberLabelText
        {
            set { serialNumberLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string Barcode
        {
            get { return barcodeTextBox.Text; }
            set { barcodeTextBox.Text = value; }
        }

        public bool BarcodeFocused
        {
            get { return barcodeTextBox.Focused; }
        }

        public string SerialNumber
        {
            get { return serialNumberTextBox.Text; }
            set { serialNumberTextBox.Text = value; }
        }

        public bool SerialNumberVisible
        {
            get { return serialNumberVisible; }
            // The chained assignment sets the flag and both controls to the same value in one
            // step, so the getter and the screen always agree.
            set { serialNumberVisible = serialNumberLabel.Visible = serialNumberTextBox.Visible = value; }
        }

        public void FocusSerialNumber()
        {
            // Focuses the serial number box at once, unlike SetInputFocus, which only hands the
            // barcode box to Control2Focus.
            serialNumberTextBox.Focus();
        }

        public void SetInputFocus()
        {
            Control2Focus = barcodeTextBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
                CancelButtonClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Stacks the message, barcode and serial number rows with OK and cancel below them; the
        /// message label is bold, centred and 40 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.serialNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.messageLabel.Location = new System.Drawing.Point(3, 5);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(231, 40);
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.barcodeLabel.Location = new System.Drawing.Point(3, 50);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(231, 20);
            this.barcodeLabel.Text = "barcode";
            this.barcodeTextBox.Location = new System.Drawing.Point(3, 70);
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.SelectTextOnFocus = true;
            this.barcodeTextBox.Size = new System.Drawing.Size(231, 21);
            this.barcodeTextBox.TabIndex = 0;
            this.barcodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.serialNumberLabel.Location = new System.Drawing.Point(3, 100);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(231, 20);
            this.serialNumberLabel.Text = "serial number";
            this.serialNumberTextBox.Location = new System.Drawing.Point(3, 120);
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.SelectTextOnFocus = true;
            this.serialNumberTextBox.Size = new System.Drawing.Size(231, 21);
            this.serialNumberTextBox.TabIndex = 1;
            this.serialNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.serialNumberTextBox);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.barcodeTextBox);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.messageLabel);
            this.Name = "MdmScanContainerView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
