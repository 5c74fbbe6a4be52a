namespace Vallalor.Babel.View
{
    partial class InventoryScanContainerView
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
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.assignButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.pickedListView = new Vallalor.Babel.CustomControls.ProductList();
            this.scannedQuantityLabel = new System.Windows.Forms.Label();
            this.scannedQuantityValueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // assignButton
            // 
            this.assignButton.Location = new System.Drawing.Point(3, 225);
            this.assignButton.Name = "assignButton";
            this.assignButton.Size = new System.Drawing.Size(231, 20);
            this.assignButton.TabIndex = 4;
            this.assignButton.Text = "assign";
            this.assignButton.Click += new System.EventHandler(this.assignButton_Click);
            // 
            // pickedListView
            // 
            this.pickedListView.Location = new System.Drawing.Point(3, 53);
            this.pickedListView.Name = "pickedListView";
            this.pickedListView.Size = new System.Drawing.Size(231, 167);
            this.pickedListView.TabIndex = 3;
            // 
            // scannedQuantityLabel
            // 
            this.scannedQuantityLabel.Location = new System.Drawing.Point(168, 32);
            this.scannedQuantityLabel.Name = "scannedQuantityLabel";
            this.scannedQuantityLabel.Size = new System.Drawing.Size(35, 20);
            this.scannedQuantityLabel.Text = "Qty.:";
            // 
            // scannedQuantityValueLabel
            // 
            this.scannedQuantityValueLabel.Location = new System.Drawing.Point(200, 32);
            this.scannedQuantityValueLabel.Name = "scannedQuantityValueLabel";
            this.scannedQuantityValueLabel.Size = new System.Drawing.Size(34, 20);
            this.scannedQuantityValueLabel.Text = "9999";
            this.scannedQuantityValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // InventoryScanContainerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pickedListView);
            this.Controls.Add(this.assignButton);
            this.Controls.Add(this.scannedQuantityLabel);
            this.Controls.Add(this.scannedQuantityValueLabel);
            this.Name = "InventoryScanContainerView";
            this.ResumeLayout(false);

        }

        #endregion

        private Vallalor.Babel.CustomControls.BabelButton assignButton;
        private Vallalor.Babel.CustomControls.ProductList pickedListView;
        private System.Windows.Forms.Label scannedQuantityLabel;
        private System.Windows.Forms.Label scannedQuantityValueLabel;
    }
}
