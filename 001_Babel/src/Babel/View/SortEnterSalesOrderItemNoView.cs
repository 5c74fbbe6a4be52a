/*
 * Shows the product and sales order of a goods movement item as read-only labels and lets the user
 * type the sales order item number into a single text box. The owner fills Product and SalesOrder
 * and sets the captions. On OkButtonClicked it reads SalesOrderItem, which is the raw box text.
 * Cancel is relayed through CancelButtonClicked, and neither delegate carries any values.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the sales order item of a goods movement item that belongs to a sales order.
    /// </summary>
    public class SortEnterSalesOrderItemNoView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label productLabel;
        private Label salesOrderLabel;
        private Label salesOrderValueLabel;
        private Label salesOrderItemLabel;
        private BabelTextBox salesOrderItemTextBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public SortEnterSalesOrderItemNoView()
        {
            InitializeComponent();
        }

        public string SalesOrderLabelText
        {
            set { salesOrderLabel.Text = value; }
        }

        public string SalesOrderItemLabelText
        {
            set { salesOrderItemLabel.Text = value; }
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
        /// The product of the goods movement item.
        /// </summary>
        public string Product
        {
            set { productLabel.Text = value; }
        }

        public string SalesOrder
        {
            set { salesOrderValueLabel.Text = value; }
        }

        public string SalesOrderItem
        {
            get { return salesOrderItemTextBox.Text; }
            // Returned exactly as entered, with no parsing. The box is set to the Integer type and
            // capped at six characters, so "000010" fits but a seventh character cannot be typed,
            // and an empty string is possible when nothing was entered.
            set { salesOrderItemTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Focus starts on the item box, the only input on the screen, which also has tab index
            // 0.
            Control2Focus = salesOrderItemTextBox;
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

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.salesOrderLabel = new System.Windows.Forms.Label();
            this.salesOrderValueLabel = new System.Windows.Forms.Label();
            this.salesOrderItemLabel = new System.Windows.Forms.Label();
            this.salesOrderItemTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.productLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(3, 5);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(231, 40);
            this.salesOrderLabel.Location = new System.Drawing.Point(3, 53);
            this.salesOrderLabel.Name = "salesOrderLabel";
            this.salesOrderLabel.Size = new System.Drawing.Size(114, 20);
            this.salesOrderLabel.Text = "sales order";
            this.salesOrderValueLabel.Location = new System.Drawing.Point(120, 53);
            this.salesOrderValueLabel.Name = "salesOrderValueLabel";
            this.salesOrderValueLabel.Size = new System.Drawing.Size(114, 20);
            this.salesOrderItemLabel.Location = new System.Drawing.Point(3, 79);
            this.salesOrderItemLabel.Name = "salesOrderItemLabel";
            this.salesOrderItemLabel.Size = new System.Drawing.Size(114, 20);
            this.salesOrderItemLabel.Text = "item";
            this.salesOrderItemTextBox.Location = new System.Drawing.Point(120, 76);
            this.salesOrderItemTextBox.MaxLength = 6;
            this.salesOrderItemTextBox.Name = "salesOrderItemTextBox";
            this.salesOrderItemTextBox.SelectTextOnFocus = true;
            this.salesOrderItemTextBox.Size = new System.Drawing.Size(114, 21);
            this.salesOrderItemTextBox.TabIndex = 0;
            this.salesOrderItemTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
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
            this.Controls.Add(this.salesOrderItemTextBox);
            this.Controls.Add(this.salesOrderItemLabel);
            this.Controls.Add(this.salesOrderValueLabel);
            this.Controls.Add(this.salesOrderLabel);
            this.Controls.Add(this.productLabel);
            this.Name = "SortEnterSalesOrderItemNoView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
