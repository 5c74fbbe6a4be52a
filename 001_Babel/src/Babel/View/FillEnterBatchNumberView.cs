/*
 * Asks for a batch number in one text box, with an OK button that only calls the OkButtonClicked
 * delegate. The caller sets the captions, reads or presets BatchNumber and decides what OK leads
 * to.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the batch number of a filling.
    /// </summary>
    public class FillEnterBatchNumberView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label barcodeLabel;
        private BabelTextBox batchNumberTextBox;
        private BabelButton okButton;

        public FillEnterBatchNumberView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the caption of the label above the batch number box.
        /// </summary>
        public string BarcodeLabelText
        {
            set { barcodeLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string BatchNumber
        {
            get { return batchNumberTextBox.Text; }
            set { batchNumberTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Points the inherited Control2Focus at the batch number box, the only input on the
            // view.
            Control2Focus = batchNumberTextBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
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
        /// The batch number box takes at most 10 typed characters and uses the AlphaNumeric text
        /// box type.
        /// </summary>
        private void InitializeComponent()
        {
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.batchNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.barcodeLabel.Location = new System.Drawing.Point(3, 35);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(231, 20);
            this.barcodeLabel.Text = "batch number";
            this.batchNumberTextBox.Location = new System.Drawing.Point(3, 55);
            this.batchNumberTextBox.MaxLength = 10;
            this.batchNumberTextBox.Name = "batchNumberTextBox";
            this.batchNumberTextBox.SelectTextOnFocus = true;
            this.batchNumberTextBox.Size = new System.Drawing.Size(231, 21);
            this.batchNumberTextBox.TabIndex = 0;
            this.batchNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.batchNumberTextBox);
            this.Controls.Add(this.barcodeLabel);
            this.Name = "FillEnterBatchNumberView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
