/*
 * Four-tab screen from which the user starts one of the sorting goods movements. Each tab has its
 * own OK button, which raises a dedicated delegate with the values gathered on that tab. Combo box
 * tabs report the Value of the selected ComboBoxItem, while text box tabs report the raw text. The
 * owner fills the combo boxes through the Add methods and preselects defaults with the SetDefault
 * methods. It may also supply ProductNumberChanged to turn each typed product number into a
 * description shown below the box, and PressEnter lets it trigger the OK of whichever tab is
 * visible.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice of the goods movement of the sorting, one tab per movement:
    /// out of blocked stock, to another storage location, claims returned from
    /// another plant, change of the empty product.
    /// </summary>
    public class SortSelectDirectionView : BabelView
    {
        public delegate void OutOfBlockedStockButtonClickedEventHandler(string storageLocation, string status, string stockType);
        public OutOfBlockedStockButtonClickedEventHandler OutOfBlockedStockButtonClicked;

        public delegate void ChangeStorageLocationButtonEventHandler(string storageLocationFrom, string storageLocationTo);
        public ChangeStorageLocationButtonEventHandler ChangeStorageLocationButtonClicked;

        public delegate void ReturnClaimFromPlantEventHandler(string plantFrom);
        public ReturnClaimFromPlantEventHandler ReturnClaimFromPlantButtonClicked;

        public delegate void ChangeEmptyProductButtonEventHandler(string matNr);
        public ChangeEmptyProductButtonEventHandler ChangeEmptyProductButtonClicked;

        /// <summary>
        /// Returns the description of the entered product number.
        /// </summary>
        public delegate string ProductNumberChangedEvent(string matNr);
        /// <summary>
        /// Called on every change of the product number text, including assignments through
        /// ProductNumberBoxText; its return value becomes the description label text.
        /// </summary>
        public ProductNumberChangedEvent ProductNumberChanged;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage blockedStockTabPage;
        private Label blockedStorageLocationLabel;
        private ComboBox blockedStorageLocationComboBox;
        private Label containerStateLabel;
        private ComboBox containerStateComboBox;
        private Label stockTypeLabel;
        private ComboBox stockTypeComboBox;
        private BabelButton blockedStockOkButton;
        private TabPage changeStorageLocTabPage;
        private Label changeStorageLocationLabel;
        private ComboBox fromStorageLocationComboBox;
        private Label toLabel;
        private ComboBox toStorageLocationComboBox;
        private BabelButton changeStorageLocOkButton;
        private TabPage returnFromPlantTabPage;
        private Label plantLabel;
        private BabelTextBox plantTextBox;
        private BabelButton returnFromPlantOkButton;
        private TabPage changeEmptyProductTabPage;
        private BabelTextBox productNumberTextBox;
        private Label productDescriptionLabel;
        private BabelButton changeEmptyProductOkButton;

        public SortSelectDirectionView()
        {
            InitializeComponent();

            // The five combo boxes share the same key handlers; the plant and product number text
            // boxes are not included.
            foreach (ComboBox comboBox in new ComboBox[] { blockedStorageLocationComboBox, containerStateComboBox, stockTypeComboBox, fromStorageLocationComboBox, toStorageLocationComboBox })
            {
                comboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
                comboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
            }
        }

        #region texts

        public string BlockedStockTabText { set { blockedStockTabPage.Text = value; } }
        public string ChangeStorageLocTabText { set { changeStorageLocTabPage.Text = value; } }
        public string ReturnFromPlantText { set { returnFromPlantTabPage.Text = value; } }
        public string ChangeEmptyProductTabText { set { changeEmptyProductTabPage.Text = value; } }
        /// <summary>
        /// One caption serves both storage location labels, on the blocked stock tab and on the
        /// change storage location tab.
        /// </summary>
        public string StorageLocationLabelText { set { blockedStorageLocationLabel.Text = changeStorageLocationLabel.Text = value; } }
        public string ContainerStateLabelText { set { containerStateLabel.Text = value; } }
        public string StockTypeLabelText { set { stockTypeLabel.Text = value; } }
        public string ToLabelText { set { toLabel.Text = value; } }
        public string PlantLabelText { set { plantLabel.Text = value; } }
        public string ProductDescriptionLabelText { set { productDescriptionLabel.Text = value; } }

        public string OKButtonText
        {
            set
            {
                // Chained assignment gives all four OK buttons the same caption.
                blockedStockOkButton.Text = changeStorageLocOkButton.Text = returnFromPlantOkButton.Text
                    = changeEmptyProductOkButton.Text = value;
            }
        }

        #endregion

        public string ProductNumberBoxText
        {
            get { return productNumberTextBox.Text; }
            set { productNumberTextBox.Text = value; }
        }

        /// <summary>
        /// The live Items collection of the container state box, so changes made through it show at
        /// once and SetDefaultContainerState searches them too.
        /// </summary>
        public ComboBox.ObjectCollection ContainerStates
        {
            get { return containerStateComboBox.Items; }
        }

        public void ResetComboboxes()
        {
            // Storage locations are kept, so state and stock type can be reloaded without touching
            // them; ResetStorageLocations clears those separately.
            containerStateComboBox.Items.Clear();
            stockTypeComboBox.Items.Clear();
        }

        public void ResetStorageLocations()
        {
            blockedStorageLocationComboBox.Items.Clear();
            fromStorageLocationComboBox.Items.Clear();
            toStorageLocationComboBox.Items.Clear();
        }

        public void AddContainerState(ComboBoxItem item)
        {
            containerStateComboBox.Items.Add(item);
        }

        public void AddStockType(ComboBoxItem item)
        {
            stockTypeComboBox.Items.Add(item);
        }

        public void AddStorageLocation(ComboBoxItem item)
        {
            // The same item instance goes into all three storage location boxes, which keeps their
            // lists identical.
            blockedStorageLocationComboBox.Items.Add(item);
            fromStorageLocationComboBox.Items.Add(item);
            toStorageLocationComboBox.Items.Add(item);
        }

        public void SetDefaultContainerState(string value)
        {
            SelectValue(containerStateComboBox, value);
        }

        public void SetDefaultStockType(string value)
        {
            SelectValue(stockTypeComboBox, value);
        }

        public void SetDefaultStorageLocation(string value)
        {
            SelectValue(blockedStorageLocationComboBox, value);
            // Only the two source boxes get the default. The target box on the change storage
            // location tab is left as it is, and while it has no selection its GetValue yields "".
            SelectValue(fromStorageLocationComboBox, value);
        }

        /// <summary>
        /// Enter: the OK of the tab shown.
        /// </summary>
        public void PressEnter()
        {
            // Tabs are checked in order. Anything that is not one of the first three tabs, the
            // fourth tab included, fires the change empty product OK, which passes the product
            // number text.
            if (tabControl.SelectedTab == blockedStockTabPage)
                blockedStockOkButton_Click(this, EventArgs.Empty);
            else if (tabControl.SelectedTab == changeStorageLocTabPage)
                changeStorageLocOkButton_Click(this, EventArgs.Empty);
            else if (tabControl.SelectedTab == returnFromPlantTabPage)
                returnFromPlantOkButton_Click(this, EventArgs.Empty);
            else
                changeEmptyProductOkButton_Click(this, EventArgs.Empty);
        }

        public void SetInputFocus()
        {
            // Focus goes to the tab control rather than to a field of the shown tab.
            Control2Focus = tabControl;
        }

        private static string GetValue(ComboBox comboBox)
        {
            // as yields null both when nothing is selected and when the selected object is not a
            // ComboBoxItem; either way the result is "".
            ComboBoxItem item = comboBox.SelectedItem as ComboBoxItem;
            return item != null ? item.Value : string.Empty;
        }

        private static void SelectValue(ComboBox comboBox, string value)
        {
            // Linear search by Value with ordinal, case-sensitive string equality, where the first
            // match wins. With duplicate values the earlier item is chosen. With no match the
            // current selection is left unchanged, so a default "0002" that is not in the list
            // keeps whatever was selected before.
            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (item.Value.Equals(value))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        #region events

        private void blockedStockOkButton_Click(object sender, EventArgs e)
        {
            // Passes storage location, container state and stock type in that order; any box
            // without a selection contributes "".
            if (OutOfBlockedStockButtonClicked != null)
                OutOfBlockedStockButtonClicked(GetValue(blockedStorageLocationComboBox), GetValue(containerStateComboBox), GetValue(stockTypeComboBox));
        }

        private void changeStorageLocOkButton_Click(object sender, EventArgs e)
        {
            // Passes the source location first, then the target; no check is made here that the
            // two differ.
            if (ChangeStorageLocationButtonClicked != null)
                ChangeStorageLocationButtonClicked(GetValue(fromStorageLocationComboBox), GetValue(toStorageLocationComboBox));
        }

        private void returnFromPlantOkButton_Click(object sender, EventArgs e)
        {
            // The plant text goes out exactly as typed; the box is set to the UNCHECKED type.
            if (ReturnClaimFromPlantButtonClicked != null)
                ReturnClaimFromPlantButtonClicked(plantTextBox.Text);
        }

        private void changeEmptyProductOkButton_Click(object sender, EventArgs e)
        {
            if (ChangeEmptyProductButtonClicked != null)
                ChangeEmptyProductButtonClicked(productNumberTextBox.Text);
        }

        private void productNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Without a handler the description label keeps its current text, initially "product
            // description".
            if (ProductNumberChanged != null)
                productDescriptionLabel.Text = ProductNumberChanged(productNumberTextBox.Text);
        }

        #endregion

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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.blockedStockTabPage = new System.Windows.Forms.TabPage();
            this.blockedStorageLocationLabel = new System.Windows.Forms.Label();
            this.blockedStorageLocationComboBox = new System.Windows.Forms.ComboBox();
            this.containerStateLabel = new System.Windows.Forms.Label();
            this.containerStateComboBox = new System.Windows.Forms.ComboBox();
            this.stockTypeLabel = new System.Windows.Forms.Label();
            this.stockTypeComboBox = new System.Windows.Forms.ComboBox();
            this.blockedStockOkButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.changeStorageLocTabPage = new System.Windows.Forms.TabPage();
            this.changeStorageLocationLabel = new System.Windows.Forms.Label();
            this.fromStorageLocationComboBox = new System.Windows.Forms.ComboBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.toStorageLocationComboBox = new System.Windows.Forms.ComboBox();
            this.changeStorageLocOkButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.returnFromPlantTabPage = new System.Windows.Forms.TabPage();
            this.plantLabel = new System.Windows.Forms.Label();
            this.plantTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.returnFromPlantOkButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.changeEmptyProductTabPage = new System.Windows.Forms.TabPage();
            this.productNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.productDescriptionLabel = new System.Windows.Forms.Label();
            this.changeEmptyProductOkButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.tabControl.SuspendLayout();
            this.blockedStockTabPage.SuspendLayout();
            this.changeStorageLocTabPage.SuspendLayout();
            this.returnFromPlantTabPage.SuspendLayout();
            this.changeEmptyProductTabPage.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.blockedStockTabPage);
            this.tabControl.Controls.Add(this.changeStorageLocTabPage);
            this.tabControl.Controls.Add(this.returnFromPlantTabPage);
            this.tabControl.Controls.Add(this.changeEmptyProductTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 248);
            this.tabControl.TabIndex = 0;
            this.blockedStockTabPage.Controls.Add(this.blockedStorageLocationLabel);
            this.blockedStockTabPage.Controls.Add(this.blockedStorageLocationComboBox);
            this.blockedStockTabPage.Controls.Add(this.containerStateLabel);
            this.blockedStockTabPage.Controls.Add(this.containerStateComboBox);
            this.blockedStockTabPage.Controls.Add(this.stockTypeLabel);
            this.blockedStockTabPage.Controls.Add(this.stockTypeComboBox);
            this.blockedStockTabPage.Controls.Add(this.blockedStockOkButton);
            this.blockedStockTabPage.Location = new System.Drawing.Point(0, 0);
            this.blockedStockTabPage.Name = "blockedStockTabPage";
            this.blockedStockTabPage.Size = new System.Drawing.Size(232, 222);
            this.blockedStockTabPage.Text = "out of blocked stock";
            this.blockedStorageLocationLabel.Location = new System.Drawing.Point(3, 8);
            this.blockedStorageLocationLabel.Name = "blockedStorageLocationLabel";
            this.blockedStorageLocationLabel.Size = new System.Drawing.Size(110, 20);
            this.blockedStorageLocationLabel.Text = "storage location";
            this.blockedStorageLocationComboBox.Location = new System.Drawing.Point(116, 5);
            this.blockedStorageLocationComboBox.Name = "blockedStorageLocationComboBox";
            this.blockedStorageLocationComboBox.Size = new System.Drawing.Size(110, 22);
            this.blockedStorageLocationComboBox.TabIndex = 1;
            this.containerStateLabel.Location = new System.Drawing.Point(3, 34);
            this.containerStateLabel.Name = "containerStateLabel";
            this.containerStateLabel.Size = new System.Drawing.Size(110, 20);
            this.containerStateLabel.Text = "container state";
            this.containerStateComboBox.Location = new System.Drawing.Point(116, 31);
            this.containerStateComboBox.Name = "containerStateComboBox";
            this.containerStateComboBox.Size = new System.Drawing.Size(110, 22);
            this.containerStateComboBox.TabIndex = 2;
            this.stockTypeLabel.Location = new System.Drawing.Point(3, 60);
            this.stockTypeLabel.Name = "stockTypeLabel";
            this.stockTypeLabel.Size = new System.Drawing.Size(110, 20);
            this.stockTypeLabel.Text = "stock type";
            this.stockTypeComboBox.Location = new System.Drawing.Point(116, 57);
            this.stockTypeComboBox.Name = "stockTypeComboBox";
            this.stockTypeComboBox.Size = new System.Drawing.Size(110, 22);
            this.stockTypeComboBox.TabIndex = 3;
            this.blockedStockOkButton.Location = new System.Drawing.Point(3, 170);
            this.blockedStockOkButton.Name = "blockedStockOkButton";
            this.blockedStockOkButton.Size = new System.Drawing.Size(223, 20);
            this.blockedStockOkButton.TabIndex = 4;
            this.blockedStockOkButton.Text = "OK";
            this.blockedStockOkButton.Click += new System.EventHandler(this.blockedStockOkButton_Click);
            this.changeStorageLocTabPage.Controls.Add(this.changeStorageLocationLabel);
            this.changeStorageLocTabPage.Controls.Add(this.fromStorageLocationComboBox);
            this.changeStorageLocTabPage.Controls.Add(this.toLabel);
            this.changeStorageLocTabPage.Controls.Add(this.toStorageLocationComboBox);
            this.changeStorageLocTabPage.Controls.Add(this.changeStorageLocOkButton);
            this.changeStorageLocTabPage.Location = new System.Drawing.Point(0, 0);
            this.changeStorageLocTabPage.Name = "changeStorageLocTabPage";
            this.changeStorageLocTabPage.Size = new System.Drawing.Size(232, 222);
            this.changeStorageLocTabPage.Text = "move to storage location";
            this.changeStorageLocationLabel.Location = new System.Drawing.Point(3, 8);
            this.changeStorageLocationLabel.Name = "changeStorageLocationLabel";
            this.changeStorageLocationLabel.Size = new System.Drawing.Size(223, 20);
            this.changeStorageLocationLabel.Text = "storage location";
            this.fromStorageLocationComboBox.Location = new System.Drawing.Point(3, 31);
            this.fromStorageLocationComboBox.Name = "fromStorageLocationComboBox";
            this.fromStorageLocationComboBox.Size = new System.Drawing.Size(100, 22);
            this.fromStorageLocationComboBox.TabIndex = 5;
            this.toLabel.Location = new System.Drawing.Point(106, 34);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(20, 20);
            this.toLabel.Text = "->";
            this.toStorageLocationComboBox.Location = new System.Drawing.Point(126, 31);
            this.toStorageLocationComboBox.Name = "toStorageLocationComboBox";
            this.toStorageLocationComboBox.Size = new System.Drawing.Size(100, 22);
            this.toStorageLocationComboBox.TabIndex = 6;
            this.changeStorageLocOkButton.Location = new System.Drawing.Point(3, 170);
            this.changeStorageLocOkButton.Name = "changeStorageLocOkButton";
            this.changeStorageLocOkButton.Size = new System.Drawing.Size(223, 20);
            this.changeStorageLocOkButton.TabIndex = 7;
            this.changeStorageLocOkButton.Text = "OK";
            this.changeStorageLocOkButton.Click += new System.EventHandler(this.changeStorageLocOkButton_Click);
            this.returnFromPlantTabPage.Controls.Add(this.plantLabel);
            this.returnFromPlantTabPage.Controls.Add(this.plantTextBox);
            this.returnFromPlantTabPage.Controls.Add(this.returnFromPlantOkButton);
            this.returnFromPlantTabPage.Location = new System.Drawing.Point(0, 0);
            this.returnFromPlantTabPage.Name = "returnFromPlantTabPage";
            this.returnFromPlantTabPage.Size = new System.Drawing.Size(232, 222);
            this.returnFromPlantTabPage.Text = "return claims from";
            this.plantLabel.Location = new System.Drawing.Point(3, 8);
            this.plantLabel.Name = "plantLabel";
            this.plantLabel.Size = new System.Drawing.Size(110, 20);
            this.plantLabel.Text = "plant";
            this.plantTextBox.Location = new System.Drawing.Point(116, 5);
            this.plantTextBox.Name = "plantTextBox";
            this.plantTextBox.SelectTextOnFocus = true;
            this.plantTextBox.Size = new System.Drawing.Size(110, 21);
            this.plantTextBox.TabIndex = 8;
            this.plantTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.returnFromPlantOkButton.Location = new System.Drawing.Point(3, 170);
            this.returnFromPlantOkButton.Name = "returnFromPlantOkButton";
            this.returnFromPlantOkButton.Size = new System.Drawing.Size(223, 20);
            this.returnFromPlantOkButton.TabIndex = 9;
            this.returnFromPlantOkButton.Text = "OK";
            this.returnFromPlantOkButton.Click += new System.EventHandler(this.returnFromPlantOkButton_Click);
            this.changeEmptyProductTabPage.Controls.Add(this.productNumberTextBox);
            this.changeEmptyProductTabPage.Controls.Add(this.productDescriptionLabel);
            this.changeEmptyProductTabPage.Controls.Add(this.changeEmptyProductOkButton);
            this.changeEmptyProductTabPage.Location = new System.Drawing.Point(0, 0);
            this.changeEmptyProductTabPage.Name = "changeEmptyProductTabPage";
            this.changeEmptyProductTabPage.Size = new System.Drawing.Size(232, 222);
            this.changeEmptyProductTabPage.Text = "change empty product";
            this.productNumberTextBox.Location = new System.Drawing.Point(3, 5);
            this.productNumberTextBox.Name = "productNumberTextBox";
            this.productNumberTextBox.SelectTextOnFocus = true;
            this.productNumberTextBox.Size = new System.Drawing.Size(223, 21);
            this.productNumberTextBox.TabIndex = 10;
            this.productNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.productNumberTextBox.TextChanged += new System.EventHandler(this.productNumberTextBox_TextChanged);
            this.productDescriptionLabel.Location = new System.Drawing.Point(3, 30);
            this.productDescriptionLabel.Name = "productDescriptionLabel";
            this.productDescriptionLabel.Size = new System.Drawing.Size(223, 40);
            this.productDescriptionLabel.Text = "product description";
            this.changeEmptyProductOkButton.Location = new System.Drawing.Point(3, 170);
            this.changeEmptyProductOkButton.Name = "changeEmptyProductOkButton";
            this.changeEmptyProductOkButton.Size = new System.Drawing.Size(223, 20);
            this.changeEmptyProductOkButton.TabIndex = 11;
            this.changeEmptyProductOkButton.Text = "OK";
            this.changeEmptyProductOkButton.Click += new System.EventHandler(this.changeEmptyProductOkButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControl);
            this.Name = "SortSelectDirectionView";
            this.tabControl.ResumeLayout(false);
            this.blockedStockTabPage.ResumeLayout(false);
            this.changeStorageLocTabPage.ResumeLayout(false);
            this.returnFromPlantTabPage.ResumeLayout(false);
            this.changeEmptyProductTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
