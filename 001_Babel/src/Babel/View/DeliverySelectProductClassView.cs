/*
 * Presents a form for choosing the container class of a delivered item (bottle, bundle, pallet,
 * ice box or generic container), marking it as customer property, and entering a product and batch
 * number. Each user action is passed on to whoever assigned the matching public delegate field.
 * Write-only string properties set captions and display values, while ProductNumber, BatchNumber
 * and CustomerPropertyIsChecked read the input back. Radio-button handlers raise a delegate only
 * for the button that became checked, and the Click…Button methods select a class from code.
 * InitButtons resets the selection, and SetInputFocus picks the control to focus from the current
 * visibility and selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.Services;
using System.Web.Services.Protocols;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View {
    /// <summary>
    /// View for selecting the product class of a delivered item.
    /// </summary>
    public class DeliverySelectProductClassView : BabelView {
        /// <summary>
        /// Every notification is parameterless, so listeners read the current values back through
        /// the properties; only the search delegate returns a value, and that value becomes the
        /// product number.
        /// </summary>
        public delegate void BottleButtonActivatedEvent();
        public delegate void BundleButtonActivatedEvent();
        public delegate void PalletButtonActivatedEvent();
        public delegate void IceBoxButtonActivatedEvent();
        public delegate void GenericButtonActivatedEvent();
        public delegate void PropertyOfCustomerButtonClickedEvent();
        public delegate void OkButtonClickedEvent();
        public delegate void CancelButtonClickedEvent();
        public delegate string SearchButtonClickedEvent();
        public delegate void ProductNumberChangedEvent();


        /// <summary>
        /// These are plain public delegate fields rather than events, so assigning one replaces any
        /// earlier handler and null means nobody listens; every raise site checks for null before
        /// invoking.
        /// </summary>
        public DeliverySelectProductClassView.BottleButtonActivatedEvent BottleButtonActivated;
        public DeliverySelectProductClassView.BundleButtonActivatedEvent BundleButtonActivated;
        public DeliverySelectProductClassView.PalletButtonActivatedEvent PalletButtonActivated;
        public DeliverySelectProductClassView.IceBoxButtonActivatedEvent IceBoxButtonActivated;
        public DeliverySelectProductClassView.GenericButtonActivatedEvent GenericButtonActivated;
        public DeliverySelectProductClassView.PropertyOfCustomerButtonClickedEvent PropertyOfCustomerButtonClicked;
        public DeliverySelectProductClassView.OkButtonClickedEvent OkButtonClicked;
        public DeliverySelectProductClassView.CancelButtonClickedEvent CancelButtonClicked;
        public DeliverySelectProductClassView.SearchButtonClickedEvent SearchButtonClicked;
        public DeliverySelectProductClassView.ProductNumberChangedEvent ProductNumberChanged;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private System.Windows.Forms.Label barcodeValueLabel;
        private System.Windows.Forms.Label barcodeLabel;
        private System.Windows.Forms.CheckBox customerPropertyCheckBox;
        private System.Windows.Forms.RadioButton iceBoxRadioButton;
        private System.Windows.Forms.RadioButton palletRadioButton;
        private System.Windows.Forms.RadioButton bundleRadioButton;
        private System.Windows.Forms.RadioButton bottleRadioButton;
        private System.Windows.Forms.RadioButton genericRadioButton;
        private System.Windows.Forms.Label productNoLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox productNoTextBox;
        private System.Windows.Forms.Label productDescriptionLabel;
        private System.Windows.Forms.Label batchNumberLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox batchNumberTextBox;
        private BabelButton buttonSearch;

        /// <summary>
        /// InitializeComponent must run first, because every property and method below dereferences
        /// the controls it creates.
        /// </summary>
        public DeliverySelectProductClassView() {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        public string BarcodeLabelText {
            set {barcodeLabel.Text = value;}
        }

        /// <summary>
        /// Only the display label is written and the view keeps no barcode of its own, which is why
        /// there is no getter.
        /// </summary>
        public string Barcode {
            set {barcodeValueLabel.Text = value;}
        }

        public string BottleLabelText {
            set {bottleRadioButton.Text = value;}
        }

        public string BundleLabelText {
            set {bundleRadioButton.Text = value;}
        }

        public string PalletLabelText {
            set {palletRadioButton.Text = value;}
        }

        public string IceBoxLabelText {
            set {iceBoxRadioButton.Text = value;}
        }

        public string GenericContainerLabelText {
            set {genericRadioButton.Text = value;}
        }

        public string CustomerPropertyLabelText {
            set {customerPropertyCheckBox.Text = value;}
        }

        public string ProductNoLabelText {
            set {productNoLabel.Text = value;}
        }

        /// <summary>
        /// An empty string shows "--", the same placeholder the designer sets initially; value must
        /// not be null, since Equals is called on it.
        /// </summary>
        public string Description {
            set {
                if (value.Equals(string.Empty)) {
                    productDescriptionLabel.Text = "--";
                }
                else {
                    productDescriptionLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes the text box directly; the designer limits typed input to 18 characters
        /// of type NUM.
        /// </summary>
        public string ProductNumber {
            get {return productNoTextBox.Text;}
            set {productNoTextBox.Text = value;}
        }

        public string OkButtonText {
            set {okButton.Text = value;}
        }

        public string CancelButtonText {
            set {cancelButton.Text = value;}
        }

        public string BatchNumberLabelText {
            set {batchNumberLabel.Text = value;}
        }

        public string BatchNumber {
            get {return batchNumberTextBox.Text;}
            set {batchNumberTextBox.Text = value;}
        }

        public bool CustomerPropertyIsChecked {
            set {customerPropertyCheckBox.Checked = value;}
            get {return customerPropertyCheckBox.Checked;}
        }

        public bool OkEnabled {
            set {okButton.Enabled = value;}
            get {return okButton.Enabled;}
        }

        /// <summary>
        /// The setter shows or hides the label and the text box together, and the getter reports
        /// the label alone, relying on the two staying in step.
        /// </summary>
        public bool BatchVisible {
            set {batchNumberLabel.Visible = value; batchNumberTextBox.Visible = value;}
            get {return batchNumberLabel.Visible ;}
        }

        public string SearchButtonText {
            set {buttonSearch.Text = value;}
        }

        /// <summary>
        /// Hiding these two radio buttons does not change which one is checked.
        /// </summary>
        public bool PalletGenericVisible {
            set {palletRadioButton.Visible = value; genericRadioButton.Visible = value;}
        }


        /// <summary>
        /// Hiding the product number block also disables the text box, and the getter reports
        /// Enabled; SetInputFocus uses that to decide whether the text box can take focus.
        /// </summary>
        public bool ProductNumberVisible {
            set {productDescriptionLabel.Visible = value; 
                 productNoLabel.Visible = value; 
                 productNoTextBox.Visible = value;
                 productNoTextBox.Enabled = value;
                 buttonSearch.Visible = value;
            }
            get {return productNoTextBox.Enabled;}
        }
        
        #region ClickButtons
        /// <summary>
        /// Invokes a click on the bottle button
        /// </summary>
        public void ClickBottleButton() {
            // If the button was not yet checked, this assignment raises CheckedChanged, whose
            // handler already invokes BottleButtonActivated, and the explicit call below then runs
            // it a second time; if it was already checked, CheckedChanged does not fire and only
            // the explicit call notifies.
            this.bottleRadioButton.Checked = true;
            if (this.BottleButtonActivated != null) {
                this.BottleButtonActivated();
            }
        }

        /// <summary>
        /// Invokes a click on the bundle button
        /// </summary>
        public void ClickBundleButton() {
            // Same pattern as ClickBottleButton: the delegate runs twice when the selection
            // changes and once when bundle was already selected.
            this.bundleRadioButton.Checked = true;
            if (this.BundleButtonActivated != null) {
                this.BundleButtonActivated();
            }
        }

        /// <summary>
        /// Invokes a click on the pallet button
        /// </summary>
        public void ClickPalletButton() {
            // Same pattern as ClickBottleButton, applied to the pallet button.
            this.palletRadioButton.Checked = true;
            if (this.PalletButtonActivated != null) {
                this.PalletButtonActivated();
            }
        }

        /// <summary>
        /// Invokes a click on the icebox button
        /// </summary>
        public void ClickIceBoxButton() {
            // Same pattern as ClickBottleButton, applied to the ice box button.
            this.iceBoxRadioButton.Checked = true;
            if (this.IceBoxButtonActivated != null) {
                this.IceBoxButtonActivated();
            }
        }
        #endregion ClickButtons

        #region BtnEvents
        /// <summary>
        /// Selecting a radio button unchecks the previously selected one, and CheckedChanged fires
        /// on both, so testing Checked lets only the newly selected class raise its delegate; for
        /// example, moving from bottle to pallet runs this handler with Checked false (no call) and
        /// palletRadioButton_CheckedChanged with Checked true.
        /// </summary>
        private void bottleRadioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (this.bottleRadioButton.Checked && this.BottleButtonActivated != null) {
                this.BottleButtonActivated();
            }
        }

        private void bundleRadioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (this.bundleRadioButton.Checked && this.BundleButtonActivated != null) {
                this.BundleButtonActivated();
            }
        }

        private void palletRadioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (palletRadioButton.Checked && PalletButtonActivated != null) {
                PalletButtonActivated();
            }
        }

        private void iceBoxRadioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (this.iceBoxRadioButton.Checked && this.IceBoxButtonActivated != null) {
                this.IceBoxButtonActivated();
            }
        }

        private void genericRadioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (this.genericRadioButton.Checked && this.GenericButtonActivated != null) {
                this.GenericButtonActivated();
            }
        }

        /// <summary>
        /// Raised on every state change, both checking and unchecking, so the listener must read
        /// CustomerPropertyIsChecked to learn the new state; InitButtons clearing a checked box
        /// raises it too.
        /// </summary>
        private void customerPropertyCheckBox_CheckStateChanged(object sender, System.EventArgs e) {
            if (this.PropertyOfCustomerButtonClicked != null) {
                this.PropertyOfCustomerButtonClicked();
            }
        }

        private void okButton_Click(object sender, System.EventArgs e) {
            if (this.OkButtonClicked != null) {
                this.OkButtonClicked();
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e) {
            if (this.CancelButtonClicked != null) {
                this.CancelButtonClicked();
            }
        }
        #endregion BtnEvents

        /// <summary>
        /// Initialize radiobuttons and checkboxes.
        /// </summary>
        public void InitButtons() {
            // Selecting bottle raises BottleButtonActivated only when another class was selected
            // before, because CheckedChanged fires only on an actual change.
            this.bottleRadioButton.Checked = true;
            this.customerPropertyCheckBox.Checked = false;
        }

        /// <summary>
        /// Handle the event when the product no. has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void productNoTextBox_TextChanged(object sender, System.EventArgs e) {
            // Carries no text; the listener reads ProductNumber to get the new value.
            if (ProductNumberChanged != null) {
                ProductNumberChanged();
            }
        }

        /// <summary>
        /// Focus goes to the product number text box while it is enabled, otherwise to the first
        /// checked class button in the order bottle, bundle, pallet, ice box, generic; if none is
        /// checked, Control2Focus keeps its previous value.
        /// </summary>
        internal void SetInputFocus() {
            if (productNoTextBox.Enabled) {
                Control2Focus = productNoTextBox;
            } else if (bottleRadioButton.Checked) {
                Control2Focus = bottleRadioButton;
            } else if (bundleRadioButton.Checked) {
                Control2Focus = bundleRadioButton;
            } else if (palletRadioButton.Checked) {
                Control2Focus = palletRadioButton;
            } else if (iceBoxRadioButton.Checked) {
                Control2Focus = iceBoxRadioButton;
            } else if (genericRadioButton.Checked) {
                Control2Focus = genericRadioButton;
            }
        }

        /// <summary>
        /// Handle the event when the user pressed the search button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSearch_Click(object sender, System.EventArgs e) {
            // The search delegate's return value overwrites whatever product number was typed;
            // with no listener assigned, the click does nothing.
            if (this.SearchButtonClicked != null) {
                this.productNoTextBox.Text = this.SearchButtonClicked();
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then always passes the call
        /// on to the base class.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.barcodeValueLabel = new System.Windows.Forms.Label();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.customerPropertyCheckBox = new System.Windows.Forms.CheckBox();
            this.iceBoxRadioButton = new System.Windows.Forms.RadioButton();
            this.palletRadioButton = new System.Windows.Forms.RadioButton();
            this.bundleRadioButton = new System.Windows.Forms.RadioButton();
            this.bottleRadioButton = new System.Windows.Forms.RadioButton();
            this.genericRadioButton = new System.Windows.Forms.RadioButton();
            this.productNoLabel = new System.Windows.Forms.Label();
            this.productNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.batchNumberLabel = new System.Windows.Forms.Label();
            this.batchNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.buttonSearch = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(134, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 20);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 20);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // barcodeValueLabel
            // 
            this.barcodeValueLabel.Location = new System.Drawing.Point(86, 111);
            this.barcodeValueLabel.Name = "barcodeValueLabel";
            this.barcodeValueLabel.Size = new System.Drawing.Size(148, 20);
            this.barcodeValueLabel.Text = "1234";
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.barcodeLabel.Location = new System.Drawing.Point(3, 111);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(80, 20);
            this.barcodeLabel.Text = "barcode";
            // 
            // customerPropertyCheckBox
            // 
            this.customerPropertyCheckBox.Location = new System.Drawing.Point(3, 86);
            this.customerPropertyCheckBox.Name = "customerPropertyCheckBox";
            this.customerPropertyCheckBox.Size = new System.Drawing.Size(186, 20);
            this.customerPropertyCheckBox.TabIndex = 6;
            this.customerPropertyCheckBox.Text = "property of customer";
            this.customerPropertyCheckBox.CheckStateChanged += new System.EventHandler(this.customerPropertyCheckBox_CheckStateChanged);
            // 
            // iceBoxRadioButton
            // 
            this.iceBoxRadioButton.Location = new System.Drawing.Point(120, 31);
            this.iceBoxRadioButton.Name = "iceBoxRadioButton";
            this.iceBoxRadioButton.Size = new System.Drawing.Size(114, 20);
            this.iceBoxRadioButton.TabIndex = 4;
            this.iceBoxRadioButton.Text = "icebox";
            this.iceBoxRadioButton.CheckedChanged += new System.EventHandler(this.iceBoxRadioButton_CheckedChanged);
            // 
            // palletRadioButton
            // 
            this.palletRadioButton.Location = new System.Drawing.Point(120, 5);
            this.palletRadioButton.Name = "palletRadioButton";
            this.palletRadioButton.Size = new System.Drawing.Size(114, 20);
            this.palletRadioButton.TabIndex = 2;
            this.palletRadioButton.Text = "pallet";
            this.palletRadioButton.CheckedChanged += new System.EventHandler(this.palletRadioButton_CheckedChanged);
            // 
            // bundleRadioButton
            // 
            this.bundleRadioButton.Location = new System.Drawing.Point(3, 31);
            this.bundleRadioButton.Name = "bundleRadioButton";
            this.bundleRadioButton.Size = new System.Drawing.Size(114, 20);
            this.bundleRadioButton.TabIndex = 3;
            this.bundleRadioButton.Text = "bundle";
            this.bundleRadioButton.CheckedChanged += new System.EventHandler(this.bundleRadioButton_CheckedChanged);
            // 
            // bottleRadioButton
            // 
            this.bottleRadioButton.Checked = true;
            this.bottleRadioButton.Location = new System.Drawing.Point(3, 5);
            this.bottleRadioButton.Name = "bottleRadioButton";
            this.bottleRadioButton.Size = new System.Drawing.Size(114, 20);
            this.bottleRadioButton.TabIndex = 1;
            this.bottleRadioButton.Text = "bottle";
            this.bottleRadioButton.CheckedChanged += new System.EventHandler(this.bottleRadioButton_CheckedChanged);
            // 
            // genericRadioButton
            // 
            this.genericRadioButton.Location = new System.Drawing.Point(3, 57);
            this.genericRadioButton.Name = "genericRadioButton";
            this.genericRadioButton.Size = new System.Drawing.Size(231, 20);
            this.genericRadioButton.TabIndex = 5;
            this.genericRadioButton.Text = "generic container";
            this.genericRadioButton.CheckedChanged += new System.EventHandler(this.genericRadioButton_CheckedChanged);
            // 
            // productNoLabel
            // 
            this.productNoLabel.Location = new System.Drawing.Point(3, 133);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(234, 20);
            this.productNoLabel.Text = "product no.";
            // 
            // productNoTextBox
            // 
            this.productNoTextBox.Location = new System.Drawing.Point(3, 153);
            this.productNoTextBox.MaxLength = 18;
            this.productNoTextBox.Name = "productNoTextBox";
            this.productNoTextBox.SelectTextOnFocus = true;
            this.productNoTextBox.Size = new System.Drawing.Size(149, 21);
            this.productNoTextBox.TabIndex = 7;
            this.productNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NUM;
            this.productNoTextBox.TextChanged += new System.EventHandler(this.productNoTextBox_TextChanged);
            // 
            // productDescriptionLabel
            // 
            this.productDescriptionLabel.Location = new System.Drawing.Point(3, 175);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(231, 20);
            this.productDescriptionLabel.Text = "--";
            // 
            // batchNumberLabel
            // 
            this.batchNumberLabel.Location = new System.Drawing.Point(3, 201);
            this.batchNumberLabel.Name = "batchNumberLabel";
            this.batchNumberLabel.Size = new System.Drawing.Size(114, 20);
            this.batchNumberLabel.Text = "Batchnumber:";
            // 
            // batchNumberTextBox
            // 
            this.batchNumberTextBox.Location = new System.Drawing.Point(120, 198);
            this.batchNumberTextBox.Name = "batchNumberTextBox";
            this.batchNumberTextBox.SelectTextOnFocus = true;
            this.batchNumberTextBox.Size = new System.Drawing.Size(114, 21);
            this.batchNumberTextBox.TabIndex = 9;
            this.batchNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NUM;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(157, 153);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(76, 20);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // DeliverySelectProductClassView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.batchNumberTextBox);
            this.Controls.Add(this.batchNumberLabel);
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.productNoTextBox);
            this.Controls.Add(this.productNoLabel);
            this.Controls.Add(this.genericRadioButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.barcodeValueLabel);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.customerPropertyCheckBox);
            this.Controls.Add(this.iceBoxRadioButton);
            this.Controls.Add(this.palletRadioButton);
            this.Controls.Add(this.bundleRadioButton);
            this.Controls.Add(this.bottleRadioButton);
            this.Name = "DeliverySelectProductClassView";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
