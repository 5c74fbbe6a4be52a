/*
 * Collects a document number and an order reason for a delivery claim and passes them to a
 * controller through delegate fields. The controller fills the reason combo box with OrderReason
 * objects through ClearOrderReasons and AddOrderReason, can hide the number field or the reason
 * controls, and calls SetInputFocus to pick which one receives focus. OK reports the typed number
 * and the selected reason's Augru value, Cancel reports nothing, and both empty the number field
 * after the controller has handled them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
  /// <summary>
  /// Summary description for DeliveryEnterClaimDataView,
  /// </summary>
  public class DeliveryEnterClaimDataView : BabelView
  {
    #region Members

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label documentNumberLabel;
    private CustomControls.BabelTextBox documentNumberTextBox;
    private System.Windows.Forms.Label reasonLabel;
    private CustomControls.BabelButton okButton;
    private CustomControls.BabelButton cancelButton;
    /// <summary>
    /// Holds OrderReason objects. OK reports their Augru value, while Description returns the
    /// object itself.
    /// </summary>
    private System.Windows.Forms.ComboBox descriptionComboBox;

    /// <summary>
    /// EventHandler für OK button click
    /// </summary>
    /// <param name="number">Document Number</param>
    /// <param name="text">Order reason</param>
    public delegate void OkButtonClickedEventHandler(string number, string text);
    /// <summary>
    /// EventHandler für Cancel button click
    /// </summary>
    public delegate void CancelButtonClickedEventHandler();

    /// <summary>
    /// EventHandler für OK button click
    /// </summary>
    public OkButtonClickedEventHandler OkButtonClicked = null;
    /// <summary>
    /// EventHandler für Cancel button click
    /// </summary>
    public CancelButtonClickedEventHandler CancelButtonClicked = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.documentNumberLabel = new System.Windows.Forms.Label();
      this.reasonLabel = new System.Windows.Forms.Label();
      this.descriptionComboBox = new System.Windows.Forms.ComboBox();
      this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.documentNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
      this.SuspendLayout();
      // 
      // documentNumberLabel
      // 
      this.documentNumberLabel.Location = new System.Drawing.Point(3, 35);
      this.documentNumberLabel.Name = "documentNumberLabel";
      this.documentNumberLabel.Size = new System.Drawing.Size(231, 20);
      this.documentNumberLabel.Text = "document number";
      // 
      // reasonLabel
      // 
      this.reasonLabel.Location = new System.Drawing.Point(3, 93);
      this.reasonLabel.Name = "reasonLabel";
      this.reasonLabel.Size = new System.Drawing.Size(231, 20);
      this.reasonLabel.Text = "reason";
      // 
      // descriptionComboBox
      // 
      this.descriptionComboBox.Location = new System.Drawing.Point(3, 113);
      this.descriptionComboBox.Name = "descriptionComboBox";
      this.descriptionComboBox.Size = new System.Drawing.Size(231, 22);
      this.descriptionComboBox.TabIndex = 2;
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(3, 225);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(231, 20);
      this.cancelButton.TabIndex = 4;
      this.cancelButton.Text = "cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // okButton
      // 
      this.okButton.Location = new System.Drawing.Point(3, 175);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(231, 20);
      this.okButton.TabIndex = 3;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // documentNumberTextBox
      // 
      this.documentNumberTextBox.Location = new System.Drawing.Point(3, 55);
      this.documentNumberTextBox.MaxLength = 10;
      this.documentNumberTextBox.Name = "documentNumberTextBox";
      this.documentNumberTextBox.SelectTextOnFocus = true;
      this.documentNumberTextBox.Size = new System.Drawing.Size(231, 21);
      this.documentNumberTextBox.TabIndex = 1;
      this.documentNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.notendundbstnk;
      // 
      // DeliveryEnterClaimDataView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.descriptionComboBox);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.reasonLabel);
      this.Controls.Add(this.documentNumberTextBox);
      this.Controls.Add(this.documentNumberLabel);
      this.Name = "DeliveryEnterClaimDataView";
      this.ResumeLayout(false);
    }
    #endregion

    #endregion

    #region Construction and Finalization

    /// <summary>
    /// Constructor
    /// </summary>
    public DeliveryEnterClaimDataView()
    {
      // The key handlers are attached only after InitializeComponent has created the combo box.
      InitializeComponent();

      //Add a keydown event.
      descriptionComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
      // Add a KeyPress event.
      descriptionComboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
    }

    #endregion

    #region Close Button Methods

    private void okButton_Click(object sender, EventArgs e)
    {
      if (OkButtonClicked != null)
      {
        // Example: with no reason selected, the handler receives the typed number and an empty
        // string, not null.
        string id = string.Empty;
        if (descriptionComboBox.SelectedItem != null)
          id = (descriptionComboBox.SelectedItem as OrderReason).Augru;
        OkButtonClicked(documentNumberTextBox.Text, id);

        // Cleared after the callback so the handler still sees the entered value. If no handler is
        // assigned, the text stays.
        documentNumberTextBox.Text = string.Empty;
      }
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      if (CancelButtonClicked != null)
      {
        CancelButtonClicked();
        documentNumberTextBox.Text = string.Empty;
      }
    }
    #endregion

    #region View properties

    public string DocumentNumberLabelText
    { set { this.documentNumberLabel.Text = value; } }

    public bool DocumentNumberLabelVisible
    { set { this.documentNumberLabel.Visible = value; } }

    public string DescriptionLabelText
    { set { this.reasonLabel.Text = value; } }

    public string OkButtonText
    { set { this.okButton.Text = value; } }

    public string CancelButtonText
    { set { this.cancelButton.Text = value; } }

    /// <summary>
    /// Reads and writes the text box directly. MaxLength, set in InitializeComponent, limits typed
    /// input to 10 characters.
    /// </summary>
    public string DocumentNumber
    {
      get { return this.documentNumberTextBox.Text; }
      set { this.documentNumberTextBox.Text = value; }
    }

    public bool DocumentNumberVisible
    {
      set { this.documentNumberTextBox.Visible = value; }
    }

    public bool OrderReasonsVisible
    {
      get { return descriptionComboBox.Visible; }
      set
      {
        // Shows or hides the label together with the combo box, while the getter reads only the
        // combo box.
        descriptionComboBox.Visible = reasonLabel.Visible = value;
      }
    }

    public OrderReason Description
    {
      get
      {
        // Returns null when nothing is selected or when the selected item is not an OrderReason.
        if (descriptionComboBox.SelectedItem != null)
          return descriptionComboBox.SelectedItem as OrderReason;
        else
          return null;
      }
    }

    #endregion

    #region View methods

    public void ClearOrderReasons()
    {
      descriptionComboBox.SelectedItem = null;
      descriptionComboBox.Items.Clear();
    }

    public void AddOrderReason(OrderReason reason)
    {
      // Items appear in the order they are added, and the combo box displays each one through its
      // ToString.
      descriptionComboBox.Items.Add(reason);
    }

    #endregion


    internal void SetInputFocus()
    {
      // Focus goes to the number field when it is visible and otherwise to the reason combo box.
      // Control2Focus is inherited from BabelView.
      if (documentNumberTextBox.Visible)
        Control2Focus = documentNumberTextBox;
      else
        Control2Focus = descriptionComboBox;
    }
  }
}
