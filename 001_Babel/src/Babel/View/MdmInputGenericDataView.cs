/*
 * A Windows Forms input screen that shows a barcode value and collects values typed into four text
 * boxes, for a container number, product number, customer number and origin code. Every button
 * click and every change of the product-number text is passed on to a public delegate field that
 * the owning code assigns; each handler checks its delegate for null, so an unassigned one is
 * ignored. Outside code sets the label and button captions through write-only properties, and
 * reads or writes the entered values through properties that map straight onto the text boxes.
 * Visibility properties show or hide groups of related controls together.
 */
using System;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Derives from BabelView, which supplies the Control2Focus member that SetInputFocus assigns.
	/// </summary>
	public class MdmInputGenericDataView : BabelView
	{
		#region controls

		/// <summary>
		/// Not assigned in InitializeComponent, so Dispose disposes it only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Vallalor.Babel.CustomControls.BabelButton cancelButton;
		private Vallalor.Babel.CustomControls.BabelButton okButton;

		/// <summary>
		/// Tab order runs from container number (0) through product number (1), customer number
		/// (2), search button (3) and origin code (4), then to the buttons OK (5), cancel (6), work
		/// info (7), message (8) and change barcode (9).
		/// </summary>
		private Vallalor.Babel.CustomControls.BabelTextBox originCodeTextBox;
		private Vallalor.Babel.CustomControls.BabelTextBox containerNumbTextBox;
		private Vallalor.Babel.CustomControls.BabelTextBox productNoTextBox;

		private System.Windows.Forms.Label originCodeLabel;
		private System.Windows.Forms.Label containerNumbLabel;
        /// <summary>
        /// A read-only two-line display whose text comes only from the ProductDescription setter.
        /// </summary>
        private Vallalor.Babel.CustomControls.BabelLabel productDescrLabel;
		private System.Windows.Forms.Label productNoLabel;
		private System.Windows.Forms.Label productLabel;
		/// <summary>
		/// Shows the barcode value, with the designer text "1234" until the Barcode property
		/// overwrites it.
		/// </summary>
		private System.Windows.Forms.Label barcodeNoValueLabel;
		private System.Windows.Forms.Label barcodeNoLabel;
        private System.Windows.Forms.Label customerNumberLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox customerNumberTextBox;
        private Vallalor.Babel.CustomControls.BabelButton changeBarcodeButton;
        private Vallalor.Babel.CustomControls.BabelButton messageButton;
		private Vallalor.Babel.CustomControls.BabelButton searchCustomerButton;
        private Vallalor.Babel.CustomControls.BabelButton workInfoButton;

		#endregion

		#region additional delegates

		/// <summary>
		/// delegate of the okButtonClickedEvent
		/// </summary>
		public delegate void OkButtonClickedEventHandler();

		/// <summary>
		/// delegate of the cancelButtonClickedEvent
		/// </summary>
		public delegate void CancelButtonClickedEventHandler();

		/// <summary>
		/// delegate of the changeBarcodeButtonClickedEvent
		/// </summary>
		public delegate void ChangeBarcodeButtonClickedEventHandler();

		/// <summary>
		/// delegate of the productNumberChangedEvent
		/// </summary>
		public delegate void ProductNumberChangedEventHandler();

        /// <summary>
		/// delegate of the messageButtonClickedEvent
		/// </summary>
		public delegate void MessageButtonClickedEventHandler();

        /// <summary>
        /// delegate of the searchCustomerButtonClickedEvent
        /// </summary>
        public delegate void SearchCustomerButtonClickedEventHandler();

        /// <summary>
        /// delegate of the workInfoButtonClickedEvent
        /// </summary>
        public delegate void WorkInfoButtonClickedEventHandler();
		
		#endregion

		#region additional events

		/// <summary>
		/// triggers the delegate
		/// so the OkButton was clicked
		/// </summary>
		public OkButtonClickedEventHandler OkButtonClicked;

		/// <summary>
		/// triggers the delegate
		/// so the CancelButton was clicked
		/// </summary>
		public CancelButtonClickedEventHandler CancelButtonClicked;

		/// <summary>
		/// triggers the delegate
		/// so the ChangeBarcodeButton was clicked
		/// </summary>
		public ChangeBarcodeButtonClickedEventHandler ChangeBarcodeButtonClicked;

		/// <summary>
		/// triggers the delegate
		/// so the text in the productNoTextBox changed
		/// </summary>
		public ProductNumberChangedEventHandler ProductNumberChanged;

        /// <summary>
		/// triggers the delegate
		/// so the MessageButton was clicked
		/// </summary>
		public MessageButtonClickedEventHandler MessageButtonClicked;

        /// <summary>
        /// triggers the delegate
        /// so the SearchCustomerButton was clicked
        /// </summary>
        public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClicked;

        /// <summary>
        /// triggers the delegate
        /// so the WorkInfoButton was clicked
        /// </summary>
        public WorkInfoButtonClickedEventHandler WorkInfoButtonClicked;
		
		#endregion

		#region vc generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose call, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base control still frees its own resources.
			base.Dispose( disposing );
		}

		#endregion

		#region windows forms generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.originCodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.containerNumbTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.originCodeLabel = new System.Windows.Forms.Label();
            this.containerNumbLabel = new System.Windows.Forms.Label();
            this.productDescrLabel = new Vallalor.Babel.CustomControls.BabelLabel();
            this.productNoLabel = new System.Windows.Forms.Label();
            this.productLabel = new System.Windows.Forms.Label();
            this.barcodeNoValueLabel = new System.Windows.Forms.Label();
            this.barcodeNoLabel = new System.Windows.Forms.Label();
            this.customerNumberLabel = new System.Windows.Forms.Label();
            this.customerNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.changeBarcodeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.messageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.searchCustomerButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.workInfoButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 20);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // originCodeTextBox
            // 
            this.originCodeTextBox.Location = new System.Drawing.Point(120, 146);
            this.originCodeTextBox.MaxLength = 2;
            this.originCodeTextBox.Name = "originCodeTextBox";
            this.originCodeTextBox.SelectTextOnFocus = true;
            this.originCodeTextBox.Size = new System.Drawing.Size(111, 21);
            this.originCodeTextBox.TabIndex = 4;
            this.originCodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UpperTextBox;
            // 
            // containerNumbTextBox
            // 
            this.containerNumbTextBox.Location = new System.Drawing.Point(120, 28);
            this.containerNumbTextBox.MaxLength = 30;
            this.containerNumbTextBox.Name = "containerNumbTextBox";
            this.containerNumbTextBox.SelectTextOnFocus = true;
            this.containerNumbTextBox.Size = new System.Drawing.Size(114, 21);
            this.containerNumbTextBox.TabIndex = 0;
            this.containerNumbTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UpperTextBox;
            // 
            // productNoTextBox
            // 
            this.productNoTextBox.Location = new System.Drawing.Point(120, 54);
            this.productNoTextBox.MaxLength = 18;
            this.productNoTextBox.Name = "productNoTextBox";
            this.productNoTextBox.SelectTextOnFocus = true;
            this.productNoTextBox.Size = new System.Drawing.Size(114, 21);
            this.productNoTextBox.TabIndex = 1;
            this.productNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UpperTextBox;
            this.productNoTextBox.TextChanged += new System.EventHandler(this.productNoTextBox_TextChanged);
            // 
            // originCodeLabel
            // 
            this.originCodeLabel.Location = new System.Drawing.Point(3, 149);
            this.originCodeLabel.Name = "originCodeLabel";
            this.originCodeLabel.Size = new System.Drawing.Size(100, 20);
            this.originCodeLabel.Text = "origin code";
            // 
            // containerNumbLabel
            // 
            this.containerNumbLabel.Location = new System.Drawing.Point(3, 31);
            this.containerNumbLabel.Name = "containerNumbLabel";
            this.containerNumbLabel.Size = new System.Drawing.Size(114, 20);
            this.containerNumbLabel.Text = "owner-no.";
            // 
            // productDescrLabel
            // 
            this.productDescrLabel.Lines = 2;
            this.productDescrLabel.Location = new System.Drawing.Point(120, 83);
            this.productDescrLabel.Name = "productDescrLabel";
            this.productDescrLabel.Size = new System.Drawing.Size(114, 33);
            this.productDescrLabel.TabIndex = 11;
            this.productDescrLabel.TabStop = false;
            this.productDescrLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // productNoLabel
            // 
            this.productNoLabel.Location = new System.Drawing.Point(3, 57);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(114, 20);
            this.productNoLabel.Text = "product-no.";
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point(3, 83);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(100, 20);
            this.productLabel.Text = "product";
            // 
            // barcodeNoValueLabel
            // 
            this.barcodeNoValueLabel.Location = new System.Drawing.Point(120, 5);
            this.barcodeNoValueLabel.Name = "barcodeNoValueLabel";
            this.barcodeNoValueLabel.Size = new System.Drawing.Size(114, 20);
            this.barcodeNoValueLabel.Text = "1234";
            // 
            // barcodeNoLabel
            // 
            this.barcodeNoLabel.Location = new System.Drawing.Point(3, 5);
            this.barcodeNoLabel.Name = "barcodeNoLabel";
            this.barcodeNoLabel.Size = new System.Drawing.Size(100, 20);
            this.barcodeNoLabel.Text = "barcode-no.";
            // 
            // customerNumberLabel
            // 
            this.customerNumberLabel.Location = new System.Drawing.Point(3, 123);
            this.customerNumberLabel.Name = "customerNumberLabel";
            this.customerNumberLabel.Size = new System.Drawing.Size(100, 20);
            this.customerNumberLabel.Text = "customer no.";
            // 
            // customerNumberTextBox
            // 
            this.customerNumberTextBox.Location = new System.Drawing.Point(120, 120);
            this.customerNumberTextBox.MaxLength = 10;
            this.customerNumberTextBox.Name = "customerNumberTextBox";
            this.customerNumberTextBox.SelectTextOnFocus = true;
            this.customerNumberTextBox.Size = new System.Drawing.Size(93, 21);
            this.customerNumberTextBox.TabIndex = 2;
            this.customerNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UpperTextBox;
            // 
            // changeBarcodeButton
            // 
            this.changeBarcodeButton.Location = new System.Drawing.Point(3, 225);
            this.changeBarcodeButton.Name = "changeBarcodeButton";
            this.changeBarcodeButton.Size = new System.Drawing.Size(231, 20);
            this.changeBarcodeButton.TabIndex = 9;
            this.changeBarcodeButton.Text = "CB";
            this.changeBarcodeButton.Click += new System.EventHandler(this.changeBarcodeButton_Click);
            // 
            // messageButton
            // 
            this.messageButton.Location = new System.Drawing.Point(159, 200);
            this.messageButton.Name = "messageButton";
            this.messageButton.Size = new System.Drawing.Size(75, 20);
            this.messageButton.TabIndex = 8;
            this.messageButton.Text = "msg";
            this.messageButton.Click += new System.EventHandler(this.messageButton_Click);
            // 
            // searchCustomerButton
            // 
            this.searchCustomerButton.Location = new System.Drawing.Point(214, 120);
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
            this.workInfoButton.TabIndex = 7;
            this.workInfoButton.Text = "bd";
            this.workInfoButton.Click += new System.EventHandler(this.workInfoButton_Click);
            // 
            // MdmInputGenericDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.workInfoButton);
            this.Controls.Add(this.messageButton);
            this.Controls.Add(this.changeBarcodeButton);
            this.Controls.Add(this.customerNumberTextBox);
            this.Controls.Add(this.customerNumberLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.originCodeTextBox);
            this.Controls.Add(this.containerNumbTextBox);
            this.Controls.Add(this.productNoTextBox);
            this.Controls.Add(this.originCodeLabel);
            this.Controls.Add(this.containerNumbLabel);
            this.Controls.Add(this.productDescrLabel);
            this.Controls.Add(this.productNoLabel);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.barcodeNoValueLabel);
            this.Controls.Add(this.barcodeNoLabel);
            this.Controls.Add(this.searchCustomerButton);
            this.Name = "MdmInputGenericDataView";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public MdmInputGenericDataView()
		{
			// Must run before any property is used, because every setter dereferences the controls
			// it creates.
			InitializeComponent();
		}


		#region public properties

		/// <summary>
		/// Sets the text of the okButton
		/// </summary>
		public string OkButtonText
		{
			// Like the other caption properties below, this is write-only, so callers cannot read
			// the current caption back.
			set {this.okButton.Text=value; }
		}


		/// <summary>
		/// Sets the text of the cancelButton
		/// </summary>
		public string CancelButtonText
		{
			set {this.cancelButton.Text=value; }
		}


       

		/// <summary>
		/// Sets the text of the changeBarcodeButton
		/// </summary>
		public string ChangeBarcodeButtonText
		{
			set {this.changeBarcodeButton.Text=value; }
		}


		/// <summary>
		/// Sets the text of the barcodeNoLabel
		/// </summary>
		public string BarcodeNoLabelText
		{
			set {this.barcodeNoLabel.Text=value; }
		}

		/// <summary>
		/// Sets the text of the productLabel
		/// </summary>
		public string ProductLabelText
		{
			set {this.productLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the productNoLabel
		/// </summary>
		public string ProductNoLabelText
		{
			set {this.productNoLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the containerNumbLabel
		/// </summary>
		public string ContainerNumbLabelText
		{
			set {this.containerNumbLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the originCodeLabel
		/// </summary>
		public string OriginCodeLabelText
		{
			set {this.originCodeLabel.Text = value; }
		}

        /// <summary>
        /// Sets the text of the customerNumberLabel
        /// </summary>
        public string CustomerNumberLabelText
        {
            set { this.customerNumberLabel.Text = value; }
        }

        /// <summary>
        /// Sets the text of the messageButton
        /// </summary>
        public string MessageButtonText
        {
            set { this.messageButton.Text = value; }
        }

        /// <summary>
        /// Sets the text of the workInfoButton
        /// </summary>
        public string WorkInfoButtonText
        {
            set { this.workInfoButton.Text = value; }
        }


		/// <summary>
		/// Gets/Sets the text of the barcodeNoValueLabel
		/// </summary>
		public string Barcode
		{
			// Barcode round-trips through the label's Text, so reading it returns whatever was
			// last displayed.
			set {this.barcodeNoValueLabel.Text = value; }
            get { return this.barcodeNoValueLabel.Text; }
		}

        /// <summary>
        /// Sets the text of the productDescrLabel
        /// </summary>
        public string ProductDescription
        {
            set
            {
                // value must not be null, because Equals is called on it; only the exact empty
                // string is replaced.
                if (value.Equals(String.Empty))
                {
                    // For example, ProductDescription = "" displays "--", while " " is shown
                    // unchanged as a blank.
                    this.productDescrLabel.Text = "--";
                }
                else
                {
                    this.productDescrLabel.Text = value;
                }
            }
        }


		/// <summary>
		/// Gets/Sets the text of the productNoTextbox
		/// </summary>
		public string MaterialNumber
		{
			// Assigning a different value raises TextChanged, so setting this from code also fires
			// ProductNumberChanged.
			set {this.productNoTextBox.Text = value; }
			get {return this.productNoTextBox.Text; }
		}

		/// <summary>
		/// Gets/Sets the text of the containerNumbTextbox
		/// </summary>
		public string ContainerNumb
		{
			set {this.containerNumbTextBox.Text = value; }
			get {return this.containerNumbTextBox.Text; }
		}

		/// <summary>
		/// Gets/Sets the text of the originCodeTextbox
		/// </summary>
		public string OriginCode
		{
			set {this.originCodeTextBox.Text = value; }
			get {return this.originCodeTextBox.Text; }
		}

        /// <summary>
        /// Gets/Sets the text of the customerNumberTextbox
        /// </summary>
        public string CustomerNumber
        {
            // Upper-casing on both set and get means "ab12" is stored and returned as "AB12"; a
            // null value would throw here.
            set { this.customerNumberTextBox.Text = value.ToUpper(); }
            get { return this.customerNumberTextBox.Text.ToUpper(); }
        }

        /// <summary>
        /// Property to control the visibility of the OriginCode components
        /// </summary>
        public bool OriginCodeVisible
        {
            set
            {
                // The chained assignment gives the label and the text box the same visibility.
                this.originCodeTextBox.Visible = this.originCodeLabel.Visible = value;
            }
        }

        /// <summary>
        /// Property to control the visibility of the product components
        /// </summary>
        public bool ProductVisible
        {
            set
            {
                // All four product controls share one visibility value, so the product section is
                // shown or hidden as a whole.
                this.productLabel.Visible = this.productNoLabel.Visible = this.productNoTextBox.Visible = this.productDescrLabel.Visible = value;
            }
        }

        /// <summary>
        /// Property to control the visibility of the customer components
        /// </summary>
        public bool CustomerVisible
        {
            set
            {
                // The search button is hidden along with the customer label and text box.
                this.customerNumberLabel.Visible = this.customerNumberTextBox.Visible = this.searchCustomerButton.Visible = value;
            }
        }

		/// <summary>
		/// Gets if the focus is in the customer textbox or not
		/// </summary>
		public bool CustomerNumberFocused
		{
			// True only while the text box itself holds focus, not when the search button beside
			// it has it.
			get{ return this.customerNumberTextBox.Focused; }
		}

		#endregion


		#region public functions

		internal void SetInputFocus()
		{
			// Only records the target control; the base view decides when the focus is actually
			// moved.
			this.Control2Focus=this.productNoTextBox;
		}

		#endregion


		#region eventHandler

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// The delegates are public fields that may be left unassigned, and invoking a null
			// delegate would throw, so every handler checks first.
			if(CancelButtonClicked!=null)
			{
				CancelButtonClicked();
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(OkButtonClicked!=null)
			{
				OkButtonClicked();
			}
		}

		/// <summary>
		/// Fires on every text change, including each keystroke and each programmatic set through
		/// MaterialNumber.
		/// </summary>
		private void productNoTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(ProductNumberChanged!=null)
			{
				ProductNumberChanged();
			}
		}

		/// <summary>
		/// The change-barcode request is only forwarded; this view never changes the barcode text
		/// itself.
		/// </summary>
		private void changeBarcodeButton_Click(object sender, System.EventArgs e)
		{
			if(ChangeBarcodeButtonClicked!=null)
			{
				ChangeBarcodeButtonClicked();
			}
		}

		private void messageButton_Click(object sender, System.EventArgs e)
		{
			if(MessageButtonClicked!=null)
			{
				MessageButtonClicked();
			}
		}

		/// <summary>
		/// The caller handles the search; the result has to come back through the CustomerNumber
		/// setter.
		/// </summary>
		private void searchCustomerButton_Click(object sender, System.EventArgs e)
		{
			if(SearchCustomerButtonClicked!=null)
			{
				SearchCustomerButtonClicked();
			}
		}

        /// <summary>
        /// Forwards the click of the button captioned "bd" by default, with no arguments.
        /// </summary>
        private void workInfoButton_Click(object sender, System.EventArgs e)
        {
            if (WorkInfoButtonClicked != null)
            {
                WorkInfoButtonClicked();
            }
        }


		#endregion
	}
}
