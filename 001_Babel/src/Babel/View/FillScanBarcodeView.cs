using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Util;
using System.Drawing;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// View for ScanBarcode.
    /// For ChargeBackload and ChargeEmpty
    /// </summary>
    public class FillScanBarcodeView : BabelView, IView
    {
        #region EVENTDELEGATES

        /// <summary>
        /// Public delegate fields rather than events. Each is invoked only when non-null, so
        /// leaving one unassigned turns its action into a no-op.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void ChargeStornoButtonClickedEventHandler();
        public ChargeStornoButtonClickedEventHandler ChargeStornoButtonClicked;

        public delegate void ChargeCompleteButtonClickedEventHandler();
        public ChargeCompleteButtonClickedEventHandler ChargeCompleteButtonClicked;

        /// <summary>
        /// Receives the checkbox state after the change, both for user clicks and for programmatic
        /// sets.
        /// </summary>
        public delegate void AutomaticCrossBorderMovementButtonClickedEventHandler(Boolean active);
        public AutomaticCrossBorderMovementButtonClickedEventHandler AutomaticCrossBorderMovementButtonClicked;

        #endregion
        
        #region MEMBER

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLabel;

        /// <summary>
        /// BarcodeControl for doing the barcode 
        /// scan and a barcode input text box.
        /// </summary>
        BarcodeControl bc = new BarcodeControl(true, false);
       
        /// <summary>
        /// list view that hold the scanned barcodes
        /// </summary>
        private ContainerList barcodeListView;
        /// <summary>
        /// Empty until BarcodeListTitle is set, which gives a header such as ": 0".
        /// </summary>
        private String barcodeListTitle = String.Empty;
        private List<ContainerListColumn> columns = new List<ContainerListColumn>();

        private BabelButton chargeStornoButton;
        private BabelButton chargeCompleteButton;
        private CheckBox automaticCrossBorderMovementCheckBox;
        private Label productDescriptionLabel;
        #endregion

        #region INITIALIZATION

        public FillScanBarcodeView()
        {
            // The controls must exist before AddBarcodeBox and the visibility changes below touch
            // them.
            InitializeComponent();
            this.AddBarcodeBox();
            // The buttons and the list stay hidden until the first AddBarcode.
            chargeCompleteButton.Visible = false;
            chargeStornoButton.Visible = false;
            barcodeListView.Visible = false;
            // The only column. ClearBarcodes rebuilds the list from it.
            columns.Add(new ContainerListColumn(ContainerListColumnType.barcode, 0));
        }

        protected void AddBarcodeBox()
        {
            this.bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);

            this.bc.ResumeLayout(false);

            this.ResumeLayout(false);

            //but on OK Clicked
            if (this.bc.OkClicked == null)
            {
                // Hooks up only when no handler is attached yet, so a second call does not double
                // the forwarding. A handler attached elsewhere first keeps this one out.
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
        /// Set the Label text on the bottom of the barcode box
        /// </summary>
        public String MessageLabelText
        {
            set
            {
                this.messageLabel.Text = value;
            }
        }

        /// <summary>
        /// Set the storno button text.
        /// </summary>
        public String ChargeStornoButtonText
        {
            set
            {
                this.chargeStornoButton.Text = value;
            }
        }

        /// <summary>
        /// set the complete button text
        /// </summary>
        public String ChargeCompleteButtonText
        {
            set
            {
                this.chargeCompleteButton.Text = value;
            }
        }

        /// <summary>
        /// Text for the AutoCBM checkbox
        /// </summary>
        public String AutomaticCrossBorderMovementCheckBoxText
        {
            set
            {
                this.automaticCrossBorderMovementCheckBox.Text = value;
            }
        }

        public String BarcodeListTitle
        {
            set
            {
                this.barcodeListTitle = value;
            }
        }

        /// <summary>
        /// Returns the number of scanned barcodes in the list
        /// </summary>
        public int BarcodeCount
        {
            get
            {
                return this.barcodeListView.Items.Count;
            }
        }

        /// <summary>
        /// Returns the barcode textbox value
        /// </summary>
        public String Barcode
        {
            get
            {
                // Returned as entered, without the upper-casing that DeliveryHandlerView applies.
                return this.bc.Barcode;
            }
            set
            {
                this.bc.Barcode = value;
            }
        }

        /// <summary>
        /// Sets the product description label
        /// </summary>
        public String ProductDescriptionLabelText
        {
            set
            {
                this.productDescriptionLabel.Text = value;
            }
        }

        /// <summary>
        /// AutoCBM Checkbox is checked or not (your choice)
        /// </summary>
        public Boolean AutoCBMCheckBoxChecked
        {
            get
            {
                return this.automaticCrossBorderMovementCheckBox.Checked;       
            }
            set
            {
                // Setting Checked to a different value raises CheckStateChanged, so this also
                // fires AutomaticCrossBorderMovementButtonClicked.
                this.automaticCrossBorderMovementCheckBox.Checked = value;
            }
        }

            /// <summary>
        /// AutoCBM Checkbox is visible or not (your choice)
        /// </summary>
        public Boolean AutoCBMCheckBoxVisible
        {
            set
            {
                this.automaticCrossBorderMovementCheckBox.Visible = value;

            }
        }

        /// <summary>
        /// Add Barcode to the Barcodelist
        /// </summary>
        /// <param name="barcode">Barcode</param>
        public void AddBarcode(string barcode)
        {
            // There is no duplicate check, so the same barcode added twice shows as two rows. The
            // header count is not refreshed here; call SetListViewHeaderText afterwards.
            barcodeListView.Items.Add(new ListViewItem(barcode));

            // Any add makes the list and both buttons visible again.
            chargeCompleteButton.Visible = chargeStornoButton.Visible = barcodeListView.Visible = true;
        }

        /// <summary>
        /// Clear the Barcodelist.
        /// </summary>
        public void ClearBarcodes()
        {
            // Leaves the list and buttons visible. A following SetListViewHeaderText call sees
            // zero items and hides them.
            barcodeListView.Clear();
            // Init runs after Clear to set the columns up again from columns.
            this.barcodeListView.Init(this.columns, HardwareType.Instance.LargeScreen);
        }

        /// <summary>
        /// Set the barcodelist header.
        /// </summary>
        public void SetListViewHeaderText()
        {
            // For example, a title of "Charges" with 3 items gives "Charges: 3".
            barcodeListView.SetHeaderTitle(ContainerListColumnType.barcode, barcodeListTitle + ": " + barcodeListView.Items.Count);
            if (barcodeListView.Items.Count == 0)
            {
                // Once nothing is left, the list and buttons are hidden, so storno and complete
                // cannot be clicked on an empty list.
                chargeCompleteButton.Visible = chargeStornoButton.Visible = barcodeListView.Visible = false;
            }
        }

        /// <summary>
        /// Event Handler of button click on storno button
        /// </summary>
        private void chargeStornoButton_Click(object sender, EventArgs e)
        {
            //if this button clicked event exist forward it
            if (this.ChargeStornoButtonClicked != null)
                this.ChargeStornoButtonClicked();
        }

        /// <summary>
        /// Event Handler of button click on complete button
        /// </summary>
        private void chargeCompleteButton_Click(object sender, EventArgs e)
        {
            //if this button clicked event exist forward it
            if (this.ChargeCompleteButtonClicked != null)
                this.ChargeCompleteButtonClicked();
        }

        #endregion

        /// <summary>
        /// Event if automatic crossbordermovement checkbox has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void automaticCrossBorderMovementCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (AutomaticCrossBorderMovementButtonClicked != null)
            {
                AutomaticCrossBorderMovementButtonClicked(automaticCrossBorderMovementCheckBox.Checked);
            }
        }

        /// <summary>
        /// Set the Input Focus on the Barcodebox
        /// </summary>
        public void SetInputFocus()
        {
            
            // Passes this view to the barcode control. Unlike in DeliveryHandlerView, this method
            // is not virtual.
            this.bc.SetInputFocus(this);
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.barcodeListView = new Vallalor.Babel.CustomControls.ContainerList();
            this.chargeStornoButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.chargeCompleteButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.automaticCrossBorderMovementCheckBox = new System.Windows.Forms.CheckBox();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.messageLabel.Location = new System.Drawing.Point(3, 28);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(231, 32);
            this.messageLabel.Text = "label1";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // barcodeListView
            // 
            this.barcodeListView.Location = new System.Drawing.Point(3, 93);
            this.barcodeListView.Name = "barcodeListView";
            this.barcodeListView.Size = new System.Drawing.Size(231, 108);
            this.barcodeListView.TabIndex = 1;
            this.barcodeListView.View = System.Windows.Forms.View.Details;
            // 
            // chargeStornoButton
            // 
            this.chargeStornoButton.Location = new System.Drawing.Point(3, 205);
            this.chargeStornoButton.Name = "chargeStornoButton";
            this.chargeStornoButton.Size = new System.Drawing.Size(114, 20);
            this.chargeStornoButton.TabIndex = 2;
            this.chargeStornoButton.Text = "charge storno";
            this.chargeStornoButton.Click += new System.EventHandler(this.chargeStornoButton_Click);
            // 
            // chargeCompleteButton
            // 
            this.chargeCompleteButton.Location = new System.Drawing.Point(120, 205);
            this.chargeCompleteButton.Name = "chargeCompleteButton";
            this.chargeCompleteButton.Size = new System.Drawing.Size(114, 20);
            this.chargeCompleteButton.TabIndex = 3;
            this.chargeCompleteButton.Text = "charge complete";
            this.chargeCompleteButton.Click += new System.EventHandler(this.chargeCompleteButton_Click);
            // 
            // automaticCrossBorderMovementCheckBox
            // 
            this.automaticCrossBorderMovementCheckBox.Location = new System.Drawing.Point(3, 226);
            this.automaticCrossBorderMovementCheckBox.Name = "automaticCrossBorderMovementCheckBox";
            this.automaticCrossBorderMovementCheckBox.Size = new System.Drawing.Size(231, 20);
            this.automaticCrossBorderMovementCheckBox.TabIndex = 4;
            this.automaticCrossBorderMovementCheckBox.Text = "automatic crossborder movement";
            this.automaticCrossBorderMovementCheckBox.CheckStateChanged += new System.EventHandler(this.automaticCrossBorderMovementCheckBox_CheckStateChanged);
            // 
            // productDescriptionLabel
            // 
            this.productDescriptionLabel.Location = new System.Drawing.Point(3, 61);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(231, 32);
            this.productDescriptionLabel.Text = "Product description";
            // 
            // FillScanBarcodeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.automaticCrossBorderMovementCheckBox);
            this.Controls.Add(this.chargeCompleteButton);
            this.Controls.Add(this.chargeStornoButton);
            this.Controls.Add(this.barcodeListView);
            this.Controls.Add(this.messageLabel);
            this.Name = "FillScanBarcodeView";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
