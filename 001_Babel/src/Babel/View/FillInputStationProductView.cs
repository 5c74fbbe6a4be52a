/*
 * Gathers what a filling starts from: a station number, a product number with its description and
 * a search button, a storage location from a list, and a booking date. The caller fills the
 * storage locations through ClearStorageLocations and AddStorageLocation, and sets the captions
 * and enabled states through setters. It listens on three delegate fields: product number edits,
 * search presses and OK. Every change to the product number text is passed on at once, so a
 * subscriber can respond while the number is being typed.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Start of a filling: filling station, product, storage location and booking date.
    /// </summary>
    public class FillInputStationProductView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void SearchButtonClickedEventHandler();
        public SearchButtonClickedEventHandler SearchButtonClicked;

        public delegate void ProductNumberChangedEventHandler();
        public ProductNumberChangedEventHandler ProductNumberChangedEvent;

        private System.ComponentModel.IContainer components;
        private Label selectFillingStationLabel;
        private Label fillingStationNoLabel;
        private BabelTextBox fillingStationTextBox;
        private Label selectProductLabel;
        private Label productNoLabel;
        private BabelTextBox productNumberTextBox;
        private Label descriptionLabel;
        private BabelButton searchButton;
        private Label storageLocationLabel;
        private ComboBox storageLocationComboBox;
        private Label bookingDateLabel;
        private Label reserveTimeLabel;
        private BabelTextBox bookingDateTextBox;
        private BabelButton okButton;

        public FillInputStationProductView()
        {
            InitializeComponent();

            // The inherited combo box key handlers are attached here because the combo box only
            // exists once InitializeComponent has run.
            this.storageLocationComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            this.storageLocationComboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
        }

        public string SelectFillingStationLabelText
        {
            set { selectFillingStationLabel.Text = value; }
        }

        public string FillingStationNoLabelText
        {
            set { fillingStationNoLabel.Text = value; }
        }

        public string SelectProductLabelText
        {
            set { selectProductLabel.Text = value; }
        }

        public string ProductNoLabelText
        {
            set { productNoLabel.Text = value; }
        }

        public string SearchButtonText
        {
            set { searchButton.Text = value; }
        }

        public string StorageLocationLabelText
        {
            set { storageLocationLabel.Text = value; }
        }

        public string BookingDateLabelText
        {
            set { bookingDateLabel.Text = value; }
        }

        public string ReserveTimeLabelText
        {
            set { reserveTimeLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public bool OkButtonEnabled
        {
            set { okButton.Enabled = value; }
        }

        public string FillingStation
        {
            get { return fillingStationTextBox.Text; }
            set { fillingStationTextBox.Text = value; }
        }

        public bool FillingStationFocused
        {
            // Read live from the text box, so it is true only while the station box holds focus at
            // the moment of the call.
            get { return fillingStationTextBox.Focused; }
        }

        public string ProductNumber
        {
            get { return productNumberTextBox.Text; }
            set { productNumberTextBox.Text = value; }
        }

        public string Description
        {
            set { descriptionLabel.Text = value; }
        }

        public StorageLocation StorageLocation
        {
            // The as cast yields null both when nothing is selected and when the selected item is
            // not a StorageLocation.
            get { return storageLocationComboBox.SelectedItem as StorageLocation; }
            set
            {
                // Matching uses Equals on StorageLocation, so whether a different instance with
                // the same data counts depends on that type. An unmatched value is ignored and the
                // old selection stays.
                if (storageLocationComboBox.Items.Contains(value))
                    storageLocationComboBox.SelectedItem = value;
            }
        }

        public string BookingDate
        {
            get { return bookingDateTextBox.Text; }
            set { bookingDateTextBox.Text = value; }
        }

        public bool BookingDateEnabled
        {
            set { bookingDateTextBox.Enabled = value; }
        }

        public void ClearStorageLocations()
        {
            storageLocationComboBox.Items.Clear();
        }

        public void AddStorageLocation(StorageLocation storageLocation)
        {
            // The same Equals check keeps duplicates out of the list; the combo box shows each
            // item by its ToString text.
            if (!storageLocationComboBox.Items.Contains(storageLocation))
                storageLocationComboBox.Items.Add(storageLocation);
        }

        /// <summary>
        /// Focuses the filling station while it is empty, else the product number.
        /// </summary>
        public void SetInputFocus()
        {
            // Example: an empty station gives the station box, and a station of "7" gives the
            // product box. A single space also counts as filled, since only the length is checked.
            if (fillingStationTextBox.Text.Length == 0)
                Control2Focus = fillingStationTextBox;
            else
                Control2Focus = productNumberTextBox;
        }

        private void productNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires both for typed input and for code setting a different text through
            // ProductNumber, so a handler that rewrites the number raises this again.
            if (ProductNumberChangedEvent != null)
                ProductNumberChangedEvent();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            if (SearchButtonClicked != null)
                SearchButtonClicked();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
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
            this.selectFillingStationLabel = new System.Windows.Forms.Label();
            this.fillingStationNoLabel = new System.Windows.Forms.Label();
            this.fillingStationTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.selectProductLabel = new System.Windows.Forms.Label();
            this.productNoLabel = new System.Windows.Forms.Label();
            this.productNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.searchButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.storageLocationLabel = new System.Windows.Forms.Label();
            this.storageLocationComboBox = new System.Windows.Forms.ComboBox();
            this.bookingDateLabel = new System.Windows.Forms.Label();
            this.reserveTimeLabel = new System.Windows.Forms.Label();
            this.bookingDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.selectFillingStationLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.selectFillingStationLabel.Location = new System.Drawing.Point(3, 3);
            this.selectFillingStationLabel.Name = "selectFillingStationLabel";
            this.selectFillingStationLabel.Size = new System.Drawing.Size(231, 18);
            this.selectFillingStationLabel.Text = "choose filling station";
            this.fillingStationNoLabel.Location = new System.Drawing.Point(3, 24);
            this.fillingStationNoLabel.Name = "fillingStationNoLabel";
            this.fillingStationNoLabel.Size = new System.Drawing.Size(114, 20);
            this.fillingStationNoLabel.Text = "station no.:";
            this.fillingStationTextBox.Location = new System.Drawing.Point(120, 21);
            this.fillingStationTextBox.MaxLength = 10;
            this.fillingStationTextBox.Name = "fillingStationTextBox";
            this.fillingStationTextBox.SelectTextOnFocus = true;
            this.fillingStationTextBox.Size = new System.Drawing.Size(114, 21);
            this.fillingStationTextBox.TabIndex = 0;
            this.fillingStationTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.selectProductLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.selectProductLabel.Location = new System.Drawing.Point(3, 47);
            this.selectProductLabel.Name = "selectProductLabel";
            this.selectProductLabel.Size = new System.Drawing.Size(231, 18);
            this.selectProductLabel.Text = "choose product";
            this.productNoLabel.Location = new System.Drawing.Point(3, 68);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(114, 20);
            this.productNoLabel.Text = "product no.:";
            this.productNumberTextBox.Location = new System.Drawing.Point(120, 65);
            this.productNumberTextBox.MaxLength = 18;
            this.productNumberTextBox.Name = "productNumberTextBox";
            this.productNumberTextBox.SelectTextOnFocus = true;
            this.productNumberTextBox.Size = new System.Drawing.Size(114, 21);
            this.productNumberTextBox.TabIndex = 1;
            this.productNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.productNumberTextBox.TextChanged += new System.EventHandler(this.productNumberTextBox_TextChanged);
            this.descriptionLabel.Location = new System.Drawing.Point(3, 89);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(231, 28);
            this.searchButton.Location = new System.Drawing.Point(3, 118);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(231, 20);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "search product";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            this.storageLocationLabel.Location = new System.Drawing.Point(3, 145);
            this.storageLocationLabel.Name = "storageLocationLabel";
            this.storageLocationLabel.Size = new System.Drawing.Size(114, 20);
            this.storageLocationLabel.Text = "storage location";
            this.storageLocationComboBox.Location = new System.Drawing.Point(120, 142);
            this.storageLocationComboBox.Name = "storageLocationComboBox";
            this.storageLocationComboBox.Size = new System.Drawing.Size(114, 22);
            this.storageLocationComboBox.TabIndex = 3;
            this.bookingDateLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.bookingDateLabel.Location = new System.Drawing.Point(3, 168);
            this.bookingDateLabel.Name = "bookingDateLabel";
            this.bookingDateLabel.Size = new System.Drawing.Size(231, 18);
            this.bookingDateLabel.Text = "booking date";
            this.reserveTimeLabel.Location = new System.Drawing.Point(3, 192);
            this.reserveTimeLabel.Name = "reserveTimeLabel";
            this.reserveTimeLabel.Size = new System.Drawing.Size(114, 20);
            this.reserveTimeLabel.Text = "date:";
            this.bookingDateTextBox.Location = new System.Drawing.Point(120, 189);
            this.bookingDateTextBox.Name = "bookingDateTextBox";
            this.bookingDateTextBox.SelectTextOnFocus = true;
            this.bookingDateTextBox.Size = new System.Drawing.Size(114, 21);
            this.bookingDateTextBox.TabIndex = 4;
            this.bookingDateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.bookingDateTextBox);
            this.Controls.Add(this.reserveTimeLabel);
            this.Controls.Add(this.bookingDateLabel);
            this.Controls.Add(this.storageLocationComboBox);
            this.Controls.Add(this.storageLocationLabel);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.productNumberTextBox);
            this.Controls.Add(this.productNoLabel);
            this.Controls.Add(this.selectProductLabel);
            this.Controls.Add(this.fillingStationTextBox);
            this.Controls.Add(this.fillingStationNoLabel);
            this.Controls.Add(this.selectFillingStationLabel);
            this.Name = "FillInputStationProductView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
