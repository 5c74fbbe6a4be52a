/*
 * Shows a barcode entry control at the top, labels describing the bundle product and the cylinder
 * product that goes into it, a cylinder count and a finish button. The barcode control's OK and
 * the finish button's click are passed to the caller through two delegate fields, which replace
 * rather than add to earlier handlers when assigned. The view keeps no state of its own. After
 * each scan the caller reads Barcode and writes the new descriptions and count back as text, and
 * it can hide the maximum-quantity line through MaxQtyBottlesVisible.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the cylinders that are put into a bundle.
    /// </summary>
    public class MdmArrangeBundleView : BabelView, IView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void FinishedButtonClickedEventHandler();
        public FinishedButtonClickedEventHandler FinishedButtonClicked;

        private System.ComponentModel.IContainer components;
        private BarcodeControl bc = new BarcodeControl(true, false);
        private Label overviewLabel;
        private Label productBundleLabel;
        private Label bundleDescriptionLabel;
        private Label productBottlesLabel;
        private Label bottleDescriptionLabel;
        private Label maxQtyBottlesLabel;
        private Label qtyBottlesLabel;
        private Label qtyBottlesValueLabel;
        private BabelButton finishButton;

        public MdmArrangeBundleView()
        {
            InitializeComponent();

            // The barcode control is created outside the designer code, so it is positioned, added
            // and wired here, after InitializeComponent.
            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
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

        public string OverviewLabelText
        {
            set { overviewLabel.Text = value; }
        }

        public string ProductBundleLabelText
        {
            set { productBundleLabel.Text = value; }
        }

        public string ProductBottlesLabelText
        {
            set { productBottlesLabel.Text = value; }
        }

        public string MaxQtyBottlesLabelText
        {
            set { maxQtyBottlesLabel.Text = value; }
        }

        public bool MaxQtyBottlesVisible
        {
            set { maxQtyBottlesLabel.Visible = value; }
        }

        public string QtyBottlesLabelText
        {
            set { qtyBottlesLabel.Text = value; }
        }

        public string FinishButtonText
        {
            set { finishButton.Text = value; }
        }

        public string BundleDescription
        {
            set { bundleDescriptionLabel.Text = value; }
        }

        public string BottleDescription
        {
            set { bottleDescriptionLabel.Text = value; }
        }

        /// <summary>
        /// The string is shown exactly as given, with no counting or parsing here; the designer
        /// starts the label at "0".
        /// </summary>
        public string QtyBottles
        {
            set { qtyBottlesValueLabel.Text = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus(this);
        }

        /// <summary>
        /// This is an explicit interface member, reached only through an IView reference, and it
        /// forwards the focus target to BabelView.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        /// <summary>
        /// With no handler assigned, a barcode OK does nothing.
        /// </summary>
        private void BarcodeOkClicked()
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        /// <summary>
        /// Finishing is reported to the caller without any check of the count shown.
        /// </summary>
        private void finishButton_Click(object sender, EventArgs e)
        {
            if (FinishedButtonClicked != null)
                FinishedButtonClicked();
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
        /// The count caption and its value share the row at y 188, with the value right-aligned in
        /// the 78 pixels to the right of the caption. The two description labels are 30 pixels
        /// high, which leaves room for a second line.
        /// </summary>
        private void InitializeComponent()
        {
            this.overviewLabel = new System.Windows.Forms.Label();
            this.productBundleLabel = new System.Windows.Forms.Label();
            this.bundleDescriptionLabel = new System.Windows.Forms.Label();
            this.productBottlesLabel = new System.Windows.Forms.Label();
            this.bottleDescriptionLabel = new System.Windows.Forms.Label();
            this.maxQtyBottlesLabel = new System.Windows.Forms.Label();
            this.qtyBottlesLabel = new System.Windows.Forms.Label();
            this.qtyBottlesValueLabel = new System.Windows.Forms.Label();
            this.finishButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.overviewLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.overviewLabel.Location = new System.Drawing.Point(3, 35);
            this.overviewLabel.Name = "overviewLabel";
            this.overviewLabel.Size = new System.Drawing.Size(231, 20);
            this.overviewLabel.Text = "bundle";
            this.productBundleLabel.Location = new System.Drawing.Point(3, 60);
            this.productBundleLabel.Name = "productBundleLabel";
            this.productBundleLabel.Size = new System.Drawing.Size(231, 20);
            this.productBundleLabel.Text = "product bundle";
            this.bundleDescriptionLabel.Location = new System.Drawing.Point(3, 80);
            this.bundleDescriptionLabel.Name = "bundleDescriptionLabel";
            this.bundleDescriptionLabel.Size = new System.Drawing.Size(231, 30);
            this.productBottlesLabel.Location = new System.Drawing.Point(3, 112);
            this.productBottlesLabel.Name = "productBottlesLabel";
            this.productBottlesLabel.Size = new System.Drawing.Size(231, 20);
            this.productBottlesLabel.Text = "product cylinder";
            this.bottleDescriptionLabel.Location = new System.Drawing.Point(3, 132);
            this.bottleDescriptionLabel.Name = "bottleDescriptionLabel";
            this.bottleDescriptionLabel.Size = new System.Drawing.Size(231, 30);
            this.maxQtyBottlesLabel.Location = new System.Drawing.Point(3, 164);
            this.maxQtyBottlesLabel.Name = "maxQtyBottlesLabel";
            this.maxQtyBottlesLabel.Size = new System.Drawing.Size(231, 20);
            this.maxQtyBottlesLabel.Text = "max. qty.";
            this.qtyBottlesLabel.Location = new System.Drawing.Point(3, 188);
            this.qtyBottlesLabel.Name = "qtyBottlesLabel";
            this.qtyBottlesLabel.Size = new System.Drawing.Size(150, 20);
            this.qtyBottlesLabel.Text = "qty. cylinders";
            this.qtyBottlesValueLabel.Location = new System.Drawing.Point(156, 188);
            this.qtyBottlesValueLabel.Name = "qtyBottlesValueLabel";
            this.qtyBottlesValueLabel.Size = new System.Drawing.Size(78, 20);
            this.qtyBottlesValueLabel.Text = "0";
            this.qtyBottlesValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.finishButton.Location = new System.Drawing.Point(3, 225);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(231, 20);
            this.finishButton.TabIndex = 1;
            this.finishButton.Text = "finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.qtyBottlesValueLabel);
            this.Controls.Add(this.qtyBottlesLabel);
            this.Controls.Add(this.maxQtyBottlesLabel);
            this.Controls.Add(this.bottleDescriptionLabel);
            this.Controls.Add(this.productBottlesLabel);
            this.Controls.Add(this.bundleDescriptionLabel);
            this.Controls.Add(this.productBundleLabel);
            this.Controls.Add(this.overviewLabel);
            this.Name = "MdmArrangeBundleView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
