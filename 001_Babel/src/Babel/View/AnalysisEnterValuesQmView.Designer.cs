namespace Vallalor.Babel.View
{
    partial class AnalysisEnterValuesQmView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.dataGridValues = new System.Windows.Forms.DataGrid();
            this.textBoxEdit = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "ok";
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // dataGridValues
            // 
            this.dataGridValues.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGridValues.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dataGridValues.Location = new System.Drawing.Point(3, 5);
            this.dataGridValues.Name = "dataGridValues";
            this.dataGridValues.RowHeadersVisible = false;
            this.dataGridValues.Size = new System.Drawing.Size(231, 215);
            this.dataGridValues.TabIndex = 3;
            this.dataGridValues.TabStop = false;
            this.dataGridValues.CurrentCellChanged += new System.EventHandler(this.dataGridValues_CurrentCellChanged);
            // 
            // textBoxEdit
            // 
            this.textBoxEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEdit.Location = new System.Drawing.Point(66, 182);
            this.textBoxEdit.MaxLength = 22;
            this.textBoxEdit.Name = "textBoxEdit";
            this.textBoxEdit.SelectTextOnFocus = true;
            this.textBoxEdit.Size = new System.Drawing.Size(100, 21);
            this.textBoxEdit.TabIndex = 2;
            this.textBoxEdit.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            this.textBoxEdit.Visible = false;
            // 
            // AnalysisEnterValuesQmView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxEdit);
            this.Controls.Add(this.dataGridValues);
            this.Controls.Add(this.okButton);
            this.Name = "AnalysisEnterValuesQmView";
            this.ResumeLayout(false);
        }

        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private System.Windows.Forms.DataGrid dataGridValues;
        private Vallalor.Babel.CustomControls.BabelTextBox textBoxEdit;
    }
}
