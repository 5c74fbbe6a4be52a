/*
 * Shows the scanning screen for containers that are analysed one at a time. A barcode control at
 * the top forwards its OK to OkButtonClicked, while the passed, failed and cancel clicks go
 * straight out through their own delegate fields and never touch the list. Callers change the list
 * only through AddBarcode and ClearBarcodes. The header count is not refreshed automatically, so
 * SetQtyLabelText has to be called after each change. The view also implements IView, which gives
 * focus handling a path to the base Control2Focus.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the containers analysed one by one; the analysis passes or fails.
    /// </summary>
    public class AnalysisIndividualMainView : BabelView, IView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void AnalysisSuccessfulButtonClickedEventHandler();
        public AnalysisSuccessfulButtonClickedEventHandler AnalysisSuccessfulButtonClicked;

        public delegate void AnalysisNotSuccessfulButtonClickedEventHandler();
        public AnalysisNotSuccessfulButtonClickedEventHandler AnalysisNotSuccessfulButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created when the field is initialised, but it is placed and wired only in the
        /// constructor, after InitializeComponent.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl(true, false);
        private ListView barcodeListView;
        private ColumnHeader barcodeColumn;
        private BabelButton analysisSuccessfulButton;
        private BabelButton analysisNotSuccessfulButton;
        private BabelButton cancelButton;
        /// <summary>
        /// Starts empty, so calling SetQtyLabelText before AlreadyScannedText is set gives a header
        /// such as ": 0".
        /// </summary>
        private string alreadyScannedText = string.Empty;

        public AnalysisIndividualMainView()
        {
            InitializeComponent();

            // Placed at the top-left corner. The list view starts at y 30, below it.
            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
            // The barcode control's OK is the only source of OkButtonClicked, because this view
            // has no OK button of its own.
            bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string AlreadyScannedText
        {
            set { alreadyScannedText = value; }
        }

        public string AnalysisSuccessfulButtonText
        {
            set { analysisSuccessfulButton.Text = value; }
        }

        public string AnalysisNotSuccessfulButtonText
        {
            set { analysisNotSuccessfulButton.Text = value; }
        }

        /// <summary>
        /// Hiding the failed button leaves its slot empty, and the passed button keeps its position
        /// at x 3.
        /// </summary>
        public bool AnalysisNotSuccessfulButtonVisible
        {
            set { analysisNotSuccessfulButton.Visible = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public void AddBarcode(string barcode)
        {
            // Nothing is checked for duplicates here, so the same barcode can be added twice and
            // is then counted twice.
            barcodeListView.Items.Add(new ListViewItem(barcode));
        }

        public void ClearBarcodes()
        {
            barcodeListView.Items.Clear();
        }

        /// <summary>
        /// Shows the number of scanned containers in the list header.
        /// </summary>
        public void SetQtyLabelText()
        {
            // Example: with AlreadyScannedText set to "scanned" and three items in the list, the
            // header reads "scanned: 3". This replaces the designer text set in
            // InitializeComponent.
            barcodeColumn.Text = alreadyScannedText + ": " + barcodeListView.Items.Count;
        }

        public void SetInputFocus()
        {
            // Passes the focus handling to the barcode control and hands it this view.
            bc.SetInputFocus(this);
        }

        /// <summary>
        /// As an explicit IView member, this is reachable only through an IView reference, and it
        /// simply writes base.Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        private void BarcodeOkClicked()
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        private void analysisSuccessfulButton_Click(object sender, EventArgs e)
        {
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
        /// The column width of 210 stays inside the 231-wide list. TabIndex starts at 1 with the
        /// list, because the barcode control is added later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.barcodeListView = new System.Windows.Forms.ListView();
            this.barcodeColumn = new System.Windows.Forms.ColumnHeader();
            this.analysisSuccessfulButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.analysisNotSuccessfulButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.barcodeListView.Columns.Add(this.barcodeColumn);
            this.barcodeListView.FullRowSelect = true;
            this.barcodeListView.Location = new System.Drawing.Point(3, 30);
            this.barcodeListView.Name = "barcodeListView";
            this.barcodeListView.Size = new System.Drawing.Size(231, 165);
            this.barcodeListView.TabIndex = 1;
            this.barcodeListView.View = System.Windows.Forms.View.Details;
            this.barcodeColumn.Text = "scanned";
            this.barcodeColumn.Width = 210;
            this.analysisSuccessfulButton.Location = new System.Drawing.Point(3, 200);
            this.analysisSuccessfulButton.Name = "analysisSuccessfulButton";
            this.analysisSuccessfulButton.Size = new System.Drawing.Size(114, 20);
            this.analysisSuccessfulButton.TabIndex = 2;
            this.analysisSuccessfulButton.Text = "passed";
            this.analysisSuccessfulButton.Click += new System.EventHandler(this.analysisSuccessfulButton_Click);
            this.analysisNotSuccessfulButton.Location = new System.Drawing.Point(120, 200);
            this.analysisNotSuccessfulButton.Name = "analysisNotSuccessfulButton";
            this.analysisNotSuccessfulButton.Size = new System.Drawing.Size(114, 20);
            this.analysisNotSuccessfulButton.TabIndex = 3;
            this.analysisNotSuccessfulButton.Text = "failed";
            this.analysisNotSuccessfulButton.Click += new System.EventHandler(this.analysisNotSuccessfulButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.analysisNotSuccessfulButton);
            this.Controls.Add(this.analysisSuccessfulButton);
            this.Controls.Add(this.barcodeListView);
            this.Name = "AnalysisIndividualMainView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
