/*
 * A screen for viewing and editing a bundle's master data that passes every user action out to a
 * controlling class. The caller sets captions and values through the properties, fills the two
 * drop-down lists with the Clear and Add methods before selecting from them, and switches whole
 * rows visible or editable. Clicks and product number edits go back only through the public
 * delegate fields, each invoked from its control's handler when something is assigned to it.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Master data of a bundle.
    /// </summary>
    public class MdmInputBundleDataView : BabelView
    {
        /// <summary>
        /// Each action is a public delegate field rather than an event, so a subscriber assigning
        /// with = replaces any earlier handler and outside code can invoke it directly; the
        /// handlers below call it only when it is non-null.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void MessageButtonClickedEventHandler();
        public MessageButtonClickedEventHandler MessageButtonClickedEvent;

        public delegate void ChangeBarcodeButtonClickedEventHandler();
        public ChangeBarcodeButtonClickedEventHandler ChangeBarcodeButtonClickedEvent;

        public delegate void BundlingButtonClickedEventHandler();
        public BundlingButtonClickedEventHandler BundlingButtonClickedEvent;

        public delegate void BreakBundleButtonClickedEventHandler();
        public BreakBundleButtonClickedEventHandler BreakBundleButtonClickedEvent;

        public delegate void WorkInfoButtonClickedEventHandler();
        public WorkInfoButtonClickedEventHandler WorkInfoButtonClickedEvent;

        /// <summary>
        /// Raised from the product number box's TextChanged handler, so it fires on each change of
        /// that text, keystroke by keystroke, not only when the field is left.
        /// </summary>
        public delegate void ProductNumberChangedEventHandler();
        public ProductNumberChangedEventHandler ProductNumberChangedEvent;

        public delegate void SearchCustomerButtonClickedEventHandler();
        public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClickedEvent;

        private System.ComponentModel.IContainer components;
        private Label barcodeLabel;
        private Label barcodeValueLabel;
        private Label bundleNoLabel;
        private BabelTextBox containerNumbTextBox;
        private Label statusLabel;
        private Label statusValueLabel;
        private Label productNoLabel;
        private BabelTextBox productNoTextBox;
        private Label productLabel;
        private Label productDescriptionLabel;
        private Label customerNoLabel;
        private BabelTextBox customerNoTextBox;
        private BabelButton searchCustomerButton;
        private Label ownerLabel;
        private ComboBox textOnCylComboBox;
        private Label stampedForLabel;
        private ComboBox stampedForComboBox;
        private Label testDateLabel;
        private BabelTextBox nextImpDateTextBox;
        private Label dateFormatLabel;
        private Label originCodeLabel;
        private BabelTextBox originCodeTextBox;
        private Label maxQtyBottlesLabel;
        private BabelButton okButton;
        private BabelButton bundlingButton;
        private BabelButton breakBundleButton;
        private BabelButton changeBarcodeButton;
        private BabelButton messageButton;
        private BabelButton workInfoButton;

        public MdmInputBundleDataView()
        {
            InitializeComponent();

            // Both drop-downs share the same key handlers, attached here after InitializeComponent
            // has created the controls; attaching before it would dereference null fields.
            foreach (ComboBox comboBox in new ComboBox[] { textOnCylComboBox, stampedForComboBox })
            {
                comboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
                comboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
            }
        }

        #region label and button texts

        /// <summary>
        /// Write-only setters used to localise captions; the texts set in InitializeComponent are
        /// only defaults until these are assigned.
        /// </summary>
        public string BarcodeLabelText { set { barcodeLabel.Text = value; } }
        public string BundleNoLabelText { set { bundleNoLabel.Text = value; } }
        public string StatusLabelText { set { statusLabel.Text = value; } }
        public string ProductNoLabelText { set { productNoLabel.Text = value; } }
        public string ProductLabelText { set { productLabel.Text = value; } }
        public string CustomerNoLabelText { set { customerNoLabel.Text = value; } }
        public string OwnerLabelText { set { ownerLabel.Text = value; } }
        public string StampedForLabelText { set { stampedForLabel.Text = value; } }
        public string TestDateLabelText { set { testDateLabel.Text = value; } }
        public string DateFormatLabelText { set { dateFormatLabel.Text = value; } }
        public string OriginCodeLabeltext { set { originCodeLabel.Text = value; } }
        public string MaxQtyBottlesLabelText { set { maxQtyBottlesLabel.Text = value; } }
        public string OkButtonText { set { okButton.Text = value; } }
        public string BundelingButtonText { set { bundlingButton.Text = value; } }
        public string BreakBundleButtonText { set { breakBundleButton.Text = value; } }
        public string ChangeBarcodeButtonText { set { changeBarcodeButton.Text = value; } }
        public string MessageButtonText { set { messageButton.Text = value; } }
        public string WorkInfoButtonText { set { workInfoButton.Text = value; } }

        #endregion

        #region values

        /// <summary>
        /// Shown in a label, not a text box, so the barcode cannot be edited on this screen and
        /// changes only when the caller sets it.
        /// </summary>
        public string Barcode
        {
            get { return barcodeValueLabel.Text; }
            set { barcodeValueLabel.Text = value; }
        }

        /// <summary>
        /// Returned exactly as typed, with no trimming or validation here.
        /// </summary>
        public string ContainerNumb
        {
            get { return containerNumbTextBox.Text; }
            set { containerNumbTextBox.Text = value; }
        }

        public string StatusValueLabelText
        {
            set { statusValueLabel.Text = value; }
        }

        public string MaterialNumber
        {
            get { return productNoTextBox.Text; }
            set { productNoTextBox.Text = value; }
        }

        public string ProductDescription
        {
            set { productDescriptionLabel.Text = value; }
        }

        /// <summary>
        /// Upper-cased both ways, so "ab12" typed by the user reads back as "AB12" while the box
        /// still shows lower case; the setter throws on null because ToUpper is called on the
        /// value.
        /// </summary>
        public string CustomerNumber
        {
            get { return customerNoTextBox.Text.ToUpper(); }
            set { customerNoTextBox.Text = value.ToUpper(); }
        }

        public bool CustomerNumberFocused
        {
            get { return customerNoTextBox.Focused; }
        }

        /// <summary>
        /// The owner's name written on the container.
        /// </summary>
        public string TextOnCyl
        {
            get
            {
                // When nothing is selected, including after ClearTextOnCyl, this yields an empty
                // string rather than null.
                if (textOnCylComboBox.SelectedItem != null)
                    return textOnCylComboBox.SelectedItem.ToString();
                return string.Empty;
            }
            set
            {
                // Only values already added through AddTextOnCyl can be selected; any other value
                // leaves the current selection unchanged, so the list must be filled before this
                // is set.
                if (textOnCylComboBox.Items.Contains(value))
                    textOnCylComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// The company code of the company the container is stamped for.
        /// The items read "code name".
        /// </summary>
        public string StampedFor
        {
            get
            {
                // Returns the text before the first space: an item "0042 North depot" gives
                // "0042", and an item without a space comes back whole.
                if (stampedForComboBox.SelectedItem != null)
                    return stampedForComboBox.SelectedItem.ToString().Split(' ')[0];
                return string.Empty;
            }
            set
            {
                // Matching is on the whole item string, so setting just "0042" selects nothing
                // when the item reads "0042 North depot", and the current selection stays.
                if (stampedForComboBox.Items.Contains(value))
                    stampedForComboBox.SelectedItem = value;
            }
        }

        public string NextImpDate
        {
            get { return nextImpDateTextBox.Text; }
            set { nextImpDateTextBox.Text = value; }
        }

        public string OriginCode
        {
            get { return originCodeTextBox.Text; }
            set { originCodeTextBox.Text = value; }
        }

        #endregion

        #region visibility

        /// <summary>
        /// One switch covers both the product number row and the product description row; hiding
        /// them does not clear MaterialNumber.
        /// </summary>
        public bool ProductVisible
        {
            set { productNoLabel.Visible = productNoTextBox.Visible = productLabel.Visible = productDescriptionLabel.Visible = value; }
        }

        public bool CustomerVisible
        {
            // The search button is hidden together with the customer number box, so no search can
            // be started while the row is hidden.
            set { customerNoLabel.Visible = customerNoTextBox.Visible = searchCustomerButton.Visible = value; }
        }

        public bool OriginCodeVisible
        {
            set { originCodeLabel.Visible = originCodeTextBox.Visible = value; }
        }

        public bool MaxQtyVisible
        {
            set { maxQtyBottlesLabel.Visible = value; }
        }

        /// <summary>
        /// Whether the bundle's data may be changed.
        /// </summary>
        public bool Changeable
        {
            // Locks or unlocks every input, including the search button and both drop-downs; the
            // action buttons at the bottom stay enabled, so OK, bundling and the other actions
            // still work while the data is locked.
            set
            {
                containerNumbTextBox.Enabled = productNoTextBox.Enabled = customerNoTextBox.Enabled = searchCustomerButton.Enabled
                    = textOnCylComboBox.Enabled = stampedForComboBox.Enabled = nextImpDateTextBox.Enabled = originCodeTextBox.Enabled = value;
            }
        }

        #endregion

        public void ClearTextOnCyl()
        {
            // Clearing the items also drops the current selection, so TextOnCyl returns an empty
            // string until an item is selected again.
            textOnCylComboBox.Items.Clear();
        }

        public void AddTextOnCyl(string item)
        {
            // Duplicates are ignored, so refilling the list without ClearTextOnCyl does not repeat
            // entries.
            if (!textOnCylComboBox.Items.Contains(item))
                textOnCylComboBox.Items.Add(item);
        }

        public void ClearStampedFor()
        {
            stampedForComboBox.Items.Clear();
        }

        public void AddToStampedFor(string item)
        {
            // Items should read "code name", because the StampedFor getter keeps only the part
            // before the first space; duplicates are skipped.
            if (!stampedForComboBox.Items.Contains(item))
                stampedForComboBox.Items.Add(item);
        }

        public void SetInputFocus()
        {
            // Hands the container number box to the base view's Control2Focus instead of focusing
            // it directly.
            Control2Focus = containerNumbTextBox;
        }

        #region events

        private void productNoTextBox_TextChanged(object sender, EventArgs e)
        {
            if (ProductNumberChangedEvent != null)
                ProductNumberChangedEvent();
        }

        private void searchCustomerButton_Click(object sender, EventArgs e)
        {
            if (SearchCustomerButtonClickedEvent != null)
                SearchCustomerButtonClickedEvent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClickedEvent != null)
                OkButtonClickedEvent();
        }

        private void bundlingButton_Click(object sender, EventArgs e)
        {
            if (BundlingButtonClickedEvent != null)
                BundlingButtonClickedEvent();
        }

        private void breakBundleButton_Click(object sender, EventArgs e)
        {
            if (BreakBundleButtonClickedEvent != null)
                BreakBundleButtonClickedEvent();
        }

        private void changeBarcodeButton_Click(object sender, EventArgs e)
        {
            if (ChangeBarcodeButtonClickedEvent != null)
                ChangeBarcodeButtonClickedEvent();
        }

        private void messageButton_Click(object sender, EventArgs e)
        {
            if (MessageButtonClickedEvent != null)
                MessageButtonClickedEvent();
        }

        private void workInfoButton_Click(object sender, EventArgs e)
        {
            if (WorkInfoButtonClickedEvent != null)
                WorkInfoButtonClickedEvent();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when called with disposing true and the container
        /// exists; the base call always runs, so the view's child controls are released as well.
        /// </summary>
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
        /// Builds a two-column grid with captions at x=3 and values at x=96, and the action buttons
        /// in two rows at the bottom. Tab order runs from the container number box (0) through the
        /// inputs to the work info button (13). AutoScroll lets the view scroll when it is shorter
        /// than the 264-pixel-high layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeValueLabel = new System.Windows.Forms.Label();
            this.bundleNoLabel = new System.Windows.Forms.Label();
            this.containerNumbTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusValueLabel = new System.Windows.Forms.Label();
            this.productNoLabel = new System.Windows.Forms.Label();
            this.productNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productLabel = new System.Windows.Forms.Label();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.customerNoLabel = new System.Windows.Forms.Label();
            this.customerNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.searchCustomerButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.ownerLabel = new System.Windows.Forms.Label();
            this.textOnCylComboBox = new System.Windows.Forms.ComboBox();
            this.stampedForLabel = new System.Windows.Forms.Label();
            this.stampedForComboBox = new System.Windows.Forms.ComboBox();
            this.testDateLabel = new System.Windows.Forms.Label();
            this.nextImpDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.dateFormatLabel = new System.Windows.Forms.Label();
            this.originCodeLabel = new System.Windows.Forms.Label();
            this.originCodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.maxQtyBottlesLabel = new System.Windows.Forms.Label();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.bundlingButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.breakBundleButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.changeBarcodeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.messageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.workInfoButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.barcodeLabel.Location = new System.Drawing.Point(3, 2);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(90, 20);
            this.barcodeLabel.Text = "barcode";
            this.barcodeValueLabel.Location = new System.Drawing.Point(96, 2);
            this.barcodeValueLabel.Name = "barcodeValueLabel";
            this.barcodeValueLabel.Size = new System.Drawing.Size(138, 20);
            this.bundleNoLabel.Location = new System.Drawing.Point(3, 27);
            this.bundleNoLabel.Name = "bundleNoLabel";
            this.bundleNoLabel.Size = new System.Drawing.Size(90, 20);
            this.bundleNoLabel.Text = "bundle no.";
            this.containerNumbTextBox.Location = new System.Drawing.Point(96, 24);
            this.containerNumbTextBox.Name = "containerNumbTextBox";
            this.containerNumbTextBox.SelectTextOnFocus = true;
            this.containerNumbTextBox.Size = new System.Drawing.Size(138, 21);
            this.containerNumbTextBox.TabIndex = 0;
            this.containerNumbTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.statusLabel.Location = new System.Drawing.Point(3, 46);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(90, 20);
            this.statusLabel.Text = "state";
            this.statusValueLabel.Location = new System.Drawing.Point(96, 46);
            this.statusValueLabel.Name = "statusValueLabel";
            this.statusValueLabel.Size = new System.Drawing.Size(138, 20);
            this.productNoLabel.Location = new System.Drawing.Point(3, 71);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(90, 20);
            this.productNoLabel.Text = "product no.";
            this.productNoTextBox.Location = new System.Drawing.Point(96, 68);
            this.productNoTextBox.Name = "productNoTextBox";
            this.productNoTextBox.SelectTextOnFocus = true;
            this.productNoTextBox.Size = new System.Drawing.Size(138, 21);
            this.productNoTextBox.TabIndex = 1;
            this.productNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.productNoTextBox.TextChanged += new System.EventHandler(this.productNoTextBox_TextChanged);
            this.productLabel.Location = new System.Drawing.Point(3, 90);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(90, 20);
            this.productLabel.Text = "product";
            this.productDescriptionLabel.Location = new System.Drawing.Point(96, 90);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(138, 20);
            this.customerNoLabel.Location = new System.Drawing.Point(3, 115);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(90, 20);
            this.customerNoLabel.Text = "customer no.";
            this.customerNoTextBox.Location = new System.Drawing.Point(96, 112);
            this.customerNoTextBox.Name = "customerNoTextBox";
            this.customerNoTextBox.SelectTextOnFocus = true;
            this.customerNoTextBox.Size = new System.Drawing.Size(116, 21);
            this.customerNoTextBox.TabIndex = 2;
            this.customerNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.searchCustomerButton.Location = new System.Drawing.Point(214, 112);
            this.searchCustomerButton.Name = "searchCustomerButton";
            this.searchCustomerButton.Size = new System.Drawing.Size(20, 21);
            this.searchCustomerButton.TabIndex = 3;
            this.searchCustomerButton.Text = "?";
            this.searchCustomerButton.Click += new System.EventHandler(this.searchCustomerButton_Click);
            this.ownerLabel.Location = new System.Drawing.Point(3, 137);
            this.ownerLabel.Name = "ownerLabel";
            this.ownerLabel.Size = new System.Drawing.Size(90, 20);
            this.ownerLabel.Text = "owner";
            this.textOnCylComboBox.Location = new System.Drawing.Point(96, 134);
            this.textOnCylComboBox.Name = "textOnCylComboBox";
            this.textOnCylComboBox.Size = new System.Drawing.Size(138, 22);
            this.textOnCylComboBox.TabIndex = 4;
            this.stampedForLabel.Location = new System.Drawing.Point(3, 159);
            this.stampedForLabel.Name = "stampedForLabel";
            this.stampedForLabel.Size = new System.Drawing.Size(90, 20);
            this.stampedForLabel.Text = "stamped for";
            this.stampedForComboBox.Location = new System.Drawing.Point(96, 156);
            this.stampedForComboBox.Name = "stampedForComboBox";
            this.stampedForComboBox.Size = new System.Drawing.Size(138, 22);
            this.stampedForComboBox.TabIndex = 5;
            this.testDateLabel.Location = new System.Drawing.Point(3, 181);
            this.testDateLabel.Name = "testDateLabel";
            this.testDateLabel.Size = new System.Drawing.Size(90, 20);
            this.testDateLabel.Text = "test date";
            this.nextImpDateTextBox.Location = new System.Drawing.Point(96, 178);
            this.nextImpDateTextBox.Name = "nextImpDateTextBox";
            this.nextImpDateTextBox.SelectTextOnFocus = true;
            this.nextImpDateTextBox.Size = new System.Drawing.Size(70, 21);
            this.nextImpDateTextBox.TabIndex = 6;
            this.nextImpDateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.dateFormatLabel.Location = new System.Drawing.Point(170, 181);
            this.dateFormatLabel.Name = "dateFormatLabel";
            this.dateFormatLabel.Size = new System.Drawing.Size(64, 20);
            this.dateFormatLabel.Text = "dd.mm.yyyy";
            this.originCodeLabel.Location = new System.Drawing.Point(3, 203);
            this.originCodeLabel.Name = "originCodeLabel";
            this.originCodeLabel.Size = new System.Drawing.Size(90, 20);
            this.originCodeLabel.Text = "origin code";
            this.originCodeTextBox.Location = new System.Drawing.Point(96, 200);
            this.originCodeTextBox.Name = "originCodeTextBox";
            this.originCodeTextBox.SelectTextOnFocus = true;
            this.originCodeTextBox.Size = new System.Drawing.Size(40, 21);
            this.originCodeTextBox.TabIndex = 7;
            this.originCodeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.maxQtyBottlesLabel.Location = new System.Drawing.Point(140, 203);
            this.maxQtyBottlesLabel.Name = "maxQtyBottlesLabel";
            this.maxQtyBottlesLabel.Size = new System.Drawing.Size(94, 20);
            this.maxQtyBottlesLabel.Text = "max. qty.";
            this.okButton.Location = new System.Drawing.Point(3, 222);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(56, 20);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.bundlingButton.Location = new System.Drawing.Point(62, 222);
            this.bundlingButton.Name = "bundlingButton";
            this.bundlingButton.Size = new System.Drawing.Size(56, 20);
            this.bundlingButton.TabIndex = 9;
            this.bundlingButton.Text = "bundle";
            this.bundlingButton.Click += new System.EventHandler(this.bundlingButton_Click);
            this.breakBundleButton.Location = new System.Drawing.Point(121, 222);
            this.breakBundleButton.Name = "breakBundleButton";
            this.breakBundleButton.Size = new System.Drawing.Size(56, 20);
            this.breakBundleButton.TabIndex = 10;
            this.breakBundleButton.Text = "break";
            this.breakBundleButton.Click += new System.EventHandler(this.breakBundleButton_Click);
            this.changeBarcodeButton.Location = new System.Drawing.Point(180, 222);
            this.changeBarcodeButton.Name = "changeBarcodeButton";
            this.changeBarcodeButton.Size = new System.Drawing.Size(54, 20);
            this.changeBarcodeButton.TabIndex = 11;
            this.changeBarcodeButton.Text = "BC";
            this.changeBarcodeButton.Click += new System.EventHandler(this.changeBarcodeButton_Click);
            this.messageButton.Location = new System.Drawing.Point(3, 244);
            this.messageButton.Name = "messageButton";
            this.messageButton.Size = new System.Drawing.Size(114, 20);
            this.messageButton.TabIndex = 12;
            this.messageButton.Text = "MSG";
            this.messageButton.Click += new System.EventHandler(this.messageButton_Click);
            this.workInfoButton.Location = new System.Drawing.Point(120, 244);
            this.workInfoButton.Name = "workInfoButton";
            this.workInfoButton.Size = new System.Drawing.Size(114, 20);
            this.workInfoButton.TabIndex = 13;
            this.workInfoButton.Text = "info";
            this.workInfoButton.Click += new System.EventHandler(this.workInfoButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.workInfoButton);
            this.Controls.Add(this.messageButton);
            this.Controls.Add(this.changeBarcodeButton);
            this.Controls.Add(this.breakBundleButton);
            this.Controls.Add(this.bundlingButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.maxQtyBottlesLabel);
            this.Controls.Add(this.originCodeTextBox);
            this.Controls.Add(this.originCodeLabel);
            this.Controls.Add(this.dateFormatLabel);
            this.Controls.Add(this.nextImpDateTextBox);
            this.Controls.Add(this.testDateLabel);
            this.Controls.Add(this.stampedForComboBox);
            this.Controls.Add(this.stampedForLabel);
            this.Controls.Add(this.textOnCylComboBox);
            this.Controls.Add(this.ownerLabel);
            this.Controls.Add(this.searchCustomerButton);
            this.Controls.Add(this.customerNoTextBox);
            this.Controls.Add(this.customerNoLabel);
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.productNoTextBox);
            this.Controls.Add(this.productNoLabel);
            this.Controls.Add(this.statusValueLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.containerNumbTextBox);
            this.Controls.Add(this.bundleNoLabel);
            this.Controls.Add(this.barcodeValueLabel);
            this.Controls.Add(this.barcodeLabel);
            this.Name = "MdmInputBundleDataView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
