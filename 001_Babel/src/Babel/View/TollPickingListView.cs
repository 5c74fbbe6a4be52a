using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Description of TollPickingListView.
	/// </summary>
	public class TollPickingListView : BabelView, IView
	{
		/// <summary>
		/// Public delegate fields rather than events; assigning one replaces the previous handler
		/// and each stays null until set, so every raise checks for null first.
		/// </summary>
		public delegate void OkButtonClickedEventHandler();
		public delegate void CompleteButtonClickedEventHandler();
		public delegate void BatchButtonClickedEventHandler();
		public delegate void PalletiseButtonClickedEventHandler();
		public OkButtonClickedEventHandler OkButtonClicked = null;
		public CompleteButtonClickedEventHandler CompleteButtonClicked = null;
		public BatchButtonClickedEventHandler BatchButtonClicked = null;
		public PalletiseButtonClickedEventHandler PalletiseButtonClicked = null;
		private System.ComponentModel.IContainer components;
		private ProductList productList;
		private BabelButton completeButton;
		private BabelButton batchButton;
		private Label totalsLabel;
		private Label amountLabel;
		private Label orderNoLabel;
		private Label orderNoValueLabel;
		private BabelButton palletiseButton;

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.completeButton = new CustomControls.BabelButton();
            this.batchButton = new CustomControls.BabelButton();
            this.totalsLabel = new System.Windows.Forms.Label();
            this.amountLabel = new System.Windows.Forms.Label();
            this.orderNoLabel = new System.Windows.Forms.Label();
            this.orderNoValueLabel = new System.Windows.Forms.Label();
            this.productList = new CustomControls.ProductList();
            this.palletiseButton = new CustomControls.BabelButton();
            this.SuspendLayout();
			// 
			// completeButton
			// 
			this.completeButton.Location = new System.Drawing.Point(3, 225);
			this.completeButton.Name = "completeButton";
			this.completeButton.Size = new System.Drawing.Size(75, 20);
			this.completeButton.TabIndex = 4;
			this.completeButton.Text = "complete";

			this.completeButton.Click += new EventHandler(completeButton_Click);
			// 
			// batchButton
			// 
			this.batchButton.Location = new System.Drawing.Point(159, 225);
			this.batchButton.Name = "batchButton";
			this.batchButton.Size = new System.Drawing.Size(75, 20);
			this.batchButton.TabIndex = 5;
			this.batchButton.Text = "batch";
			this.batchButton.Click += new EventHandler(batchButton_Click);
			// 
			// totalsLabel
			// 
			this.totalsLabel.Location = new System.Drawing.Point(170, 30);
			this.totalsLabel.Name = "totalsLabel";
			this.totalsLabel.Size = new System.Drawing.Size(34, 15);
			this.totalsLabel.Text = "total:";
			// 
			// amountLabel
			// 
			this.amountLabel.Location = new System.Drawing.Point(204, 30);
			this.amountLabel.Name = "amountLabel";
			this.amountLabel.Size = new System.Drawing.Size(30, 15);
			this.amountLabel.Text = "0";
			this.amountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// orderNoLabel
			// 
			this.orderNoLabel.Location = new System.Drawing.Point(3, 30);
			this.orderNoLabel.Name = "orderNoLabel";
			this.orderNoLabel.Size = new System.Drawing.Size(87, 15);
			this.orderNoLabel.Text = "order no.";
			// 
			// orderNoValueLabel
			// 
			this.orderNoValueLabel.Location = new System.Drawing.Point(90, 30);
			this.orderNoValueLabel.Name = "orderNoValueLabel";
			this.orderNoValueLabel.Size = new System.Drawing.Size(75, 15);
			this.orderNoValueLabel.Text = "9999999999";
			// 
			// productList
			// 
			this.productList.Location = new System.Drawing.Point(3, 48);
			this.productList.Name = "productList";
			this.productList.Size = new System.Drawing.Size(231, 171);
			this.productList.TabIndex = 3;
			this.productList.View = System.Windows.Forms.View.Details;
			// 
			// palletiseButton
			// 
			this.palletiseButton.Location = new System.Drawing.Point(81, 225);
			this.palletiseButton.Name = "palletiseButton";
			this.palletiseButton.Size = new System.Drawing.Size(75, 20);
			this.palletiseButton.TabIndex = 8;
			this.palletiseButton.Text = "palletise";
            this.palletiseButton.Click += new EventHandler(palletiseButton_Click);
			// 
			// TollPickingListView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.palletiseButton);
			this.Controls.Add(this.amountLabel);
			this.Controls.Add(this.totalsLabel);
			this.Controls.Add(this.batchButton);
			this.Controls.Add(this.completeButton);
			this.Controls.Add(this.orderNoLabel);
			this.Controls.Add(this.orderNoValueLabel);
			this.Controls.Add(this.productList);
			this.Name = "TollPickingListView";            
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Created in the field initializer, so it already exists when the constructor calls
		/// AddBarcodeBox.
		/// </summary>
		private BarcodeControl bc = new BarcodeControl(true, false);		
		
		/// <summary>
		/// Creates a new instance of the TollPickingListView class.
		/// </summary>
		public TollPickingListView()
		{
			InitializeComponent();	
			// Must follow InitializeComponent, because AddBarcodeBox calls ResumeLayout on this
			// view and that would otherwise come before the designer's SuspendLayout.
			AddBarcodeBox();
		}
		
		/// <summary>
		/// Adds the barcode box.
		/// </summary>
		protected void AddBarcodeBox()
		{
			bc.Location = new System.Drawing.Point(0, 0);
		    this.Controls.Add(bc);        
		    this.bc.ResumeLayout(false);        
		    this.ResumeLayout(false);           
		
			// Subscribes only while no handler is attached, so repeated calls do not hook
			// BarcodeOkClicked twice; a handler already present is kept instead.
			if (bc.OkClicked == null)
			{
				bc.OkClicked += new BarcodeControl.OkClickedEventHandler(BarcodeOkClicked);
			}
		}
		
		/// <summary>
		/// Barcode Ok clicked.
		/// </summary>
		protected void BarcodeOkClicked()
		{
			// The barcode box's OK is reported as the view's OK; no arguments are passed, and the
			// scanned value stays available through Barcode.
			if (OkButtonClicked != null)
			{
				OkButtonClicked();
			}
		}
		
		void completeButton_Click(object sender, EventArgs e)
		{
			if (CompleteButtonClicked != null)
			{
				CompleteButtonClicked();
			}
		}

        void batchButton_Click(object sender, EventArgs e)
        {
        	if (BatchButtonClicked != null)
			{
				BatchButtonClicked();
			}
        }

        void palletiseButton_Click(object sender, EventArgs e)
        {
            if (PalletiseButtonClicked != null)
            {
                PalletiseButtonClicked();
            }
        }

        /// <summary>
        /// Set barcode label text.
        /// </summary>
        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }
        
        /// <summary>
        /// Gets the ProductList.
        /// </summary>
        public ProductList ProductList
        {           
        	get { return this.productList; }
        }
        
        /// <summary>
        /// Sets the totals_ text.
        /// </summary>
        /// <value>Sets the totals_ text.</value>
        public string TotalsText
        {
            set { this.totalsLabel.Text = value; }
        }
		
        /// <summary>
        /// Sets the amount text.
        /// </summary>
        /// <value>Sets the amount text.</value>
        public string AmountText
        {
            set { this.amountLabel.Text = value; }
        }

        /// <summary>
        /// Sets the ok button text.
        /// </summary>
        /// <value>Sets the ok button text.</value>
        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        /// <summary>
        /// Sets the complete button text.
        /// </summary>
        /// <value>Sets the complete button text.</value>
        public string CompleteButtonText
        {                                       
        	set { this.completeButton.Text = value; }
        }

        /// <summary>
        /// Sets the batch button text.
        /// </summary>
        /// <value>Sets the batch button text.</value>
        public string BatchButtonText
        {                                       
        	set { this.batchButton.Text = value; }
        }

        /// <summary>
        /// Sets the palletise text.
        /// </summary>
        /// <value>Sets the palletise text.</value>
        public string PalletiseButtonText
        {
            set { this.palletiseButton.Text = value; }
        }

        /// <summary>
        /// Sets the batch button enabled.
        /// </summary>
        /// <value>Sets the batch button enabled.</value>
        public bool BatchButtonEnabled
        {
            set { this.batchButton.Enabled = value; }
        }

        /// <summary>
        /// Sets the palletise button enabled.
        /// </summary>
        /// <value>Sets the palletise button enabled.</value>
        public bool PalletiseButtonEnabled
        {
            set { this.palletiseButton.Enabled = value; }
        }
        
        /// <summary>
        /// Sets the order no label text.
        /// </summary>
        /// <value>Sets the order no label text.</value>
        public string OrderNoLabelText
        {
        	set { this.orderNoLabel.Text = value; }
        }
        
        /// <summary>
        /// Sets the order no value label text.
        /// </summary>
        /// <value>Sets the order no value label text.</value>
        public string OrderNoValueLabelText
        {
        	set { this.orderNoValueLabel.Text = value; }
        }

        /// <summary>
        /// Gets/Sets Barcode.
        /// </summary>
        public string Barcode
        {             
        	get { return bc.Barcode; }
        	set { bc.Barcode = value; }
        }

        /// <summary>
        /// Sets Purchase Order.
        /// </summary>
        public PurchaseOrder PurchaseOrder
        {
			set
			{
				decimal amount = 0;
				List<IProductItem> items = new List<IProductItem>();
				
				// Throws if the order is null; each item is cast to PurchaseOrderItem, so an item
				// of any other type throws InvalidCastException.
				foreach (PurchaseOrderItem poi in value.Items)
				{
					items.Add(poi);
					amount+= poi.DisplayedQuantityActual;
				}
				
				productList.SetItems(items);		
				
				// Whole totals lose their decimal scale, so 12.000 shows "12" while 12.5 stays
				// "12.5"; plain decimal.ToString would keep the trailing zeros. Both use the
				// current culture's format.
				this.AmountText = (amount == decimal.Truncate(amount)) ? decimal.Truncate(amount).ToString() : amount.ToString();				
			}        	
        }
		
        /// <summary>
        /// Set input focus.
        /// </summary>
		internal void SetInputFocus()
		{
			// Input starts at the barcode box rather than the product list.
			bc.SetInputFocus(this);
		}

        /// <summary>
        /// Sets the control to focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }
	}
}
