/*
 * Scanning screen for sorting: a barcode control at the top, a product list beneath it, and
 * complete and cancel buttons at the bottom. The barcode control's OK is forwarded as
 * OkButtonClicked, after which the owner reads Barcode and can refresh the list through SetItems.
 * The complete button raises MovementButtonClicked and cancel raises CancelButtonClicked. All
 * three are delegate fields that do nothing when unassigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the containers of a goods movement of the sorting.
    /// </summary>
    public class SortScanContainersView : BabelView, IView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void MovementButtonClickedEventHandler();
        public MovementButtonClickedEventHandler MovementButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created at field initialisation, before the constructor runs InitializeComponent, and
        /// added to Controls only afterwards at (0,0), in the band above the product list, which
        /// starts at y 30.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl(true, false);
        private ProductList productListView;
        private BabelButton movementButton;
        private BabelButton cancelButton;

        public SortScanContainersView()
        {
            InitializeComponent();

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
            // The OK caption lives inside the barcode control; the bottom row holds only the
            // complete and cancel buttons.
            set { bc.OkButtonText = value; }
        }

        public string MovementButtonText
        {
            set { movementButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public ProductList ProductList
        {
            // Exposes the list control itself, so callers can work with it beyond SetItems.
            get { return productListView; }
        }

        public void SetItems(List<IProductItem> items)
        {
            productListView.SetItems(items);
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus(this);
        }

        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        private void BarcodeOkClicked()
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        private void movementButton_Click(object sender, EventArgs e)
        {
            if (MovementButtonClicked != null)
                MovementButtonClicked();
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

        private void InitializeComponent()
        {
            this.productListView = new Vallalor.Babel.CustomControls.ProductList();
            this.movementButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.productListView.Location = new System.Drawing.Point(3, 30);
            this.productListView.Name = "productListView";
            this.productListView.Size = new System.Drawing.Size(231, 190);
            this.productListView.TabIndex = 1;
            this.movementButton.Location = new System.Drawing.Point(3, 225);
            this.movementButton.Name = "movementButton";
            this.movementButton.Size = new System.Drawing.Size(114, 20);
            this.movementButton.TabIndex = 2;
            this.movementButton.Text = "complete";
            this.movementButton.Click += new System.EventHandler(this.movementButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.movementButton);
            this.Controls.Add(this.productListView);
            this.Name = "SortScanContainersView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
