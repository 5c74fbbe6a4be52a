/*
 * A WinForms data-entry view for pallet data. It shows the barcode as a read-only label and has
 * input boxes for pallet number, maximum bottle quantity, customer number, product number and
 * origin code. Each button click, and every change to the product-number text, is forwarded to a
 * matching parameterless public delegate field, but only when that field is non-null. The owner
 * then reads and writes the entered values through string properties. It can also hide the
 * product, customer and origin-code groups, and ask through SetInputFocus for the pallet box to
 * receive focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Zusammenfassung für MdmInputPalletDataView.
	/// </summary>
	public class MdmInputPalletDataView : BabelView
	{
		/// <summary>
		/// Each of these handlers is a public delegate field that the owner assigns. It is invoked
		/// only if it is non-null, and assigning it replaces any earlier handler.
		/// </summary>
		public OkButtonClickedEventHandler OkButtonClickedEvent;
		public CancelButtonClickedEventHandler CancelButtonClickedEvent;
		public ChangeBarcodeButtonClickedEventHandler ChangeBarcodeButtonClickedEvent;
		public ProductNoChangedEventHandler ProductNoChangedEvent;
		public MessageButtonClickedEventHandler MessageButtonClickedEvent;
		public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClickedEvent;
        public WorkInfoButtonClickedEventHandler WorkInfoButtonClicked;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Label barcodeLabel;
		private Label palletNoLabel;
		private BabelTextBox palletNoTextBox;
		private BabelButton okButton;
		private BabelButton cancelButton;
		private Label barcodeValueLabel;
		private Label maxQtyLabel;
		private BabelTextBox maxQtyTextBox;
		private BabelButton changeBarcodeButton;
		private Label productNoLabel;
		private Label productDescriptionLabel;
		private Label customerNoLabel;
		private BabelLabel productDescriptionValueLabel;
		private BabelTextBox customerNoTextBox;
		private BabelTextBox productNoTextBox;
		private BabelTextBox originCodeTextBox;
		private Label originCodeLabel;
		private BabelButton messageButton;
		private BabelButton searchCustomerButton;
        private BabelButton workInfoButton;

		public MdmInputPalletDataView()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (OkButtonClickedEvent != null)
				OkButtonClickedEvent();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (CancelButtonClickedEvent != null)
				CancelButtonClickedEvent();
		}

		private void changeBarcodeButton_Click(object sender, System.EventArgs e)
		{
			if (ChangeBarcodeButtonClickedEvent != null)
				ChangeBarcodeButtonClickedEvent();
		}

		private void messageButton_Click(object sender, System.EventArgs e)
		{
			if (MessageButtonClickedEvent != null)
				MessageButtonClickedEvent();
		}

		/// <summary>
		/// TextChanged fires on every keystroke. It also fires when the MaterialNumber setter
		/// changes the text, so ProductNoChangedEvent runs for changes made in code as well as
		/// typed ones.
		/// </summary>
		private void productNoTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (ProductNoChangedEvent != null)
				ProductNoChangedEvent();
		}

		private void searchCustomerButton_Click(object sender, System.EventArgs e)
		{
			if (SearchCustomerButtonClickedEvent != null)
				SearchCustomerButtonClickedEvent();
		}

		private void workInfoButton_Click(object sender, System.EventArgs e)
		{
			if (WorkInfoButtonClicked != null)
				WorkInfoButtonClicked();
		}

        #region Control's getter + setter

		public string BarcodeLabelText
		{
			set
			{
				this.barcodeLabel.Text = value;		
			}
		}

		/// <summary>
		/// The barcode sits in a label and cannot be edited by the user. The designer's "1234"
		/// stays visible until this setter is called.
		/// </summary>
		public string Barcode
		{
			get
			{
				return this.barcodeValueLabel.Text;
			}

			set
			{
				this.barcodeValueLabel.Text = value;
			}
		}
	
		public string PalletNoLabelText
		{
			set
			{
				this.palletNoLabel.Text = value;		
			}
		}

		public string ProductNoLabelText
		{
			set
			{
				this.productNoLabel.Text = value;		
			}
		}
		public string ProductDescriptionLabelText
		{
			set
			{
				this.productDescriptionLabel.Text = value;		
			}
		}
		public string CustomerNoLabelText
		{
			set
			{
				this.customerNoLabel.Text = value;		
			}
		}
		public string MaxQtyBottlesLabelText
		{
			set
			{
				this.maxQtyLabel.Text = value;		
			}
		}
		public string OriginCodeLabelText
		{
			set
			{
				this.originCodeLabel.Text = value;		
			}
		}

		public string OkButtonText
		{
			set
			{
				this.okButton.Text = value;
			}
		}
	
		public string CancelButtonText
		{
			set
			{
				this.cancelButton.Text = value;
			}
		}

		public string MessageButtonText
		{
			set
			{
				this.messageButton.Text = value;
			}
		}

		public string ChangeBarcodeButtonText
		{
			set
			{
				this.changeBarcodeButton.Text = value;
			}
		}

        public string WorkInfoButtonText
        {
            set
            {
                this.workInfoButton.Text = value;
            }
        }

        /// <summary>
        /// Backed by palletNoTextBox, which is limited to 30 characters by MaxLength.
        /// </summary>
        public string ContainerNumber
		{
			get
			{
				return this.palletNoTextBox.Text;
			}

			set
			{
				this.palletNoTextBox.Text = value;
			}
		}

		/// <summary>
		/// The raw text is returned without parsing. MaxLength 2 limits what can be typed to two
		/// characters, but the string may still be empty or non-numeric.
		/// </summary>
		public string MaxCylinderQuantity
		{
			get
			{
				return this.maxQtyTextBox.Text;
			}

			set
			{
				this.maxQtyTextBox.Text = value;
			}
		}

		public string OriginCode
		{
			get
			{
				return this.originCodeTextBox.Text;
			}

			set
			{
				this.originCodeTextBox.Text = value;
			}
		}


		/// <summary>
		/// Backed by productNoTextBox (MaxLength 18). Setting a different value raises
		/// ProductNoChangedEvent through TextChanged.
		/// </summary>
		public string MaterialNumber
		{
			get
			{
				return this.productNoTextBox.Text;
			}

			set
			{
				this.productNoTextBox.Text = value;
			}
		}

		/// <summary>
		/// An empty string is shown as "--" so the two-line label does not look blank. The value
		/// must not be null, because Equals is called on it.
		/// </summary>
		public string ProductDescription
		{
			set
			{
				if(value.Equals(string.Empty))
				{
					this.productDescriptionValueLabel.Text = "--";
					return;
				}

				this.productDescriptionValueLabel.Text = value;
			}
		}

		/// <summary>
		/// The value is upper-cased on both set and get, so a typed "ab12c" is read back as
		/// "AB12C". A null passed to the setter cannot be upper-cased.
		/// </summary>
		public string CustomerNumber
		{
			get
			{
				return this.customerNoTextBox.Text.ToUpper();
			}

			set
			{
				this.customerNoTextBox.Text = value.ToUpper();
			}
		}

		/// <summary>
		/// A single chained assignment shows or hides all four product controls together, so they
		/// never get out of step.
		/// </summary>
		public bool ProductVisible
		{
			set
			{
				this.productDescriptionLabel.Visible = this.productDescriptionValueLabel.Visible 
					= this.productNoLabel.Visible =	this.productNoTextBox.Visible = value;
			}
		}
		/// <summary>
		/// The "?" search button is included here, so it is hidden together with the
		/// customer-number box.
		/// </summary>
		public bool CustomerVisible
		{
			set
			{
				this.customerNoLabel.Visible= this.customerNoTextBox.Visible =this.searchCustomerButton.Visible = value;
			}
		}


		public bool OriginCodeVisible
		{
			set
			{
				this.originCodeLabel.Visible= this.originCodeTextBox.Visible = value;
			}
		}

		/// <summary>
		/// Reports the box's live Focused state at the time of the call; nothing is cached.
		/// </summary>
		public bool ContainerNumberFocused
		{
			get
			{
				return this.palletNoTextBox.Focused;
			}
		}

		public bool CustomerNumberFocused
		{
			get
			{
				return this.customerNoTextBox.Focused;
			}
		}

		#endregion

		/// <summary>
		/// Only the pallet-number box is ever named as Control2Focus, whatever groups are visible.
		/// </summary>
		internal void SetInputFocus()
		{
			this.Control2Focus = this.palletNoTextBox;
		}
		#region Dispose

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing, releases the designer container if one was created, and then always
			// lets the base view clean up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.palletNoLabel = new System.Windows.Forms.Label();
            this.palletNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.barcodeValueLabel = new System.Windows.Forms.Label();
            this.maxQtyLabel = new System.Windows.Forms.Label();
            this.maxQtyTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.changeBarcodeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.productNoLabel = new System.Windows.Forms.Label();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.customerNoLabel = new System.Windows.Forms.Label();
            this.productDescriptionValueLabel = new Vallalor.Babel.CustomControls.BabelLabel();
            this.customerNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.originCodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.originCodeLabel = new System.Windows.Forms.Label();
            this.messageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.searchCustomerButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.workInfoButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.Location = new System.Drawing.Point(3, 5);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(117, 20);
            this.barcodeLabel.Text = "barcode";
            // 
            // palletNoLabel
            // 
            this.palletNoLabel.Location = new System.Drawing.Point(3, 30);
            this.palletNoLabel.Name = "palletNoLabel";
            this.palletNoLabel.Size = new System.Drawing.Size(114, 20);
            this.palletNoLabel.Text = "pallet no.";
            // 
            // palletNoTextBox
            // 
            this.palletNoTextBox.Location = new System.Drawing.Point(120, 27);
            this.palletNoTextBox.MaxLength = 30;
            this.palletNoTextBox.Name = "palletNoTextBox";
            this.palletNoTextBox.SelectTextOnFocus = true;
            this.palletNoTextBox.Size = new System.Drawing.Size(114, 21);
            this.palletNoTextBox.TabIndex = 0;
            this.palletNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 20);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // barcodeValueLabel
            // 
            this.barcodeValueLabel.Location = new System.Drawing.Point(120, 5);
            this.barcodeValueLabel.Name = "barcodeValueLabel";
            this.barcodeValueLabel.Size = new System.Drawing.Size(114, 20);
            this.barcodeValueLabel.Text = "1234";
            // 
            // maxQtyLabel
            // 
            this.maxQtyLabel.Location = new System.Drawing.Point(3, 55);
            this.maxQtyLabel.Name = "maxQtyLabel";
            this.maxQtyLabel.Size = new System.Drawing.Size(114, 20);
            this.maxQtyLabel.Text = "max. qty. bottles";
            // 
            // maxQtyTextBox
            // 
            this.maxQtyTextBox.Location = new System.Drawing.Point(120, 52);
            this.maxQtyTextBox.MaxLength = 2;
            this.maxQtyTextBox.Name = "maxQtyTextBox";
            this.maxQtyTextBox.SelectTextOnFocus = true;
            this.maxQtyTextBox.Size = new System.Drawing.Size(30, 21);
            this.maxQtyTextBox.TabIndex = 1;
            this.maxQtyTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            // 
            // changeBarcodeButton
            // 
            this.changeBarcodeButton.Location = new System.Drawing.Point(3, 225);
            this.changeBarcodeButton.Name = "changeBarcodeButton";
            this.changeBarcodeButton.Size = new System.Drawing.Size(231, 20);
            this.changeBarcodeButton.TabIndex = 10;
            this.changeBarcodeButton.Text = "BW";
            this.changeBarcodeButton.Click += new System.EventHandler(this.changeBarcodeButton_Click);
            // 
            // productNoLabel
            // 
            this.productNoLabel.Location = new System.Drawing.Point(3, 105);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(114, 20);
            this.productNoLabel.Text = "product-no.";
            // 
            // productDescriptionLabel
            // 
            this.productDescriptionLabel.Location = new System.Drawing.Point(3, 130);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(114, 20);
            this.productDescriptionLabel.Text = "product description";
            // 
            // customerNoLabel
            // 
            this.customerNoLabel.Location = new System.Drawing.Point(3, 80);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(114, 20);
            this.customerNoLabel.Text = "customer-no.";
            // 
            // productDescriptionValueLabel
            // 
            this.productDescriptionValueLabel.Lines = 2;
            this.productDescriptionValueLabel.Location = new System.Drawing.Point(120, 130);
            this.productDescriptionValueLabel.Name = "productDescriptionValueLabel";
            this.productDescriptionValueLabel.Size = new System.Drawing.Size(114, 40);
            this.productDescriptionValueLabel.TabIndex = 32;
            this.productDescriptionValueLabel.TabStop = false;
            this.productDescriptionValueLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // customerNoTextBox
            // 
            this.customerNoTextBox.Location = new System.Drawing.Point(120, 77);
            this.customerNoTextBox.MaxLength = 10;
            this.customerNoTextBox.Name = "customerNoTextBox";
            this.customerNoTextBox.SelectTextOnFocus = true;
            this.customerNoTextBox.Size = new System.Drawing.Size(93, 21);
            this.customerNoTextBox.TabIndex = 2;
            this.customerNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            // 
            // productNoTextBox
            // 
            this.productNoTextBox.Location = new System.Drawing.Point(120, 102);
            this.productNoTextBox.MaxLength = 18;
            this.productNoTextBox.Name = "productNoTextBox";
            this.productNoTextBox.SelectTextOnFocus = true;
            this.productNoTextBox.Size = new System.Drawing.Size(114, 21);
            this.productNoTextBox.TabIndex = 4;
            this.productNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.productNoTextBox.TextChanged += new System.EventHandler(this.productNoTextBox_TextChanged);
            // 
            // originCodeTextBox
            // 
            this.originCodeTextBox.Location = new System.Drawing.Point(120, 152);
            this.originCodeTextBox.MaxLength = 2;
            this.originCodeTextBox.Name = "originCodeTextBox";
            this.originCodeTextBox.SelectTextOnFocus = true;
            this.originCodeTextBox.Size = new System.Drawing.Size(114, 21);
            this.originCodeTextBox.TabIndex = 5;
            this.originCodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            // 
            // originCodeLabel
            // 
            this.originCodeLabel.Location = new System.Drawing.Point(3, 155);
            this.originCodeLabel.Name = "originCodeLabel";
            this.originCodeLabel.Size = new System.Drawing.Size(114, 20);
            this.originCodeLabel.Text = "origin code";
            // 
            // messageButton
            // 
            this.messageButton.Location = new System.Drawing.Point(159, 200);
            this.messageButton.Name = "messageButton";
            this.messageButton.Size = new System.Drawing.Size(75, 20);
            this.messageButton.TabIndex = 9;
            this.messageButton.Text = "MSG";
            this.messageButton.Click += new System.EventHandler(this.messageButton_Click);
            // 
            // searchCustomerButton
            // 
            this.searchCustomerButton.Location = new System.Drawing.Point(214, 77);
            this.searchCustomerButton.Name = "searchCustomerButton";
            this.searchCustomerButton.Size = new System.Drawing.Size(20, 21);
            this.searchCustomerButton.TabIndex = 3;
            this.searchCustomerButton.Text = "?";
            this.searchCustomerButton.Click += new System.EventHandler(this.searchCustomerButton_Click);
            // 
            // workInfoButton
            // 
            this.workInfoButton.Location = new System.Drawing.Point(81, 200);
            this.workInfoButton.Name = "workInfoButton";
            this.workInfoButton.Size = new System.Drawing.Size(75, 20);
            this.workInfoButton.TabIndex = 8;
            this.workInfoButton.Text = "bd";
            this.workInfoButton.Click += new System.EventHandler(this.workInfoButton_Click);
            // 
            // MdmInputPalletDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.workInfoButton);
            this.Controls.Add(this.messageButton);
            this.Controls.Add(this.originCodeLabel);
            this.Controls.Add(this.originCodeTextBox);
            this.Controls.Add(this.productNoTextBox);
            this.Controls.Add(this.customerNoTextBox);
            this.Controls.Add(this.productDescriptionValueLabel);
            this.Controls.Add(this.customerNoLabel);
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.productNoLabel);
            this.Controls.Add(this.changeBarcodeButton);
            this.Controls.Add(this.maxQtyTextBox);
            this.Controls.Add(this.maxQtyLabel);
            this.Controls.Add(this.barcodeValueLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.palletNoTextBox);
            this.Controls.Add(this.palletNoLabel);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.searchCustomerButton);
            this.Name = "MdmInputPalletDataView";
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Delegates

		/// <summary>
		/// None of these handlers takes arguments, so a handler must read the entered values back
		/// through this view's properties.
		/// </summary>
		public delegate void CancelButtonClickedEventHandler();
		public delegate void ChangeBarcodeButtonClickedEventHandler();
		public delegate void MessageButtonClickedEventHandler();
		public delegate void OkButtonClickedEventHandler();
		public delegate void ProductNoChangedEventHandler();
		public delegate void SearchCustomerButtonClickedEventHandler();
		public delegate void WorkInfoButtonClickedEventHandler();

		#endregion
	}
}
