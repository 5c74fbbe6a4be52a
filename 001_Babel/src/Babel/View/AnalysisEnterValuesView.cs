/*
 * Collects two decimal-typed inputs, an analysis value and a dew point, beside a barcode caption,
 * and reports OK or cancel through delegate fields. Both values are returned as the raw text-box
 * strings, so the caller does any parsing. All captions, including the barcode shown, come in
 * through write-only properties.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the analysis value and the dew point of a container.
    /// </summary>
    public class AnalysisEnterValuesView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// This is a public delegate field, not an event: = replaces any earlier handler, and
        /// nothing happens while it is null.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label barcodeLabel;
        private Label barcodeValueLabel;
        private Label analysisValueLabel;
        private BabelTextBox analysisValueTextBox;
        private Label dewPointLabel;
        private BabelTextBox dewPointTextBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public AnalysisEnterValuesView()
        {
            InitializeComponent();
        }

        public string BarcodeLabelText
        {
            set { barcodeLabel.Text = value; }
        }

        /// <summary>
        /// The designer gives this label no text, so it stays blank until this property is set.
        /// </summary>
        public string BarcodeValueLabelText
        {
            set { barcodeValueLabel.Text = value; }
        }

        public string AnalysisValueLabelText
        {
            set { analysisValueLabel.Text = value; }
        }

        public string DewPointLabelText
        {
            set { dewPointLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        /// <summary>
        /// Returns the raw text, which can be empty, and leaves conversion to the caller.
        /// </summary>
        public string AnalysisValue
        {
            get { return analysisValueTextBox.Text; }
            set { analysisValueTextBox.Text = value; }
        }

        public string DewPoint
        {
            get { return dewPointTextBox.Text; }
            set { dewPointTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Focus goes first to the analysis value, which also has TabIndex 0. The dew point
            // follows at 1.
            Control2Focus = analysisValueTextBox;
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
        /// TabIndex runs from 0 to 3: analysis value, dew point, OK, then cancel. The value
        /// controls sit at x 120, beside their 114-wide captions.
        /// </summary>
        private void InitializeComponent()
        {
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeValueLabel = new System.Windows.Forms.Label();
            this.analysisValueLabel = new System.Windows.Forms.Label();
            this.analysisValueTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.dewPointLabel = new System.Windows.Forms.Label();
            this.dewPointTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.barcodeLabel.Location = new System.Drawing.Point(3, 8);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(114, 20);
            this.barcodeLabel.Text = "barcode";
            this.barcodeValueLabel.Location = new System.Drawing.Point(120, 8);
            this.barcodeValueLabel.Name = "barcodeValueLabel";
            this.barcodeValueLabel.Size = new System.Drawing.Size(114, 20);
            this.analysisValueLabel.Location = new System.Drawing.Point(3, 38);
            this.analysisValueLabel.Name = "analysisValueLabel";
            this.analysisValueLabel.Size = new System.Drawing.Size(114, 20);
            this.analysisValueLabel.Text = "analysis value";
            this.analysisValueTextBox.Location = new System.Drawing.Point(120, 35);
            this.analysisValueTextBox.Name = "analysisValueTextBox";
            this.analysisValueTextBox.SelectTextOnFocus = true;
            this.analysisValueTextBox.Size = new System.Drawing.Size(114, 21);
            this.analysisValueTextBox.TabIndex = 0;
            this.analysisValueTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Decimal;
            this.dewPointLabel.Location = new System.Drawing.Point(3, 64);
            this.dewPointLabel.Name = "dewPointLabel";
            this.dewPointLabel.Size = new System.Drawing.Size(114, 20);
            this.dewPointLabel.Text = "dew point";
            this.dewPointTextBox.Location = new System.Drawing.Point(120, 61);
            this.dewPointTextBox.Name = "dewPointTextBox";
            this.dewPointTextBox.SelectTextOnFocus = true;
            this.dewPointTextBox.Size = new System.Drawing.Size(114, 21);
            this.dewPointTextBox.TabIndex = 1;
            this.dewPointTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Decimal;
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(114, 20);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dewPointTextBox);
            this.Controls.Add(this.dewPointLabel);
            this.Controls.Add(this.analysisValueTextBox);
            this.Controls.Add(this.analysisValueLabel);
            this.Controls.Add(this.barcodeValueLabel);
            this.Controls.Add(this.barcodeLabel);
            this.Name = "AnalysisEnterValuesView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
