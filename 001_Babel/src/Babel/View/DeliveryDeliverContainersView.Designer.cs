namespace Vallalor.Babel.View
{
    partial class DeliveryDeliverContainersView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.saveButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(3, 225);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(114, 20);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // DeliveryDeliverContainersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Name = "DeliveryDeliverContainersView";
            this.ResumeLayout(false);
        }

        private Vallalor.Babel.CustomControls.BabelButton saveButton;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
    }
}
