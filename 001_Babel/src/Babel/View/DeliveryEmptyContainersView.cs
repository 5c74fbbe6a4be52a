/*
 * Adds three buttons, for choosing a product, saving and cancelling, to a view built on
 * DeliveryHandlerView, then calls the inherited AddBarcodeBox. Captions and the product button's
 * enabled and visible states are set through write-only properties. Each button press only calls
 * its public delegate field and does nothing while that field is null.
 */
using System;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the empty containers a customer returns.
    /// </summary>
    public class DeliveryEmptyContainersView : DeliveryHandlerView
    {
        public delegate void SelectProductButtonClickedEventHandler();
        public SelectProductButtonClickedEventHandler SelectProductButtonClicked;

        public delegate void SaveButtonClickedEventHandler();
        public SaveButtonClickedEventHandler SaveButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components = null;
        private BabelButton selectProductButton;
        private BabelButton saveButton;
        private BabelButton cancelButton;

        public DeliveryEmptyContainersView()
        {
            InitializeComponent();
            // Keeping this call after InitializeComponent means the designer's buttons are already
            // created and added when the inherited method runs.
            AddBarcodeBox();
        }

        public string SaveButtonText
        {
            set { saveButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string ChangeProductButtonText
        {
            set { selectProductButton.Text = value; }
        }

        /// <summary>
        /// The ChangeProduct properties all act on the select-product button: disabling keeps it
        /// shown but stops its Click, while hiding takes it off the screen entirely.
        /// </summary>
        public bool ChangeProductEnabled
        {
            set { selectProductButton.Enabled = value; }
        }

        public bool ChangeProductVisible
        {
            set { selectProductButton.Visible = value; }
        }

        private void selectProductButton_Click(object sender, EventArgs e)
        {
            if (SelectProductButtonClicked != null)
                SelectProductButtonClicked();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveButtonClicked != null)
                SaveButtonClicked();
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
        /// Save and cancel share the bottom row. 3 plus 114 ends save at 117, a gap of 3 starts
        /// cancel at 120, and 120 plus 114 reaches 234. That is the same right edge as the
        /// full-width select button, 3 plus 231.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectProductButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.saveButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.selectProductButton.Location = new System.Drawing.Point(3, 200);
            this.selectProductButton.Name = "selectProductButton";
            this.selectProductButton.Size = new System.Drawing.Size(231, 20);
            this.selectProductButton.TabIndex = 3;
            this.selectProductButton.Text = "select product";
            this.selectProductButton.Click += new System.EventHandler(this.selectProductButton_Click);
            this.saveButton.Location = new System.Drawing.Point(3, 225);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(114, 20);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.selectProductButton);
            this.Name = "DeliveryEmptyContainersView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
