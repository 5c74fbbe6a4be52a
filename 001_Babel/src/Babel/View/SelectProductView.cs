/*
 * Lets the user pick one entry from a list box bound to a caller-supplied data source and answer
 * with OK or cancel. The owner sets the captions and binding members, assigns DataSource, and
 * listens on OkButtonClicked and CancelButtonClicked. On OK it reads SelectedMatNr, which is the
 * ValueMember of the chosen row as a string. PickSelectProductView reuses this screen unchanged.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice of the product (document item) a scanned container is assigned to,
    /// when no item needs it. Base view of the select product screens.
    /// </summary>
    public class SelectProductView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label productLabel;
        private ListBox productListBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public SelectProductView()
        {
            InitializeComponent();
        }

        public string ProductLabelText
        {
            set { productLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        /// <summary>
        /// The items to choose from; set DisplayMember and ValueMember first.
        /// </summary>
        public object DataSource
        {
            set { productListBox.DataSource = value; }
        }

        public string DisplayMember
        {
            set { productListBox.DisplayMember = value; }
        }

        public string ValueMember
        {
            set { productListBox.ValueMember = value; }
        }

        /// <summary>
        /// The material number of the chosen item, empty when none is chosen.
        /// </summary>
        public string SelectedMatNr
        {
            // With ValueMember set, SelectedValue is that member of the selected row, so a row
            // whose value member holds 1000123 yields "1000123"; with no selection the result is
            // "" rather than null, so callers test for empty.
            get
            {
                if (productListBox.SelectedValue != null)
                    return productListBox.SelectedValue.ToString();
                return string.Empty;
            }
        }

        public void SetInputFocus()
        {
            Control2Focus = productListBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Without a subscriber the click does nothing; no selection is passed along, so the
            // handler must query SelectedMatNr itself.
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

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.productListBox = new System.Windows.Forms.ListBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.productLabel.Location = new System.Drawing.Point(3, 5);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(231, 20);
            this.productLabel.Text = "product";
            this.productListBox.Location = new System.Drawing.Point(3, 25);
            this.productListBox.Name = "productListBox";
            this.productListBox.Size = new System.Drawing.Size(231, 190);
            this.productListBox.TabIndex = 0;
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
            this.Controls.Add(this.productListBox);
            this.Controls.Add(this.productLabel);
            this.Name = "SelectProductView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
