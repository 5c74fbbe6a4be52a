namespace Vallalor.Babel.View
{
    partial class MdmContainerMessagesView
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label deleteMessageLabel;
        private System.Windows.Forms.ComboBox assignedMessagesComboBox;
        private Vallalor.Babel.CustomControls.BabelButton deleteMessageButton;
        private System.Windows.Forms.ComboBox standardMessagesComboBox;
        private Vallalor.Babel.CustomControls.BabelTextBox freeTextMessageTextBox;
        private Vallalor.Babel.CustomControls.BabelButton assignStandardMessageButton;
        private Vallalor.Babel.CustomControls.BabelButton assignFreeTextMessageButton;
        private System.Windows.Forms.Label assignMessageLabel;
        private System.Windows.Forms.ComboBox messageTypeComboBox;
        private System.Windows.Forms.Label messageTypeLabel;
        private System.Windows.Forms.Label expiryDateLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox expiryDateTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.deleteMessageLabel = new System.Windows.Forms.Label();
            this.assignedMessagesComboBox = new System.Windows.Forms.ComboBox();
            this.deleteMessageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.standardMessagesComboBox = new System.Windows.Forms.ComboBox();
            this.freeTextMessageTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.assignStandardMessageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.assignFreeTextMessageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.assignMessageLabel = new System.Windows.Forms.Label();
            this.messageTypeComboBox = new System.Windows.Forms.ComboBox();
            this.messageTypeLabel = new System.Windows.Forms.Label();
            this.expiryDateLabel = new System.Windows.Forms.Label();
            this.expiryDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.SuspendLayout();
            // 
            // deleteMessageLabel
            // 
            this.deleteMessageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.deleteMessageLabel.Location = new System.Drawing.Point(3, 7);
            this.deleteMessageLabel.Name = "deleteMessageLabel";
            this.deleteMessageLabel.Size = new System.Drawing.Size(120, 20);
            this.deleteMessageLabel.Text = "_Delete Message";
            // 
            // assignedMessagesComboBox
            // 
            this.assignedMessagesComboBox.Location = new System.Drawing.Point(3, 30);
            this.assignedMessagesComboBox.Name = "assignedMessagesComboBox";
            this.assignedMessagesComboBox.Size = new System.Drawing.Size(231, 22);
            this.assignedMessagesComboBox.TabIndex = 1;
            // 
            // deleteMessageButton
            // 
            this.deleteMessageButton.Location = new System.Drawing.Point(134, 5);
            this.deleteMessageButton.Name = "deleteMessageButton";
            this.deleteMessageButton.Size = new System.Drawing.Size(100, 20);
            this.deleteMessageButton.TabIndex = 0;
            this.deleteMessageButton.Text = "_delete";
            this.deleteMessageButton.Click += new System.EventHandler(this.deleteMessageButton_Click);
            // 
            // standardMessagesComboBox
            // 
            this.standardMessagesComboBox.Location = new System.Drawing.Point(3, 108);
            this.standardMessagesComboBox.Name = "standardMessagesComboBox";
            this.standardMessagesComboBox.Size = new System.Drawing.Size(231, 22);
            this.standardMessagesComboBox.TabIndex = 3;
            // 
            // freeTextMessageTextBox
            // 
            this.freeTextMessageTextBox.Location = new System.Drawing.Point(3, 172);
            this.freeTextMessageTextBox.Name = "freeTextMessageTextBox";
            this.freeTextMessageTextBox.SelectTextOnFocus = true;
            this.freeTextMessageTextBox.Size = new System.Drawing.Size(231, 21);
            this.freeTextMessageTextBox.TabIndex = 5;
            this.freeTextMessageTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NormalText;
            // 
            // assignStandardMessageButton
            // 
            this.assignStandardMessageButton.Location = new System.Drawing.Point(30, 135);
            this.assignStandardMessageButton.Name = "assignStandardMessageButton";
            this.assignStandardMessageButton.Size = new System.Drawing.Size(204, 20);
            this.assignStandardMessageButton.TabIndex = 4;
            this.assignStandardMessageButton.Text = "_assign standard message";
            this.assignStandardMessageButton.Click += new System.EventHandler(this.assignStandardMessageButton_Click);
            // 
            // assignFreeTextMessageButton
            // 
            this.assignFreeTextMessageButton.Location = new System.Drawing.Point(30, 225);
            this.assignFreeTextMessageButton.Name = "assignFreeTextMessageButton";
            this.assignFreeTextMessageButton.Size = new System.Drawing.Size(204, 20);
            this.assignFreeTextMessageButton.TabIndex = 7;
            this.assignFreeTextMessageButton.Text = "_assign free text message";
            this.assignFreeTextMessageButton.Click += new System.EventHandler(this.assignFreeTextMessageButton_Click);
            // 
            // assignMessageLabel
            // 
            this.assignMessageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.assignMessageLabel.Location = new System.Drawing.Point(3, 64);
            this.assignMessageLabel.Name = "assignMessageLabel";
            this.assignMessageLabel.Size = new System.Drawing.Size(226, 20);
            this.assignMessageLabel.Text = "_Assign Message";
            // 
            // messageTypeComboBox
            // 
            this.messageTypeComboBox.Location = new System.Drawing.Point(134, 198);
            this.messageTypeComboBox.Name = "messageTypeComboBox";
            this.messageTypeComboBox.Size = new System.Drawing.Size(100, 22);
            this.messageTypeComboBox.TabIndex = 6;
            // 
            // messageTypeLabel
            // 
            this.messageTypeLabel.Location = new System.Drawing.Point(3, 201);
            this.messageTypeLabel.Name = "messageTypeLabel";
            this.messageTypeLabel.Size = new System.Drawing.Size(120, 20);
            this.messageTypeLabel.Text = "_Type";
            // 
            // expiryDateLabel
            // 
            this.expiryDateLabel.Location = new System.Drawing.Point(3, 86);
            this.expiryDateLabel.Name = "expiryDateLabel";
            this.expiryDateLabel.Size = new System.Drawing.Size(100, 20);
            this.expiryDateLabel.Text = "_Expiry date";
            // 
            // expiryDateTextBox
            // 
            this.expiryDateTextBox.Location = new System.Drawing.Point(134, 83);
            this.expiryDateTextBox.Name = "expiryDateTextBox";
            this.expiryDateTextBox.SelectTextOnFocus = true;
            this.expiryDateTextBox.Size = new System.Drawing.Size(100, 21);
            this.expiryDateTextBox.TabIndex = 2;
            this.expiryDateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NormalText;
            // 
            // MdmContainerMessagesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.expiryDateTextBox);
            this.Controls.Add(this.expiryDateLabel);
            this.Controls.Add(this.messageTypeLabel);
            this.Controls.Add(this.messageTypeComboBox);
            this.Controls.Add(this.assignMessageLabel);
            this.Controls.Add(this.assignFreeTextMessageButton);
            this.Controls.Add(this.assignStandardMessageButton);
            this.Controls.Add(this.freeTextMessageTextBox);
            this.Controls.Add(this.standardMessagesComboBox);
            this.Controls.Add(this.deleteMessageButton);
            this.Controls.Add(this.assignedMessagesComboBox);
            this.Controls.Add(this.deleteMessageLabel);
            this.Name = "MdmContainerMessagesView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
