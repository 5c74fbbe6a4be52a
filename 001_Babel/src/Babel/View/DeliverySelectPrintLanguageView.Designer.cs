namespace Vallalor.Babel.View
{
    partial class DeliverySelectPrintLanguageView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.selectlanguageLabel = new System.Windows.Forms.Label();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.printButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.eSignButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.enterNameLabel = new Vallalor.Babel.CustomControls.BabelLabel();
            this.nameTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.customerAbsentCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // selectlanguageLabel
            // 
            this.selectlanguageLabel.Location = new System.Drawing.Point(3, 5);
            this.selectlanguageLabel.Name = "selectlanguageLabel";
            this.selectlanguageLabel.Size = new System.Drawing.Size(231, 20);
            this.selectlanguageLabel.Text = "select language";
            this.selectlanguageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // languageComboBox
            // 
            this.languageComboBox.Location = new System.Drawing.Point(69, 25);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(100, 22);
            this.languageComboBox.TabIndex = 1;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(3, 175);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(231, 20);
            this.printButton.TabIndex = 4;
            this.printButton.Text = "print";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // eSignButton
            // 
            this.eSignButton.Location = new System.Drawing.Point(3, 200);
            this.eSignButton.Name = "eSignButton";
            this.eSignButton.Size = new System.Drawing.Size(231, 20);
            this.eSignButton.TabIndex = 5;
            this.eSignButton.Text = "eSign";
            this.eSignButton.Click += new System.EventHandler(this.eSignButton_Click);
            // 
            // enterNameLabel
            // 
            this.enterNameLabel.Lines = 2;
            this.enterNameLabel.Location = new System.Drawing.Point(3, 79);
            this.enterNameLabel.Name = "enterNameLabel";
            this.enterNameLabel.Size = new System.Drawing.Size(231, 20);
            this.enterNameLabel.TabIndex = 4;
            this.enterNameLabel.TabStop = false;
            this.enterNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(3, 115);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.SelectTextOnFocus = true;
            this.nameTextBox.Size = new System.Drawing.Size(231, 21);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            // 
            // customerAbsentCheckBox
            // 
            this.customerAbsentCheckBox.Location = new System.Drawing.Point(3, 143);
            this.customerAbsentCheckBox.Name = "customerAbsentCheckBox";
            this.customerAbsentCheckBox.Size = new System.Drawing.Size(231, 20);
            this.customerAbsentCheckBox.TabIndex = 3;
            this.customerAbsentCheckBox.Text = "customer absent";
            // 
            // DeliverySelectPrintLanguageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.customerAbsentCheckBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.enterNameLabel);
            this.Controls.Add(this.eSignButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.selectlanguageLabel);
            this.Name = "DeliverySelectPrintLanguageView";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label selectlanguageLabel;
        private System.Windows.Forms.ComboBox languageComboBox;
        private Vallalor.Babel.CustomControls.BabelButton printButton;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private Vallalor.Babel.CustomControls.BabelButton eSignButton;
        private Vallalor.Babel.CustomControls.BabelLabel enterNameLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox nameTextBox;
        private System.Windows.Forms.CheckBox customerAbsentCheckBox;
    }
}
