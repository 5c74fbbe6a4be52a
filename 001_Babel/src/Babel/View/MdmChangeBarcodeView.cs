/*
 * Lets the user enter a barcode and, optionally, an RFID value and a temporary barcode, each in a
 * text box limited to 30 typed characters. Continue and cancel clicks are forwarded to delegate
 * fields that the owner supplies. The RFID and temporary-barcode boxes are each governed by a
 * check box: any change of its state, whether from the user or from the RfidChecked and
 * TempBarcodeChecked setters, empties the box, shows it only while checked, and re-runs
 * SetInputFocus. SetInputFocus then moves focus to the first box that still needs input.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Vallalor.Babel.View
{
    public class MdmChangeBarcodeView : Vallalor.Babel.Controls.BabelView
    {
        public delegate void ContinueButtonClickedEventHandler();
        /// <summary>
        /// This is a delegate field; while it is null, continue clicks are ignored, and the same
        /// holds for CancelButtonClicked.
        /// </summary>
        public ContinueButtonClickedEventHandler ContinueButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;


        public MdmChangeBarcodeView()
        {
            InitializeComponent();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            if (ContinueButtonClicked != null)
            {
                ContinueButtonClicked();
            }
        }

        public string ScanBarcodeLabelText
        {
            set { scanBarcodeLabel.Text = value; }
        }

        public string TempBarcodeCheckBoxText
        {
            set { tempBarcodeCheckBox.Text = value; }
        }

        public string ContinueButtonText
        {
            set { continueButton.Text = value; }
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


        /// <summary>
        /// Sets both controls to the same value, so showing them makes the text box visible even
        /// while its check box is unchecked, until the next check change hides it again.
        /// </summary>
        public bool TempBarcodeVisible
        {
            set { tempBarcodeTextBox.Visible = tempBarcodeCheckBox.Visible = value; }
        }

        public string Rfid
        {
            get { return rfidTextBox.Text; }
            set { rfidTextBox.Text = value; }
        }

        public string RfidCheckBoxText
        {
            set { rfidCheckBox.Text = value; }
        }

        /// <summary>
        /// Shows or hides the check box and text box together; the getter reads only the text box,
        /// which the check handler hides while unchecked, so it can return false while the check
        /// box is shown.
        /// </summary>
        public bool RfidVisible
        {
            set { rfidTextBox.Visible = rfidCheckBox.Visible = value; }
            get { return rfidTextBox.Visible; }
        }

        public bool RfidChecked
        {
            set
            {
                rfidCheckBox.Checked = value;
                // Calls the handler directly because CheckStateChanged fires only on a real
                // change, so the box is cleared and synced even when the value is unchanged; on a
                // real change the handler simply runs twice with the same result.
                rfidCheckBox_CheckStateChanged(null, null);
            }
            get { return rfidCheckBox.Checked; }
        }

        public bool RfidFocused
        {
            get { return rfidTextBox.Focused; }
        }

        public string TempBarcode
        {
            get { return tempBarcodeTextBox.Text; }
            set { tempBarcodeTextBox.Text = value; }
        }

        public bool TempBarcodeChecked
        {
            get { return tempBarcodeCheckBox.Checked; }
            set
            {
                tempBarcodeCheckBox.Checked = value;
                // Uses the same direct call as RfidChecked, so assigning the current value still
                // clears the temporary box and syncs its visibility.
                tempBarcodeCheckBox_CheckStateChanged(null, null);
            }
        }


        public bool TempBarcodeFocused
        {
            get { return tempBarcodeTextBox.Focused; }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
            {
                CancelButtonClicked();
            }
        }

        private void tempBarcodeCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Clearing comes before the visibility change and the focus call, so SetInputFocus
            // always sees this box empty.
            tempBarcodeTextBox.Text = string.Empty;
            tempBarcodeTextBox.Visible = tempBarcodeCheckBox.Checked;
            SetInputFocus();
        }

        /// <summary>
        /// Example: barcode 12345 is already entered and the user ticks RFID; the RFID box is
        /// emptied and shown, and SetInputFocus skips the filled barcode box and focuses the RFID
        /// box.
        /// </summary>
        private void rfidCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            rfidTextBox.Text = string.Empty;
            rfidTextBox.Visible = rfidCheckBox.Checked;
            SetInputFocus();
        }

        /// <summary>
        /// Checks in order: an empty barcode box first, then a visible empty RFID box, then the
        /// temporary box whenever it is enabled; if none applies, focus stays where it is. Each
        /// branch records its target in the base view's Control2Focus and also focuses it at once.
        /// </summary>
        internal void SetInputFocus()
        {
            if (barcodeTextBox.Text.Equals(string.Empty))
            {
                Control2Focus = barcodeTextBox;
                barcodeTextBox.Focus();
            }
            else if (rfidTextBox.Visible && rfidTextBox.Text.Equals(string.Empty))
            {
                Control2Focus = rfidTextBox;
                rfidTextBox.Focus();
            }
            else if (tempBarcodeTextBox.Enabled)
            {
                Control2Focus = tempBarcodeTextBox;
                tempBarcodeTextBox.Focus();
            }

        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then always calls the
            // base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scanBarcodeLabel = new System.Windows.Forms.Label();
            this.continueButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.barcodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.tempBarcodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.tempBarcodeCheckBox = new System.Windows.Forms.CheckBox();
            this.rfidTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.rfidCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // scanBarcodeLabel
            // 
            this.scanBarcodeLabel.Location = new System.Drawing.Point(3, 8);
            this.scanBarcodeLabel.Name = "scanBarcodeLabel";
            this.scanBarcodeLabel.Size = new System.Drawing.Size(232, 20);
            this.scanBarcodeLabel.Text = "scan barcode";
            this.scanBarcodeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // continueButton
            // 
            this.continueButton.Location = new System.Drawing.Point(3, 200);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(231, 20);
            this.continueButton.TabIndex = 5;
            this.continueButton.Text = "continue";
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // barcodeTextBox
            // 
            this.barcodeTextBox.Location = new System.Drawing.Point(23, 28);
            this.barcodeTextBox.MaxLength = 30;
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.SelectTextOnFocus = true;
            this.barcodeTextBox.Size = new System.Drawing.Size(191, 21);
            this.barcodeTextBox.TabIndex = 0;
            this.barcodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Alphanumeric;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // tempBarcodeTextBox
            // 
            this.tempBarcodeTextBox.Location = new System.Drawing.Point(23, 156);
            this.tempBarcodeTextBox.MaxLength = 30;
            this.tempBarcodeTextBox.Name = "tempBarcodeTextBox";
            this.tempBarcodeTextBox.SelectTextOnFocus = true;
            this.tempBarcodeTextBox.Size = new System.Drawing.Size(191, 21);
            this.tempBarcodeTextBox.TabIndex = 4;
            this.tempBarcodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Alphanumeric;
            // 
            // tempBarcodeCheckBox
            // 
            this.tempBarcodeCheckBox.Location = new System.Drawing.Point(3, 136);
            this.tempBarcodeCheckBox.Name = "tempBarcodeCheckBox";
            this.tempBarcodeCheckBox.Size = new System.Drawing.Size(232, 20);
            this.tempBarcodeCheckBox.TabIndex = 3;
            this.tempBarcodeCheckBox.Text = "temporary barcode";
            this.tempBarcodeCheckBox.CheckStateChanged += new System.EventHandler(this.tempBarcodeCheckBox_CheckStateChanged);
            // 
            // rfidTextBox
            // 
            this.rfidTextBox.Location = new System.Drawing.Point(23, 92);
            this.rfidTextBox.MaxLength = 30;
            this.rfidTextBox.Name = "rfidTextBox";
            this.rfidTextBox.SelectTextOnFocus = true;
            this.rfidTextBox.Size = new System.Drawing.Size(191, 21);
            this.rfidTextBox.TabIndex = 2;
            this.rfidTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Alphanumeric;
            // 
            // rfidCheckBox
            // 
            this.rfidCheckBox.Location = new System.Drawing.Point(3, 72);
            this.rfidCheckBox.Name = "rfidCheckBox";
            this.rfidCheckBox.Size = new System.Drawing.Size(232, 20);
            this.rfidCheckBox.TabIndex = 1;
            this.rfidCheckBox.Text = "rfid";
            this.rfidCheckBox.CheckStateChanged += new System.EventHandler(this.rfidCheckBox_CheckStateChanged);
            // 
            // MdmChangeBarcodeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.rfidCheckBox);
            this.Controls.Add(this.rfidTextBox);
            this.Controls.Add(this.tempBarcodeCheckBox);
            this.Controls.Add(this.tempBarcodeTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.barcodeTextBox);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.scanBarcodeLabel);
            this.Name = "MdmChangeBarcodeView";
            this.ResumeLayout(false);

        } 

        private System.Windows.Forms.Label scanBarcodeLabel;
        private Vallalor.Babel.CustomControls.BabelButton continueButton;
        private Vallalor.Babel.CustomControls.BabelTextBox barcodeTextBox;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        /// <summary>
        /// Emptied and shown or hidden by tempBarcodeCheckBox_CheckStateChanged whenever its check
        /// box changes.
        /// </summary>
        private Vallalor.Babel.CustomControls.BabelTextBox tempBarcodeTextBox;
        private System.Windows.Forms.CheckBox tempBarcodeCheckBox;
        /// <summary>
        /// Emptied and shown or hidden by rfidCheckBox_CheckStateChanged whenever its check box
        /// changes.
        /// </summary>
        private Vallalor.Babel.CustomControls.BabelTextBox rfidTextBox;
        private System.Windows.Forms.CheckBox rfidCheckBox;

        #endregion

        #endregion
    }
}
