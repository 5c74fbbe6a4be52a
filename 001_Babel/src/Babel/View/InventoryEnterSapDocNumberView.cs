/*
 * Collects an inventory document number, a fiscal year and three choices from combo boxes (storage
 * location, container state and stock type), and hands all five to the caller in one
 * OkButtonClicked call. The caller clears the lists with ResetComboboxes, fills them with
 * ComboBoxItem entries through the Add methods, and may preselect an entry by value through the
 * SetDefault methods. Reading and preselecting both go by ComboBoxItem.Value, not by the shown
 * text. A combo box with nothing selected gives an empty string.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the inventory document and of the stock it counts.
    /// </summary>
    public class InventoryEnterSapDocNumberView : BabelView
    {
        /// <summary>
        /// The caller's status parameter receives the container state; okButton_Click passes the
        /// values in this order.
        /// </summary>
        public delegate void OkButtonClickedEventHandler(string inventory, string storageLocation, string stockType, string status, string fiscalYear);
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private Label inventoryLabel;
        private BabelTextBox inventoryTextBox;
        private Label fiscalYearLabel;
        private BabelTextBox fiscalYearTextBox;
        private Label storageLocationLabel;
        private ComboBox storageLocationComboBox;
        private Label containerStateLabel;
        private ComboBox containerStateComboBox;
        private Label stockTypeLabel;
        private ComboBox stockTypeComboBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public InventoryEnterSapDocNumberView()
        {
            InitializeComponent();

            // All three combo boxes get the same KeyDown and KeyPress handlers.
            foreach (ComboBox comboBox in new ComboBox[] { storageLocationComboBox, containerStateComboBox, stockTypeComboBox })
            {
                comboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
                comboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
            }
        }

        public string InventoryLabelText
        {
            set { inventoryLabel.Text = value; }
        }

        public string FiscalYearLabelText
        {
            set { fiscalYearLabel.Text = value; }
        }

        public string StorageLocationLabelText
        {
            set { storageLocationLabel.Text = value; }
        }

        public string ContainerStateLabelText
        {
            set { containerStateLabel.Text = value; }
        }

        public string StockTypeLabelText
        {
            set { stockTypeLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string InventoryNumber
        {
            get { return inventoryTextBox.Text; }
        }

        public string FiscalYear
        {
            get { return fiscalYearTextBox.Text; }
            set { fiscalYearTextBox.Text = value; }
        }

        public string StorageLocation
        {
            get { return GetValue(storageLocationComboBox); }
        }

        public string ContainerState
        {
            get { return GetValue(containerStateComboBox); }
        }

        public string StockType
        {
            get { return GetValue(stockTypeComboBox); }
        }

        /// <summary>
        /// Returns the combo box's live Items collection, so adding or removing through it changes
        /// the list on screen directly.
        /// </summary>
        public ComboBox.ObjectCollection ContainerStates
        {
            get { return containerStateComboBox.Items; }
        }

        /// <summary>
        /// Emptying a list also clears its selection, so after this call every Get property returns
        /// an empty string until the lists are refilled and an entry is selected.
        /// </summary>
        public void ResetComboboxes()
        {
            storageLocationComboBox.Items.Clear();
            containerStateComboBox.Items.Clear();
            stockTypeComboBox.Items.Clear();
        }

        public void AddStorageLocation(ComboBoxItem item)
        {
            storageLocationComboBox.Items.Add(item);
        }

        public void AddContainerState(ComboBoxItem item)
        {
            containerStateComboBox.Items.Add(item);
        }

        public void AddStockType(ComboBoxItem item)
        {
            stockTypeComboBox.Items.Add(item);
        }

        /// <summary>
        /// If no entry has the given value, the combo box keeps whatever selection it had before.
        /// </summary>
        public void SetDefaultStorageLocation(string value)
        {
            SelectValue(storageLocationComboBox, value);
        }

        public void SetDefaultContainerState(string value)
        {
            SelectValue(containerStateComboBox, value);
        }

        public void SetDefaultStockType(string value)
        {
            SelectValue(stockTypeComboBox, value);
        }

        /// <summary>
        /// Sets the focus target that BabelView uses, pointing it at the inventory number box.
        /// </summary>
        public void SetInputFocus()
        {
            Control2Focus = inventoryTextBox;
        }

        /// <summary>
        /// The "as" cast yields null both when nothing is selected and when the selected item is
        /// not a ComboBoxItem, and in either case the result is string.Empty.
        /// </summary>
        private static string GetValue(ComboBox comboBox)
        {
            ComboBoxItem item = comboBox.SelectedItem as ComboBoxItem;
            return item != null ? item.Value : string.Empty;
        }

        /// <summary>
        /// The foreach casts each item to ComboBoxItem, so the lists are expected to hold only
        /// ComboBoxItem entries. Strings are compared with ordinal, case-sensitive equality, and
        /// the first match wins when values repeat. For example, with entries "0001" and "0002",
        /// the value "0002" selects the second entry, while "2" selects nothing.
        /// </summary>
        private static void SelectValue(ComboBox comboBox, string value)
        {
            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (item.Value.Equals(value))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// The five values are read from the controls at the moment of the click, so anything typed
        /// or selected up to then is included.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked(InventoryNumber, StorageLocation, StockType, ContainerState, FiscalYear);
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
        /// Both text boxes are of type Integer and select their text on focus. The inventory number
        /// is limited to 10 characters and the fiscal year to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.inventoryLabel = new System.Windows.Forms.Label();
            this.inventoryTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.fiscalYearLabel = new System.Windows.Forms.Label();
            this.fiscalYearTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.storageLocationLabel = new System.Windows.Forms.Label();
            this.storageLocationComboBox = new System.Windows.Forms.ComboBox();
            this.containerStateLabel = new System.Windows.Forms.Label();
            this.containerStateComboBox = new System.Windows.Forms.ComboBox();
            this.stockTypeLabel = new System.Windows.Forms.Label();
            this.stockTypeComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.inventoryLabel.Location = new System.Drawing.Point(3, 8);
            this.inventoryLabel.Name = "inventoryLabel";
            this.inventoryLabel.Size = new System.Drawing.Size(114, 20);
            this.inventoryLabel.Text = "inventory doc.";
            this.inventoryTextBox.Location = new System.Drawing.Point(120, 5);
            this.inventoryTextBox.MaxLength = 10;
            this.inventoryTextBox.Name = "inventoryTextBox";
            this.inventoryTextBox.SelectTextOnFocus = true;
            this.inventoryTextBox.Size = new System.Drawing.Size(114, 21);
            this.inventoryTextBox.TabIndex = 0;
            this.inventoryTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
            this.fiscalYearLabel.Location = new System.Drawing.Point(3, 34);
            this.fiscalYearLabel.Name = "fiscalYearLabel";
            this.fiscalYearLabel.Size = new System.Drawing.Size(114, 20);
            this.fiscalYearLabel.Text = "fiscal year";
            this.fiscalYearTextBox.Location = new System.Drawing.Point(120, 31);
            this.fiscalYearTextBox.MaxLength = 4;
            this.fiscalYearTextBox.Name = "fiscalYearTextBox";
            this.fiscalYearTextBox.SelectTextOnFocus = true;
            this.fiscalYearTextBox.Size = new System.Drawing.Size(114, 21);
            this.fiscalYearTextBox.TabIndex = 1;
            this.fiscalYearTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
            this.storageLocationLabel.Location = new System.Drawing.Point(3, 60);
            this.storageLocationLabel.Name = "storageLocationLabel";
            this.storageLocationLabel.Size = new System.Drawing.Size(114, 20);
            this.storageLocationLabel.Text = "storage location";
            this.storageLocationComboBox.Location = new System.Drawing.Point(120, 57);
            this.storageLocationComboBox.Name = "storageLocationComboBox";
            this.storageLocationComboBox.Size = new System.Drawing.Size(114, 22);
            this.storageLocationComboBox.TabIndex = 2;
            this.containerStateLabel.Location = new System.Drawing.Point(3, 86);
            this.containerStateLabel.Name = "containerStateLabel";
            this.containerStateLabel.Size = new System.Drawing.Size(114, 20);
            this.containerStateLabel.Text = "container state";
            this.containerStateComboBox.Location = new System.Drawing.Point(120, 83);
            this.containerStateComboBox.Name = "containerStateComboBox";
            this.containerStateComboBox.Size = new System.Drawing.Size(114, 22);
            this.containerStateComboBox.TabIndex = 3;
            this.stockTypeLabel.Location = new System.Drawing.Point(3, 112);
            this.stockTypeLabel.Name = "stockTypeLabel";
            this.stockTypeLabel.Size = new System.Drawing.Size(114, 20);
            this.stockTypeLabel.Text = "stock type";
            this.stockTypeComboBox.Location = new System.Drawing.Point(120, 109);
            this.stockTypeComboBox.Name = "stockTypeComboBox";
            this.stockTypeComboBox.Size = new System.Drawing.Size(114, 22);
            this.stockTypeComboBox.TabIndex = 4;
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.stockTypeComboBox);
            this.Controls.Add(this.stockTypeLabel);
            this.Controls.Add(this.containerStateComboBox);
            this.Controls.Add(this.containerStateLabel);
            this.Controls.Add(this.storageLocationComboBox);
            this.Controls.Add(this.storageLocationLabel);
            this.Controls.Add(this.fiscalYearTextBox);
            this.Controls.Add(this.fiscalYearLabel);
            this.Controls.Add(this.inventoryTextBox);
            this.Controls.Add(this.inventoryLabel);
            this.Name = "InventoryEnterSapDocNumberView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
