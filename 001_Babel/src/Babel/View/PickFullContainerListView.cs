/*
 * A picking screen that places a barcode entry control above a product list and a row of three
 * buttons, and passes each user action outward through public delegate fields instead of handling
 * it. A caller assigns those delegates, fills the list with SetItems and sets label and button
 * texts through write-only properties.
 */
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
    public class PickFullContainerListView : BabelView, IView
    {
        #region ----- Delegates -----

        public delegate void OkClickedEventHandler();
        public OkClickedEventHandler OkButtonClicked;

        public delegate void CompleteButtonEventHandler();
        public CompleteButtonEventHandler CompleteButtonClicked;

        public delegate void CancelButtonEventHandler();
        public CancelButtonEventHandler CancelButtonClicked;

        public delegate void SwitchContainerClickedEventHandler();
        public SwitchContainerClickedEventHandler SwitchContainerButtonClicked;

        #endregion

        private System.ComponentModel.IContainer components = null;
        private ProductList pickedListView;
        private BabelButton completeButton;
        private BabelButton cancelButton;
        private BabelButton emptyContainerButton;

        /// <summary>
        /// Built by the field initializer, so it exists before InitializeComponent runs, but it is
        /// added to Controls only later, in AddBarcode.
        /// </summary>
        BarcodeControl bc = new BarcodeControl(true, false);

        public PickFullContainerListView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because AddBarcode calls ResumeLayout and places
            // the barcode control at the top, above a list that starts at y 30.
            AddBarcode();
        }

        protected void AddBarcode()
        {
            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
            bc.ResumeLayout(false);
            this.ResumeLayout(false);
            // The handler is attached only when none is attached yet, so a second call does not
            // hook BarcodeOkClicked again and raise OkButtonClicked twice per click.
            if (bc.OkClicked == null)
            {
                bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
            }
        }

        /// <summary>
        /// This handler and the button handlers below call their delegate only when one is
        /// assigned, so clicks before a caller wires them up do nothing.
        /// </summary>
        protected void BarcodeOkClicked()
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }


        public void SetItems(List<IProductItem> items)
        {
            pickedListView.SetItems(items);
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus(this);
        }

        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public ProductList PickingList
        {
            get { return this.pickedListView; }
        }

        public string CompleteButtonText
        {
            set { completeButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string EmptyContainerButtonText
        {
            set { emptyContainerButton.Text = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }

            set { bc.Barcode = value; }
        }




        private void completeButton_Click(object sender, EventArgs e)
        {
            if (CompleteButtonClicked != null)
                CompleteButtonClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
                CancelButtonClicked();
        }

        /// <summary>
        /// The button labelled "empty container" raises SwitchContainerButtonClicked.
        /// </summary>
        private void emptyContainerButton_Click(object sender, EventArgs e)
        {
            if (SwitchContainerButtonClicked != null)
                SwitchContainerButtonClicked();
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
        /// The layout is in fixed pixels, scaled by DPI from a 96 base: the list spans y 30 to 220,
        /// and the buttons sit side by side at y 225.
        /// </summary>
        private void InitializeComponent()
        {
            this.pickedListView = new ProductList();
            this.completeButton = new BabelButton();
            this.cancelButton = new BabelButton();
            this.emptyContainerButton = new BabelButton();
            this.SuspendLayout();
            // 
            // pickedListView
            // 
            this.pickedListView.Location = new System.Drawing.Point(3, 30);
            this.pickedListView.Name = "pickedListView";
            this.pickedListView.Size = new System.Drawing.Size(231, 190);
            this.pickedListView.TabIndex = 4;
            // 
            // completeButton
            // 
            this.completeButton.Location = new System.Drawing.Point(81, 225);
            this.completeButton.Name = "completeButton";
            this.completeButton.Size = new System.Drawing.Size(75, 20);
            this.completeButton.TabIndex = 6;
            this.completeButton.Text = "complete";
            this.completeButton.Click += new System.EventHandler(this.completeButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(160, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(74, 20);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // emptyContainerButton
            // 
            this.emptyContainerButton.Location = new System.Drawing.Point(3, 225);
            this.emptyContainerButton.Name = "emptyContainerButton";
            this.emptyContainerButton.Size = new System.Drawing.Size(74, 20);
            this.emptyContainerButton.TabIndex = 5;
            this.emptyContainerButton.Text = "empty container";
            this.emptyContainerButton.Click += new System.EventHandler(this.emptyContainerButton_Click);
            // 
            // PickFullContainerListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.emptyContainerButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.completeButton);
            this.Controls.Add(this.pickedListView);
            this.Name = "PickFullContainerListView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
