/*
 * A form that shows a batch to analyse: label pairs for product, filling station, user, batch
 * number and size, a list of container barcodes, and three buttons. Callers fill it through
 * write-only setters and subscribe to three public delegate fields. Each button click is forwarded
 * to its delegate.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Shows the batch to analyse with its containers; the analysis passes or fails.
    /// </summary>
    public class AnalysisBatchMainView : BabelView
    {
        /// <summary>
        /// These are public delegate fields, not events. Assigning with = replaces any earlier
        /// handler, while += adds another one.
        /// </summary>
        public delegate void AnalysisSuccessfulButtonClickedEventHandler();
        public AnalysisSuccessfulButtonClickedEventHandler AnalysisSuccessfulButtonClicked;

        public delegate void AnalysisNotSuccessfulButtonClickedEventHandler();
        public AnalysisNotSuccessfulButtonClickedEventHandler AnalysisNotSuccessfulButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label productLabel;
        private Label productDescriptionLabel;
        private Label fillingStationLabel;
        private Label fillingStationValueLabel;
        private Label userLabel;
        private Label userValueLabel;
        private Label chargeLabel;
        private Label batchNumberLabel;
        private Label chargeSizeLabel;
        private Label batchSizeLabel;
        private ListView barcodeListView;
        private ColumnHeader barcodeColumn;
        private BabelButton analysisSuccessfulButton;
        private BabelButton analysisNotSuccessfulButton;
        private BabelButton cancelButton;

        public AnalysisBatchMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption setters replace the designer defaults such as "product" or "batch".
        /// </summary>
        public string ProductLabelText
        {
            set { productLabel.Text = value; }
        }

        public string FillingStationLabelText
        {
            set { fillingStationLabel.Text = value; }
        }

        public string UserLabelText
        {
            set { userLabel.Text = value; }
        }

        public string ChargeLabelText
        {
            set { chargeLabel.Text = value; }
        }

        public string ChargeSizeLabelText
        {
            set { chargeSizeLabel.Text = value; }
        }

        public string BarcodeColumnText
        {
            set { barcodeColumn.Text = value; }
        }

        public string AnalysisSuccessfulButtonText
        {
            set { analysisSuccessfulButton.Text = value; }
        }

        public string AnalysisNotSuccessfulButtonText
        {
            set { analysisNotSuccessfulButton.Text = value; }
        }

        public bool AnalysisNotSuccessfulButtonVisible
        {
            set { analysisNotSuccessfulButton.Visible = value; }
        }

        public string ProductDescription
        {
            set { productDescriptionLabel.Text = value; }
        }

        public string FillingStation
        {
            set { fillingStationValueLabel.Text = value; }
        }

        /// <summary>
        /// One value sets both the caption and the value label, so the pair is always shown or
        /// hidden together.
        /// </summary>
        public bool FillingStationVisible
        {
            set { fillingStationLabel.Visible = fillingStationValueLabel.Visible = value; }
        }

        public string User
        {
            set { userValueLabel.Text = value; }
        }

        public bool UserVisible
        {
            set { userLabel.Visible = userValueLabel.Visible = value; }
        }

        public string BatchNumber
        {
            set { batchNumberLabel.Text = value; }
        }

        /// <summary>
        /// The number is shown as plain text, for example 12 becomes "12".
        /// </summary>
        public int BatchSize
        {
            set { batchSizeLabel.Text = value.ToString(); }
        }

        /// <summary>
        /// Empties the list of the batch's containers.
        /// </summary>
        public void InitContainerList()
        {
            // Only the rows are removed and the barcode column stays. Call this before adding the
            // barcodes of a new batch, otherwise they are appended to the old ones.
            barcodeListView.Items.Clear();
        }

        public void AddBarcode(string barcode)
        {
            // Each barcode becomes one row. Nothing is checked, so the same barcode added twice
            // shows as two rows.
            barcodeListView.Items.Add(new ListViewItem(barcode));
        }

        public void SetInputFocus()
        {
            // Passes the success button to the base view's Control2Focus.
            Control2Focus = analysisSuccessfulButton;
        }

        private void analysisSuccessfulButton_Click(object sender, EventArgs e)
        {
            // With no handler attached the click does nothing.
            if (AnalysisSuccessfulButtonClicked != null)
                AnalysisSuccessfulButtonClicked();
        }

        private void analysisNotSuccessfulButton_Click(object sender, EventArgs e)
        {
            if (AnalysisNotSuccessfulButtonClicked != null)
                AnalysisNotSuccessfulButtonClicked();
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
        /// Captions sit at x 3 with width 80 and values at x 86 with width 148, on rows 20 apart
        /// starting at y 3. The list is at y 105, the two result buttons share y 200, and cancel
        /// spans the full width at y 225. The tab order is list, passed, failed, cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.fillingStationLabel = new System.Windows.Forms.Label();
            this.fillingStationValueLabel = new System.Windows.Forms.Label();
            this.userLabel = new System.Windows.Forms.Label();
            this.userValueLabel = new System.Windows.Forms.Label();
            this.chargeLabel = new System.Windows.Forms.Label();
            this.batchNumberLabel = new System.Windows.Forms.Label();
            this.chargeSizeLabel = new System.Windows.Forms.Label();
            this.batchSizeLabel = new System.Windows.Forms.Label();
            this.barcodeListView = new System.Windows.Forms.ListView();
            this.barcodeColumn = new System.Windows.Forms.ColumnHeader();
            this.analysisSuccessfulButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.analysisNotSuccessfulButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.productLabel.Location = new System.Drawing.Point(3, 3);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(80, 20);
            this.productLabel.Text = "product";
            this.productDescriptionLabel.Location = new System.Drawing.Point(86, 3);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(148, 20);
            this.fillingStationLabel.Location = new System.Drawing.Point(3, 23);
            this.fillingStationLabel.Name = "fillingStationLabel";
            this.fillingStationLabel.Size = new System.Drawing.Size(80, 20);
            this.fillingStationLabel.Text = "station";
            this.fillingStationValueLabel.Location = new System.Drawing.Point(86, 23);
            this.fillingStationValueLabel.Name = "fillingStationValueLabel";
            this.fillingStationValueLabel.Size = new System.Drawing.Size(148, 20);
            this.userLabel.Location = new System.Drawing.Point(3, 43);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(80, 20);
            this.userLabel.Text = "user";
            this.userValueLabel.Location = new System.Drawing.Point(86, 43);
            this.userValueLabel.Name = "userValueLabel";
            this.userValueLabel.Size = new System.Drawing.Size(148, 20);
            this.chargeLabel.Location = new System.Drawing.Point(3, 63);
            this.chargeLabel.Name = "chargeLabel";
            this.chargeLabel.Size = new System.Drawing.Size(80, 20);
            this.chargeLabel.Text = "batch";
            this.batchNumberLabel.Location = new System.Drawing.Point(86, 63);
            this.batchNumberLabel.Name = "batchNumberLabel";
            this.batchNumberLabel.Size = new System.Drawing.Size(148, 20);
            this.chargeSizeLabel.Location = new System.Drawing.Point(3, 83);
            this.chargeSizeLabel.Name = "chargeSizeLabel";
            this.chargeSizeLabel.Size = new System.Drawing.Size(80, 20);
            this.chargeSizeLabel.Text = "batch size";
            this.batchSizeLabel.Location = new System.Drawing.Point(86, 83);
            this.batchSizeLabel.Name = "batchSizeLabel";
            this.batchSizeLabel.Size = new System.Drawing.Size(148, 20);
            this.barcodeListView.Columns.Add(this.barcodeColumn);
            this.barcodeListView.FullRowSelect = true;
            this.barcodeListView.Location = new System.Drawing.Point(3, 105);
            this.barcodeListView.Name = "barcodeListView";
            this.barcodeListView.Size = new System.Drawing.Size(231, 90);
            this.barcodeListView.TabIndex = 0;
            this.barcodeListView.View = System.Windows.Forms.View.Details;
            this.barcodeColumn.Text = "barcode";
            this.barcodeColumn.Width = 210;
            this.analysisSuccessfulButton.Location = new System.Drawing.Point(3, 200);
            this.analysisSuccessfulButton.Name = "analysisSuccessfulButton";
            this.analysisSuccessfulButton.Size = new System.Drawing.Size(114, 20);
            this.analysisSuccessfulButton.TabIndex = 1;
            this.analysisSuccessfulButton.Text = "passed";
            this.analysisSuccessfulButton.Click += new System.EventHandler(this.analysisSuccessfulButton_Click);
            this.analysisNotSuccessfulButton.Location = new System.Drawing.Point(120, 200);
            this.analysisNotSuccessfulButton.Name = "analysisNotSuccessfulButton";
            this.analysisNotSuccessfulButton.Size = new System.Drawing.Size(114, 20);
            this.analysisNotSuccessfulButton.TabIndex = 2;
            this.analysisNotSuccessfulButton.Text = "failed";
            this.analysisNotSuccessfulButton.Click += new System.EventHandler(this.analysisNotSuccessfulButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.analysisNotSuccessfulButton);
            this.Controls.Add(this.analysisSuccessfulButton);
            this.Controls.Add(this.barcodeListView);
            this.Controls.Add(this.batchSizeLabel);
            this.Controls.Add(this.chargeSizeLabel);
            this.Controls.Add(this.batchNumberLabel);
            this.Controls.Add(this.chargeLabel);
            this.Controls.Add(this.userValueLabel);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.fillingStationValueLabel);
            this.Controls.Add(this.fillingStationLabel);
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.productLabel);
            this.Name = "AnalysisBatchMainView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
