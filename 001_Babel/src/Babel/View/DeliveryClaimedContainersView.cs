/*
 * Adds four buttons below the base view's content and exposes their clicks as parameterless
 * delegate fields that a controller assigns. Each click handler calls its delegate only when one
 * is set, so an unassigned button does nothing. Setter-only properties let the controller change
 * button captions and enable or disable select-product and print. BarcodeMode switches between a
 * full layout and a scan-only layout that hides the buttons, the inherited product list and the
 * delivery and quantity labels, and moves bc down to y 100.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
  /// <summary>
  /// Summary description for DeliveryClaimedContainersView,
  /// </summary>
  public class DeliveryClaimedContainersView : DeliveryHandlerView
  {
    #region Members

    /// <summary>
    /// Designer container. Dispose releases it only when disposing is true and it was created.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private CustomControls.BabelButton selectProductButton;
    private CustomControls.BabelButton printButton;
    private CustomControls.BabelButton saveButton;
    private CustomControls.BabelButton cancelButton;

    /// <summary>
    /// EventHandler für SelectProduct button click
    /// </summary>
    public delegate void SelectProductButtonClickedEventHandler();
    /// <summary>
    /// EventHandler für print button click
    /// </summary>
    public delegate void PrintButtonClickedEventHandler();
    /// <summary>
    /// EventHandler für save button click
    /// </summary>
    public delegate void SaveButtonClickedEventHandler();
    /// <summary>
    /// EventHandler für cancel button click
    /// </summary>
    public delegate void CancelButtonClickedEventHandler();

    /// <summary>
    /// EventHandler für SelectProduct button click
    /// </summary>
    public SelectProductButtonClickedEventHandler SelectProductButtonClicked = null;
    /// <summary>
    /// EventHandler für print button click
    /// </summary>
    public PrintButtonClickedEventHandler PrintButtonClicked = null;
    /// <summary>
    /// EventHandler für save button click
    /// </summary>
    public SaveButtonClickedEventHandler SaveButtonClicked = null;
    /// <summary>
    /// EventHandler für cancel button click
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
      this.selectProductButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.printButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.saveButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
      this.SuspendLayout();
      // 
      // selectProductButton
      // 
      this.selectProductButton.Location = new System.Drawing.Point(3, 200);
      this.selectProductButton.Name = "selectProductButton";
      this.selectProductButton.Size = new System.Drawing.Size(114, 20);
      this.selectProductButton.TabIndex = 3;
      this.selectProductButton.Text = "select product";
      this.selectProductButton.Click += new System.EventHandler(this.selectProductButton_Click);
      // 
      // printButton
      // 
      this.printButton.Location = new System.Drawing.Point(120, 200);
      this.printButton.Name = "printButton";
      this.printButton.Size = new System.Drawing.Size(114, 20);
      this.printButton.TabIndex = 4;
      this.printButton.Text = "print";
      this.printButton.Click += new System.EventHandler(this.printButton_Click);
      // 
      // saveButton
      // 
      this.saveButton.Location = new System.Drawing.Point(3, 225);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new System.Drawing.Size(114, 20);
      this.saveButton.TabIndex = 5;
      this.saveButton.Text = "save";
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(120, 225);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(114, 20);
      this.cancelButton.TabIndex = 6;
      this.cancelButton.Text = "cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // DeliveryClaimedContainersView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.saveButton);
      this.Controls.Add(this.selectProductButton);
      this.Controls.Add(this.printButton);
      this.Name = "DeliveryClaimedContainersView";
      this.ResumeLayout(false);

    }
    #endregion

    #endregion

    #region Construction and Finalization

    /// <summary>
    /// Starts true to match the layout InitializeComponent builds, in which every control is
    /// visible.
    /// </summary>
    private bool barcodeMode = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public DeliveryClaimedContainersView()
    {
      InitializeComponent();
      // Called only after InitializeComponent has created and added the four buttons.
      AddBarcodeBox();
    }

    private void selectProductButton_Click(object sender, EventArgs e)
    {
      // The delegate fields start null, and the controller may leave some of them unassigned.
      if (SelectProductButtonClicked != null)
      {
        SelectProductButtonClicked();
      }
    }

    private void printButton_Click(object sender, EventArgs e)
    {
      if (PrintButtonClicked != null)
      {
        PrintButtonClicked();
      }
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
      if (SaveButtonClicked != null)
      {
        SaveButtonClicked();
      }
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      if (CancelButtonClicked != null)
      {
        CancelButtonClicked();
      }
    }

    #endregion

    #region View properties

    /// <summary>
    /// Write-only: the controller sets captions here and cannot read them back.
    /// </summary>
    public string SaveButtonText
    { set { this.saveButton.Text = value; } }

    public string CancelButtonText
    { set { this.cancelButton.Text = value; } }

    public string ChangeProductButtonText
    { set { this.selectProductButton.Text = value; } }

    public string PrintButtonText
    { set { this.printButton.Text = value; } }


    /// <summary>
    /// Only select-product and print can be disabled through this view, so save and cancel stay
    /// enabled.
    /// </summary>
    public bool ChangeProductEnabled
    { set { this.selectProductButton.Enabled = value; } }

    public bool PrintEnabled
    { set { this.printButton.Enabled = value; } }

    public bool BarcodeMode
    {
      get
      {
        return this.barcodeMode;
      }
      set
      {
        // The field is updated and the layout applied on every set, even when the value is
        // unchanged.
        this.barcodeMode = value;

        if (!value)
        {
          // Scan-only layout: every control listed is hidden and bc moves from the top to y 100.
          this.selectProductButton.Visible = false;
          this.printButton.Visible = false;
          this.saveButton.Visible = false;
          this.cancelButton.Visible = false;
          this.ProductList.Visible = false;
          this.deliveryNoValueLabel.Visible = false;
          this.deliveryNoLabel.Visible = false;
          this.scannedQuantityLabel.Visible = false;
          this.scannedQuantityValueLabel.Visible = false;
          this.bc.Location = new Point(0, 100);
        }
        else
        {
          // Restores the full layout by showing each control hidden above and returning bc to the
          // origin.
          this.selectProductButton.Visible = true;
          this.printButton.Visible = true;
          this.saveButton.Visible = true;
          this.cancelButton.Visible = true;
          this.ProductList.Visible = true;
          this.deliveryNoValueLabel.Visible = true;
          this.deliveryNoLabel.Visible = true;
          this.scannedQuantityLabel.Visible = true;
          this.scannedQuantityValueLabel.Visible = true;
          this.bc.Location = new Point(0, 0);
        }
      }
    }

    #endregion
  }
}
