/*
 * Inventory scan screen with a barcode control at the top left, a picked-product list, an assign
 * button and scanned-quantity labels. The barcode control's OK and the assign button's click are
 * forwarded to the public OkButtonClicked and AssignButtonClicked delegates, which an action
 * subscribes to. Each is invoked only when it is set. The text and barcode properties write
 * straight through to the underlying controls.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.Resources;
using System;

namespace Vallalor.Babel.View
{
    public partial class InventoryScanContainerView : BabelView,IView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void AssignButtonClickedEventHandler();
        public AssignButtonClickedEventHandler AssignButtonClicked;

        /// <summary>
        /// Created as a field, before the constructor body runs, so AddBarcodeBox can place it.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl(true, false);

        public InventoryScanContainerView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the barcode control is added after the designer's
            // controls.
            AddBarcodeBox();
        }

        protected void AddBarcodeBox()
        {
            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
            bc.ResumeLayout(false);
            this.ResumeLayout(false);

            // Attaches the forwarding handler only if none is present, so the OK click is not
            // forwarded twice.
            if (bc.OkClicked == null)
            {
                bc.OkClicked += new BarcodeControl.OkClickedEventHandler(BarcodeOkClicked);
            }
        }

        protected void BarcodeOkClicked()
        {
            // With no subscriber, a click does nothing instead of throwing.
            if (OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }

        #region event handling
        
        private void assignButton_Click(object sender, EventArgs e)
        {
            if (AssignButtonClicked != null)
            {
                AssignButtonClicked();
            }
        }
        #endregion
        public void SetItems(List<IProductItem> items)
        {
            this.pickedListView.SetItems(items);
        }

        public void SetInputFocus()
        {
            this.bc.SetInputFocus(this);
        }
     
        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public string AssignButtonText
        {
            set { assignButton.Text = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public ProductList PickedList
        {
            get { return pickedListView; }
        }

        public string ScannedQuantityLabelText
        {
            set { scannedQuantityLabel.Text = value; }
        }

        public string ScannedQuantityValueLabelText
        {
            set { scannedQuantityValueLabel.Text = value; }
        }

        /// <summary>
        /// Explicit IView implementation that forwards to this view's own Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set { this.Control2Focus = value; }
        }
    }
}
