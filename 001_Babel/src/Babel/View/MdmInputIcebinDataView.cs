/*
 * Builds a fixed-layout entry form with text boxes for a number, a customer number, two dates, a
 * product number, a content product and its quantity, plus labels for a barcode, two descriptions
 * and a unit. The form has no rules of its own. Six buttons and two text boxes only forward to
 * parameterless delegate fields that an outside object assigns. That object reads and writes the
 * entered values through string properties, relabels controls, shows or hides rows and locks
 * input, all through the controls created in the constructor.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;

#endregion

namespace Vallalor.Babel.View
{
  /// <summary>
  /// Derives from BabelView, whose Control2Focus property receives the number text box in
  /// SetInputFocus.
  /// </summary>
  public class MdmInputIcebinDataView : BabelView
  {
    #region Delegated  

    /// <summary>
    /// Each handler is a public delegate field rather than an event. A subscriber may combine
    /// handlers with +=, but a plain = replaces any handler already attached, and outside code can
    /// also invoke the field directly.
    /// </summary>
    public delegate void OkButtonClickedEventHandler();
    public OkButtonClickedEventHandler OkButtonClicked;

    public delegate void CancelButtonClickedEventHandler();
    public CancelButtonClickedEventHandler CancelButtonClicked;

    public delegate void ChangeBarcodeButtonClickedEventHandler();
    public ChangeBarcodeButtonClickedEventHandler ChangeBarcodeButtonClicked;

    public delegate void ProductNumberChangedEventHandler();
    public ProductNumberChangedEventHandler ProductNumberChanged;

    public delegate void ContentProductChangedEventHandler();
    public ContentProductChangedEventHandler ContentProductChanged;

    public delegate void MessageButtonClickedEventHandler();
    public MessageButtonClickedEventHandler MessageButtonClicked;

    public delegate void WorkInfoButtonClickedEventHandler();
    public WorkInfoButtonClickedEventHandler WorkInfoButtonClicked;

    public delegate void SearchCustomerButtonClickedEventHandler();
    public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClicked;
    
    #endregion

    #region Controls

    /// <summary>
    /// Stays null because InitializeComponent never creates a container; Dispose checks for that.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Label barcodeLabel;
    private Label barcodeValueLabel;
    private BabelTextBox numberTextBox;
    private Label noLabel;
    private BabelTextBox customerNoTextBox;
    private Label customerNoLabel;
    private BabelTextBox cleaningDateTextBox;
    private Label cleaningDateLabel;
    private BabelButton okButton;
    private BabelButton cancelButton;
    private BabelButton changeBarcodeButton;
    private BabelButton workInfoButton;
    private Label productNumberLabel;
    private BabelTextBox productNumberTextBox;
    private Label productDescriptionValueLabel;
    private Label contentDescriptionLabel;
    private BabelTextBox contentProductTextBox;
    private Label contentProductLabel;
    private Label contentQuantityLabel;
    private BabelTextBox contentQantityTextBox;
    private Label contentQULabel;
    private Label nextImpDateLabel;
    private BabelTextBox nextImpDateTextBox;
    private BabelButton messageButton;
    private BabelButton searchCustomerButton;

    #endregion

    public MdmInputIcebinDataView()
    {
      // Creates, places and wires every control; all properties below dereference these fields.
      InitializeComponent();
    }
  
    /// <summary>
    /// The null check matters because invoking an unassigned delegate throws
    /// NullReferenceException; with no subscriber the click is silently ignored.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (OkButtonClicked != null)
        OkButtonClicked();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (CancelButtonClicked != null)
        CancelButtonClicked();
    }

    private void changeBarcodeButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (ChangeBarcodeButtonClicked != null)
        ChangeBarcodeButtonClicked();
    }

    private void messageButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (MessageButtonClicked != null)
        MessageButtonClicked();
    }

    private void workInfoButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (WorkInfoButtonClicked != null)
        WorkInfoButtonClicked();
    }

    private void searchCustomerButton_Click(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire click
      if (SearchCustomerButtonClicked != null)
        SearchCustomerButtonClicked();
    }

    // ************ Public Set-Properties

    public string BarcodeLabelText 
    {
      set { this.barcodeLabel.Text = value; }
    }

    public string ContainerNumbLabelText
    {
      set { this.noLabel.Text = value; }
    }

    public string CustomerNoLabelText
    {
      set { this.customerNoLabel.Text = value; }
    }

    public string CleaningDateLabelText
    {
      set { this.cleaningDateLabel.Text = value; }
    }

    public string NextImpDateLabelText
    {
      set { this.nextImpDateLabel.Text = value; }
    }

    public string OkButtonText
    {
      set { this.okButton.Text = value; }
    }

    public string CancelButtonText
    {
      set { this.cancelButton.Text = value; }
    }

    public string ChangeBarcodeButtonText
    {
      set { this.changeBarcodeButton.Text = value; }
    }

    public string ProductNumberLabelText
    {
      set { this.productNumberLabel.Text = value; }
    }

    public string ContentProductLabelText
    {
      set { this.contentProductLabel.Text = value; }
    }

    public string ContentQuantityLabelText
    {
      set { this.contentQuantityLabel.Text = value; }
    }

    public string MessageButtonText
    {
      set { this.messageButton.Text = value; }
    }

    public string WorkInfoButtonText
    {
      set { this.workInfoButton.Text = value; }
    }

    // ************ Public Get/ Set-Properties

    public string Barcode
    {
      // The barcode is shown in a label, so it changes only through this setter, never by typing.
      get { return this.barcodeValueLabel.Text; }
      set { this.barcodeValueLabel.Text = value; }
    }

    public string ContainerNumb
    {
      get { return this.numberTextBox.Text; }
      set { this.numberTextBox.Text = value; }
    }

    public string CustomerNumber
    {
      // Upper-cases in both directions, so "ab12" typed or assigned reads back as "AB12";
      // assigning null throws because ToUpper is called on it.
      get { return this.customerNoTextBox.Text.ToUpper(); }
      set { this.customerNoTextBox.Text = value.ToUpper(); }
    }

    public string CleanDate
    {
      get { return this.cleaningDateTextBox.Text; }
      set { this.cleaningDateTextBox.Text = value; }
    }

    public string NextImpDate
    {
      get { return this.nextImpDateTextBox.Text; }
      set { this.nextImpDateTextBox.Text = value; }
    }

    public string MaterialNumber
    {
      get { return this.productNumberTextBox.Text; }
      set { this.productNumberTextBox.Text = value; }
    }

    public string ContentMaterialNumber
    {
      get { return this.contentProductTextBox.Text; }
      set { this.contentProductTextBox.Text = value; }
    }

    public string ContentMaterialQuantity
    {
      get { return this.contentQantityTextBox.Text; }
      set { this.contentQantityTextBox.Text = value; }
    }

    public string ProductDescription
    {
      set
      {
        // An empty string is shown as "--" so the row never looks blank; a null value throws here
        // because Equals is called on it.
        if (value.Equals(string.Empty))
          this.productDescriptionValueLabel.Text = "--";
        else
          this.productDescriptionValueLabel.Text = value;
      }
    }

    public string ContentProductDescription
    {
      set
      {
        if (value.Equals(string.Empty))
          this.contentDescriptionLabel.Text = "--";
        else
          this.contentDescriptionLabel.Text = value;
      }
    }

    public string ContentProductUnit
    {
      get
      {
        // Mirrors the setter, so setting "" and reading back yields "" rather than the "--"
        // placeholder; a unit whose text is literally "--" also reads back as empty. Until a value
        // is set, the getter returns the text assigned in InitializeComponent.
        if (this.contentQULabel.Text.Equals("--"))
          return string.Empty;
        else
          return this.contentQULabel.Text;
      }

      set
      {
        if (value.Equals(string.Empty))
          this.contentQULabel.Text = "--";
        else
          this.contentQULabel.Text = value;
      }
    }   

    public bool ProductVisible
    {
      set
      {
        // The chained assignment gives all three controls the same value, so the description label
        // hides together with the product number row.
        this.productDescriptionValueLabel.Visible =
          this.productNumberLabel.Visible =
          this.productNumberTextBox.Visible = value;
      }
    }

    public bool CustomerVisible
    {
      set
      {
        // The search button belongs to the customer row and is hidden with it.
        this.customerNoLabel.Visible =
          this.customerNoTextBox.Visible = 
          this.searchCustomerButton.Visible = value;
      }
    }

    public bool ContentProductVisible
    {
      set
      {
        this.contentProductLabel.Visible =
          this.contentProductTextBox.Visible =
          this.contentDescriptionLabel.Visible = value;
      }
    }

    public bool ContentQuantityVisible
    {
      set
      {     
        this.contentQULabel.Visible =
          this.contentQantityTextBox.Visible =
          this.contentQuantityLabel.Visible = value;
      }
    }

    public bool CustomerNumberFocused
    {
      get
      {
        return this.customerNoTextBox.Focused;
      }
    }

    public bool CleanDateVisible
    {
      set
      {
        // Only the cleaning date row is affected; the next date row has no visibility setter.
        this.cleaningDateLabel.Visible = 
          this.cleaningDateTextBox.Visible = value;

      }
    }

    /// <summary>
    /// API to set the view editable or not
    /// </summary>
    internal bool Changeable
    {
      set
      {
        // Locks every text box plus the change-barcode and search buttons. OK, Cancel, message and
        // work-info stay enabled and remain usable while the form is read-only, and labels are
        // untouched.
        this.numberTextBox.Enabled = value;
        this.customerNoTextBox.Enabled = value;
        this.cleaningDateTextBox.Enabled = value;
        this.changeBarcodeButton.Enabled = value;
        this.productNumberTextBox.Enabled = value;
        this.contentProductTextBox.Enabled = value;
        this.contentQantityTextBox.Enabled = value;
        this.nextImpDateTextBox.Enabled = value;
        this.searchCustomerButton.Enabled = value;
      }
    }

    /// <summary>
    /// Set Focus to Container Numb textbox
    /// </summary>
    internal void SetInputFocus()
    {
      // Always focus on container number textbox
      this.Control2Focus = this.numberTextBox;
    }    

    /// <summary>
    /// TextChanged also fires when MaterialNumber is set from code, so a programmatic assignment
    /// raises ProductNumberChanged just as typing does, once per keystroke.
    /// </summary>
    private void productNumberTextBox_TextChanged(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire change
      if (ProductNumberChanged != null)
        ProductNumberChanged();
    }

    private void contentProductTextBox_TextChanged(object sender, EventArgs e)
    {
      // If Controller has subscripted, fire change
      if (ContentProductChanged != null)
        ContentProductChanged();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on an explicit Dispose, not from a finalizer; base.Dispose
      // then releases the child controls added in InitializeComponent.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Layout is suspended while controls are sized and placed, then resumed without an immediate
    /// layout pass. Tab order runs number 0, customer 1, search 2, cleaning date 3, next date 4,
    /// product 5, content product 6, quantity 7, then buttons 8 to 12. Max lengths are: number 30,
    /// customer and both dates 10, both product numbers 18, quantity 14. Texts set here stay until
    /// the matching text properties replace them, and coordinates scale from 96 DPI.
    /// </summary>
    private void InitializeComponent()
    {
      this.barcodeLabel = new Label();
      this.barcodeValueLabel = new Label();
      this.numberTextBox = new BabelTextBox();
      this.noLabel = new Label();
      this.customerNoTextBox = new BabelTextBox();
      this.customerNoLabel = new Label();
      this.cleaningDateTextBox = new BabelTextBox();
      this.cleaningDateLabel = new Label();
      this.okButton = new BabelButton();
      this.cancelButton = new BabelButton();
      this.changeBarcodeButton = new BabelButton();
      this.workInfoButton = new BabelButton();
      this.productNumberLabel = new Label();
      this.productNumberTextBox = new BabelTextBox();
      this.productDescriptionValueLabel = new Label();
      this.contentDescriptionLabel = new Label();
      this.contentProductTextBox = new BabelTextBox();
      this.contentProductLabel = new Label();
      this.contentQuantityLabel = new Label();
      this.contentQantityTextBox = new BabelTextBox();
      this.contentQULabel = new Label();
      this.nextImpDateLabel = new Label();
      this.nextImpDateTextBox = new BabelTextBox();
      this.messageButton = new BabelButton();
      this.searchCustomerButton = new BabelButton();
      this.SuspendLayout();
      // 
      // barcodeLabel
      // 
      this.barcodeLabel.Location = new Point(3, 5);
      this.barcodeLabel.Name = "barcodeLabel";
      this.barcodeLabel.Size = new Size(114, 20);
      this.barcodeLabel.Text = "barcode";
      // 
      // barcodeValueLabel
      // 
      this.barcodeValueLabel.Location = new Point(120, 5);
      this.barcodeValueLabel.Name = "barcodeValueLabel";
      this.barcodeValueLabel.Size = new Size(114, 20);
      this.barcodeValueLabel.Text = "1234";
      // 
      // numberTextBox
      // 
      this.numberTextBox.Location = new Point(120, 23);
      this.numberTextBox.MaxLength = 30;
      this.numberTextBox.Name = "numberTextBox";
      this.numberTextBox.SelectTextOnFocus = true;
      this.numberTextBox.Size = new Size(114, 21);
      this.numberTextBox.TabIndex = 0;
      this.numberTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      // 
      // noLabel
      // 
      this.noLabel.Location = new Point(3, 26);
      this.noLabel.Name = "noLabel";
      this.noLabel.Size = new Size(114, 20);
      this.noLabel.Text = "number";
      // 
      // customerNoTextBox
      // 
      this.customerNoTextBox.Location = new Point(120, 46);
      this.customerNoTextBox.MaxLength = 10;
      this.customerNoTextBox.Name = "customerNoTextBox";
      this.customerNoTextBox.SelectTextOnFocus = true;
      this.customerNoTextBox.Size = new Size(93, 21);
      this.customerNoTextBox.TabIndex = 1;
      this.customerNoTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      // 
      // customerNoLabel
      // 
      this.customerNoLabel.Location = new Point(3, 49);
      this.customerNoLabel.Name = "customerNoLabel";
      this.customerNoLabel.Size = new Size(114, 20);
      this.customerNoLabel.Text = "customer no.";
      // 
      // cleaningDateTextBox
      // 
      this.cleaningDateTextBox.Location = new Point(120, 69);
      this.cleaningDateTextBox.MaxLength = 10;
      this.cleaningDateTextBox.Name = "cleaningDateTextBox";
      this.cleaningDateTextBox.SelectTextOnFocus = true;
      this.cleaningDateTextBox.Size = new Size(114, 21);
      this.cleaningDateTextBox.TabIndex = 3;
      this.cleaningDateTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      // 
      // cleaningDateLabel
      // 
      this.cleaningDateLabel.Location = new Point(3, 72);
      this.cleaningDateLabel.Name = "cleaningDateLabel";
      this.cleaningDateLabel.Size = new Size(114, 20);
      this.cleaningDateLabel.Text = "cleaning date";
      // 
      // okButton
      // 
      this.okButton.Location = new Point(3, 225);
      this.okButton.Name = "okButton";
      this.okButton.Size = new Size(44, 20);
      this.okButton.TabIndex = 8;
      this.okButton.Text = "OK";
      this.okButton.Click += new EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new Point(50, 225);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(44, 20);
      this.cancelButton.TabIndex = 9;
      this.cancelButton.Text = " Abbr.";
      this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
      // 
      // changeBarcodeButton
      // 
      this.changeBarcodeButton.Location = new Point(97, 225);
      this.changeBarcodeButton.Name = "changeBarcodeButton";
      this.changeBarcodeButton.Size = new Size(44, 20);
      this.changeBarcodeButton.TabIndex = 10;
      this.changeBarcodeButton.Text = "CB";
      this.changeBarcodeButton.Click += new EventHandler(this.changeBarcodeButton_Click);
      // 
      // workInfoButton
      // 
      this.workInfoButton.Location = new Point(191, 225);
      this.workInfoButton.Name = "workInfoButton";
      this.workInfoButton.Size = new Size(43, 20);
      this.workInfoButton.TabIndex = 12;
      this.workInfoButton.Text = "bd";
      this.workInfoButton.Click += new EventHandler(this.workInfoButton_Click);
      // 
      // productNumberLabel
      // 
      this.productNumberLabel.Location = new Point(3, 118);
      this.productNumberLabel.Name = "productNumberLabel";
      this.productNumberLabel.Size = new Size(114, 20);
      this.productNumberLabel.Text = "product no.";
      // 
      // productNumberTextBox
      // 
      this.productNumberTextBox.Location = new Point(120, 115);
      this.productNumberTextBox.MaxLength = 18;
      this.productNumberTextBox.Name = "productNumberTextBox";
      this.productNumberTextBox.SelectTextOnFocus = true;
      this.productNumberTextBox.Size = new Size(114, 21);
      this.productNumberTextBox.TabIndex = 5;
      this.productNumberTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      this.productNumberTextBox.TextChanged += new EventHandler(this.productNumberTextBox_TextChanged);
      // 
      // productDescriptionValueLabel
      // 
      this.productDescriptionValueLabel.Location = new Point(3, 138);
      this.productDescriptionValueLabel.Name = "productDescriptionValueLabel";
      this.productDescriptionValueLabel.Size = new Size(228, 17);
      this.productDescriptionValueLabel.Text = "--";
      this.productDescriptionValueLabel.TextAlign = ContentAlignment.TopRight;
      // 
      // contentDescriptionLabel
      // 
      this.contentDescriptionLabel.Location = new Point(3, 178);
      this.contentDescriptionLabel.Name = "contentDescriptionLabel";
      this.contentDescriptionLabel.Size = new Size(228, 19);
      this.contentDescriptionLabel.Text = "--";
      this.contentDescriptionLabel.TextAlign = ContentAlignment.TopRight;
      // 
      // contentProductTextBox
      // 
      this.contentProductTextBox.Location = new Point(120, 156);
      this.contentProductTextBox.MaxLength = 18;
      this.contentProductTextBox.Name = "contentProductTextBox";
      this.contentProductTextBox.SelectTextOnFocus = true;
      this.contentProductTextBox.Size = new Size(114, 21);
      this.contentProductTextBox.TabIndex = 6;
      this.contentProductTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      this.contentProductTextBox.TextChanged += new EventHandler(this.contentProductTextBox_TextChanged);
      // 
      // contentProductLabel
      // 
      this.contentProductLabel.Location = new Point(3, 159);
      this.contentProductLabel.Name = "contentProductLabel";
      this.contentProductLabel.Size = new Size(114, 20);
      this.contentProductLabel.Text = "content product";
      // 
      // contentQuantityLabel
      // 
      this.contentQuantityLabel.Location = new Point(3, 201);
      this.contentQuantityLabel.Name = "contentQuantityLabel";
      this.contentQuantityLabel.Size = new Size(114, 20);
      this.contentQuantityLabel.Text = "content quant.";
      // 
      // contentQantityTextBox
      // 
      this.contentQantityTextBox.Location = new Point(120, 198);
      this.contentQantityTextBox.MaxLength = 14;
      this.contentQantityTextBox.Name = "contentQantityTextBox";
      this.contentQantityTextBox.SelectTextOnFocus = true;
      this.contentQantityTextBox.Size = new Size(78, 21);
      this.contentQantityTextBox.TabIndex = 7;
      this.contentQantityTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      // 
      // contentQULabel
      // 
      this.contentQULabel.Location = new Point(198, 201);
      this.contentQULabel.Name = "contentQULabel";
      this.contentQULabel.Size = new Size(36, 20);
      this.contentQULabel.Text = "ZLF";
      this.contentQULabel.TextAlign = ContentAlignment.TopCenter;
      // 
      // nextImpDateLabel
      // 
      this.nextImpDateLabel.Location = new Point(3, 95);
      this.nextImpDateLabel.Name = "nextImpDateLabel";
      this.nextImpDateLabel.Size = new Size(114, 20);
      this.nextImpDateLabel.Text = "next imp date";
      // 
      // nextImpDateTextBox
      // 
      this.nextImpDateTextBox.Location = new Point(120, 92);
      this.nextImpDateTextBox.MaxLength = 10;
      this.nextImpDateTextBox.Name = "nextImpDateTextBox";
      this.nextImpDateTextBox.SelectTextOnFocus = true;
      this.nextImpDateTextBox.Size = new Size(114, 21);
      this.nextImpDateTextBox.TabIndex = 4;
      this.nextImpDateTextBox.TextBoxType = TextBoxType.AlphaNumeric;
      // 
      // messageButton
      // 
      this.messageButton.Location = new Point(144, 225);
      this.messageButton.Name = "messageButton";
      this.messageButton.Size = new Size(44, 20);
      this.messageButton.TabIndex = 11;
      this.messageButton.Text = "msg";
      this.messageButton.Click += new EventHandler(this.messageButton_Click);
      // 
      // searchCustomerButton
      // 
      this.searchCustomerButton.Location = new Point(214, 46);
      this.searchCustomerButton.Name = "searchCustomerButton";
      this.searchCustomerButton.Size = new Size(20, 21);
      this.searchCustomerButton.TabIndex = 2;
      this.searchCustomerButton.Text = "?";
      this.searchCustomerButton.Click += new EventHandler(this.searchCustomerButton_Click);
      // 
      // MdmInputIcebinDataView
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.messageButton);
      this.Controls.Add(this.contentQULabel);
      this.Controls.Add(this.contentQantityTextBox);
      this.Controls.Add(this.contentQuantityLabel);
      this.Controls.Add(this.contentDescriptionLabel);
      this.Controls.Add(this.contentProductTextBox);
      this.Controls.Add(this.contentProductLabel);
      this.Controls.Add(this.productDescriptionValueLabel);
      this.Controls.Add(this.productNumberTextBox);
      this.Controls.Add(this.productNumberLabel);
      this.Controls.Add(this.changeBarcodeButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.workInfoButton);
      this.Controls.Add(this.cleaningDateLabel);
      this.Controls.Add(this.cleaningDateTextBox);
      this.Controls.Add(this.customerNoLabel);
      this.Controls.Add(this.customerNoTextBox);
      this.Controls.Add(this.noLabel);
      this.Controls.Add(this.numberTextBox);
      this.Controls.Add(this.barcodeValueLabel);
      this.Controls.Add(this.barcodeLabel);
      this.Controls.Add(this.searchCustomerButton);
      this.Controls.Add(this.nextImpDateLabel);
      this.Controls.Add(this.nextImpDateTextBox);
      this.Name = "MdmInputIcebinDataView";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
