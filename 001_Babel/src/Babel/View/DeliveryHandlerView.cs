using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Util;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// shows the current products of a delivery
    /// </summary>
    public class DeliveryHandlerView : BabelView, IView
    {

        #region EVENTDELEGATES

        /// <summary>
        /// Public delegate field rather than an event, so any holder can replace or invoke it. It
        /// is raised only from BarcodeOkClicked.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;


        #endregion

        /// <summary>
        /// BarcodeControl for doing the barcode 
        /// scan and a barcode input text box.
        /// </summary>
        protected BarcodeControl bc = new BarcodeControl(true, false);


		private System.ComponentModel.IContainer components;
		private ProductList productListView;
        protected Label deliveryNoValueLabel;
        protected Label deliveryNoLabel;
        protected Label scannedQuantityLabel;
        protected Label scannedQuantityValueLabel;

        public DeliveryHandlerView()
        {
            InitializeComponent();
        }

        #region INITIALIZATION

        /// <summary>
        /// Places the barcode box at the top-left and routes its OK click to OkButtonClicked. The
        /// constructor does not call this, so the box is not shown until some caller does.
        /// </summary>
        protected void AddBarcodeBox()
        {
            this.bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);

            this.bc.ResumeLayout(false);

            this.ResumeLayout(false);

            //but on OK Clicked
            if (this.bc.OkClicked == null)
            {
                // Hooks up only when no handler is attached yet, so calling this again does not
                // make one click fire twice. If another handler was attached first, this one is
                // never added.
                this.bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
            }
        }

        protected void BarcodeOkClicked()
        {
            //if this button clicked event exist forward it
            if (this.OkButtonClicked != null)
                this.OkButtonClicked();
        
        }

        /// <summary>
        /// Set the Input Focus on the Barcodebox
        /// </summary>
        public virtual void SetInputFocus()
        {
            this.bc.SetInputFocus(this);
        }

        #endregion

        /// <summary>
        /// Set the list of products to receive.
        /// </summary>
        /// <param name="items">items</param>
        public void SetDeliveryItems(List<IProductItem> items )
        {
            productListView.SetItems(items);
        }
          
        /// <summary>
        /// Set the OK Button text on the barcode box
        /// </summary>
        public String OkButtonText
        {
            set
            {
                bc.OkButtonText = value;
            }
        }

        /// <summary>
        /// Set the Label text on the top of the barcode textbox
        /// </summary>
        public String BarcodeLabelText
        {
            set
            {
                bc.BarcodeLabelText = value;
            }
        }

        /// <summary>
        /// set the delivery no label text
        /// </summary>
        public String DeliveryNoLabelText
        {
            set
            {
                deliveryNoLabel.Text = value;
            }
        }

        /// <summary>
        /// set the scanned quantity label text
        /// </summary>
        public String ScannedQuantityLabelText
        {
            set
            {
                scannedQuantityLabel.Text = value;
            }
        }

        /// <summary>
        /// set the scanned quantity value label text
        /// </summary>
        public String ScannedQuantityValueLabelText
        {
            set
            {
                scannedQuantityValueLabel.Text = value;
            }
        }

        /// <summary>
        /// Returns the barcode textbox value
        /// </summary>
        public String Barcode
        {
            get
            {
                // Upper-cased with the current culture, so reading back after a set can differ
                // from the value set. Throws if the box holds null.
                return bc.Barcode.ToUpper();
            }
            set
            {
                bc.Barcode = value;
            }
        }

        /// <summary>
        /// Gets or sets the delivery number
        /// </summary>
        public String DeliveryNumber
        {
            get
            {
                // Reads the label text, so before any set this returns the designer placeholder.
                return this.deliveryNoValueLabel.Text;
            }
            set
            {
                this.deliveryNoValueLabel.Text = value;
            }
        }

        public ProductList ProductList
        {
            get { return productListView; }
        }

        /// <summary>
        /// Sets whether the product list should take up the full window height
        /// or whether it allows space for the product scroll box
        /// </summary>
        public bool ProductListFullSize
        {
            set
            {
                // Derived from the view's current height, so set this after the view is sized. The
                // width is kept. For example, a height of 320 gives 217 when true (320 / 1.47,
                // truncated) and 179 when false (320 / 1.78, truncated).
                if (value == true)
                    productListView.Size = new System.Drawing.Size(productListView.Width, (int)(this.Height / 1.47));
                else
                    productListView.Size = new System.Drawing.Size(productListView.Width, (int)(this.Height / 1.78));
            }
        }

        /// <summary>
        /// Set the <see cref="Control2Focus"/> property in the base view.
        /// </summary>
        Control IView.Control2Focus
        {
            set
            {
                base.Control2Focus = value;
            }
        }

        protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent()
        {
            this.deliveryNoValueLabel = new System.Windows.Forms.Label();
            this.deliveryNoLabel = new System.Windows.Forms.Label();
            this.scannedQuantityLabel = new System.Windows.Forms.Label();
            this.productListView = new Vallalor.Babel.CustomControls.ProductList();
            this.scannedQuantityValueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // deliveryNoValueLabel
            // 
            this.deliveryNoValueLabel.Location = new System.Drawing.Point(77, 32);
            this.deliveryNoValueLabel.Name = "deliveryNoValueLabel";
            this.deliveryNoValueLabel.Size = new System.Drawing.Size(75, 20);
            this.deliveryNoValueLabel.Text = "9999999999";
            // 
            // deliveryNoLabel
            // 
            this.deliveryNoLabel.Location = new System.Drawing.Point(3, 32);
            this.deliveryNoLabel.Name = "deliveryNoLabel";
            this.deliveryNoLabel.Size = new System.Drawing.Size(75, 20);
            this.deliveryNoLabel.Text = "delivery no.";
            // 
            // scannedQuantityLabel
            // 
            this.scannedQuantityLabel.Location = new System.Drawing.Point(168, 32);
            this.scannedQuantityLabel.Name = "scannedQuantityLabel";
            this.scannedQuantityLabel.Size = new System.Drawing.Size(35, 20);
            this.scannedQuantityLabel.Text = "Qty.:";
            // 
            // productListView
            // 
            this.productListView.Location = new System.Drawing.Point(3, 53);
            this.productListView.Name = "productListView";
            this.productListView.Size = new System.Drawing.Size(231, 133);
            this.productListView.TabIndex = 2;
            this.productListView.View = System.Windows.Forms.View.Details;
            // 
            // scannedQuantityValueLabel
            // 
            this.scannedQuantityValueLabel.Location = new System.Drawing.Point(200, 32);
            this.scannedQuantityValueLabel.Name = "scannedQuantityValueLabel";
            this.scannedQuantityValueLabel.Size = new System.Drawing.Size(34, 20);
            this.scannedQuantityValueLabel.Text = "9999";
            this.scannedQuantityValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DeliveryHandlerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.scannedQuantityValueLabel);
            this.Controls.Add(this.deliveryNoValueLabel);
            this.Controls.Add(this.deliveryNoLabel);
            this.Controls.Add(this.scannedQuantityLabel);
            this.Controls.Add(this.productListView);
            this.Name = "DeliveryHandlerView";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
