namespace Vallalor.Babel.View
{
    partial class MdmSearchContainerView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.continueButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.manufCylNumberLabel = new System.Windows.Forms.Label();
            this.manufCylNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.containerNumbTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.containerNumbLabel = new System.Windows.Forms.Label();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // continueButton
            // 
            this.continueButton.Location = new System.Drawing.Point(3, 175);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(231, 20);
            this.continueButton.TabIndex = 2;
            this.continueButton.Text = "continue";
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // manufCylNumberLabel
            // 
            this.manufCylNumberLabel.Location = new System.Drawing.Point(3, 93);
            this.manufCylNumberLabel.Name = "manufCylNumberLabel";
            this.manufCylNumberLabel.Size = new System.Drawing.Size(231, 20);
            this.manufCylNumberLabel.Text = "manufacturer-no.";
            // 
            // manufCylNumberTextBox
            // 
            this.manufCylNumberTextBox.Location = new System.Drawing.Point(3, 113);
            this.manufCylNumberTextBox.MaxLength = 30;
            this.manufCylNumberTextBox.Name = "manufCylNumberTextBox";
            this.manufCylNumberTextBox.SelectTextOnFocus = true;
            this.manufCylNumberTextBox.Size = new System.Drawing.Size(231, 21);
            this.manufCylNumberTextBox.TabIndex = 1;
            this.manufCylNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.String;
            // 
            // containerNumbTextBox
            // 
            this.containerNumbTextBox.Location = new System.Drawing.Point(3, 55);
            this.containerNumbTextBox.MaxLength = 30;
            this.containerNumbTextBox.Name = "containerNumbTextBox";
            this.containerNumbTextBox.SelectTextOnFocus = true;
            this.containerNumbTextBox.Size = new System.Drawing.Size(231, 21);
            this.containerNumbTextBox.TabIndex = 0;
            this.containerNumbTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.String;
            // 
            // containerNumbLabel
            // 
            this.containerNumbLabel.Location = new System.Drawing.Point(3, 35);
            this.containerNumbLabel.Name = "containerNumbLabel";
            this.containerNumbLabel.Size = new System.Drawing.Size(231, 20);
            this.containerNumbLabel.Text = "owner-no.";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // MdmSearchContainerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.manufCylNumberLabel);
            this.Controls.Add(this.manufCylNumberTextBox);
            this.Controls.Add(this.containerNumbTextBox);
            this.Controls.Add(this.containerNumbLabel);
            this.Name = "MdmSearchContainerView";
            this.ResumeLayout(false);

        }

        #endregion

        private Vallalor.Babel.CustomControls.BabelButton continueButton;
        private System.Windows.Forms.Label manufCylNumberLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox manufCylNumberTextBox;
        private Vallalor.Babel.CustomControls.BabelTextBox containerNumbTextBox;
        private System.Windows.Forms.Label containerNumbLabel;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
    }
}
