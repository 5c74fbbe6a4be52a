/*
 * Lets the user type a product number, shows that number's description and reports OK or cancel to
 * whoever assigned the delegate fields. Each change of the text raises TextChanged, which hands
 * the current text to ProductNumberChanged and writes the returned string into the description
 * label, so the lookup itself stays with the caller. Captions come in through write-only
 * properties, and the entered number is read back through ProductNumber.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the product a failed batch is downgraded to.
    /// </summary>
    public class AnalysisDowngradeView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// This is a public delegate field, not an event: assigning with = replaces any earlier
        /// handler, and a click does nothing while the field is null.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        /// <summary>
        /// Returns the description of the entered product number.
        /// </summary>
        public delegate string ProductNumberChangedEventHandler(string productNumber);
        /// <summary>
        /// If several handlers are combined into this field, only the string returned by the last
        /// one reaches the label.
        /// </summary>
        public ProductNumberChangedEventHandler ProductNumberChanged;

        private System.ComponentModel.IContainer components;
        private Label productLabel;
        private BabelTextBox productNumberTextBox;
        private Label productDescriptionLabel;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public AnalysisDowngradeView()
        {
            InitializeComponent();
        }

        public string ProductLabelText
        {
            set { productLabel.Text = value; }
        }

        public string ProductDescriptionLabelText
        {
            set { productDescriptionLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string ProductNumber
        {
            get { return productNumberTextBox.Text; }
            // Setting the text raises TextChanged just as typing does, so a changed value triggers
            // a new description lookup.
            set { productNumberTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Hands the text box to the base class's Control2Focus property instead of focusing it
            // directly.
            Control2Focus = productNumberTextBox;
        }

        private void productNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // With no handler assigned, the label keeps its previous text, which starts as "--".
            if (ProductNumberChanged != null)
                productDescriptionLabel.Text = ProductNumberChanged(productNumberTextBox.Text);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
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

        /// <summary>
        /// Layout is suspended while the controls are placed. MaxLength caps the product number at
        /// 18 characters, and TabIndex puts the text box before OK and cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.productNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.productLabel.Location = new System.Drawing.Point(3, 35);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(231, 20);
            this.productLabel.Text = "product";
            this.productNumberTextBox.Location = new System.Drawing.Point(3, 55);
            this.productNumberTextBox.MaxLength = 18;
            this.productNumberTextBox.Name = "productNumberTextBox";
            this.productNumberTextBox.SelectTextOnFocus = true;
            this.productNumberTextBox.Size = new System.Drawing.Size(231, 21);
            this.productNumberTextBox.TabIndex = 0;
            this.productNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.productNumberTextBox.TextChanged += new System.EventHandler(this.productNumberTextBox_TextChanged);
            this.productDescriptionLabel.Location = new System.Drawing.Point(3, 80);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(231, 40);
            this.productDescriptionLabel.Text = "--";
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(114, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.productDescriptionLabel);
            this.Controls.Add(this.productNumberTextBox);
            this.Controls.Add(this.productLabel);
            this.Name = "AnalysisDowngradeView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
