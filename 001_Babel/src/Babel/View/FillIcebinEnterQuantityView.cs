/*
 * A quantity-entry view for filling an icebin, built on GlEnterQuantityView. It adds a residual
 * quantity field, two unit combo boxes and a preparation-only button. The constructor hides the
 * inherited unit label, batch field and remove button. The inherited add button is repurposed to
 * raise FillButtonClicked. That event and PrepareOnlyButtonClicked both hand the raw Quantity text
 * and residual text to a listener, which must parse and validate them. AddUnit and ClearUnits keep
 * the two unit lists identical, so the same ProductUnit object can be selected in either box.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// View for choosing a quantity in indi unit to be filled into an icebin
    /// </summary>
    public class FillIcebinEnterQuantityView : GlEnterQuantityView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label residualQuantityLabel;
        private CustomControls.BabelTextBox residualQtyBox;
        private CustomControls.BabelButton preparationOnlyButton;
        private ComboBox residualQtyUnitComboBox;
        private ComboBox qtyUnitComboBox;

        public delegate void PrepareOnlyButtonClickedEventHandler(string filledQty, string residualQty);
        public PrepareOnlyButtonClickedEventHandler PrepareOnlyButtonClicked;

        public delegate void FillButtonClickedEventHandler(string filledQty, string residualQty);
        public FillButtonClickedEventHandler FillButtonClicked;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.residualQuantityLabel = new System.Windows.Forms.Label();
            this.residualQtyBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.preparationOnlyButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.residualQtyUnitComboBox = new System.Windows.Forms.ComboBox();
            this.qtyUnitComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // residualQuantityLabel
            // 
            this.residualQuantityLabel.Location = new System.Drawing.Point(3, 123);
            this.residualQuantityLabel.Name = "residualQuantityLabel";
            this.residualQuantityLabel.Size = new System.Drawing.Size(78, 20);
            this.residualQuantityLabel.Text = "residual Q.";
            // 
            // residualQtyBox
            // 
            this.residualQtyBox.Location = new System.Drawing.Point(83, 120);
            this.residualQtyBox.Name = "residualQtyBox";
            this.residualQtyBox.Size = new System.Drawing.Size(95, 21);
            this.residualQtyBox.TabIndex = 2;
            // 
            // residualQtyUnitComboBox
            // 
            this.residualQtyUnitComboBox.Location = new System.Drawing.Point(181, 120);
            this.residualQtyUnitComboBox.Name = "residualQtyUnitComboBox";
            this.residualQtyUnitComboBox.Size = new System.Drawing.Size(53, 21);
            this.residualQtyUnitComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            this.residualQtyUnitComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.residualQtyUnitComboBox.DisplayMember = "Mseh3";
            this.residualQtyUnitComboBox.TabIndex = 3;
            // 
            // qtyUnitComboBox
            // 
            this.qtyUnitComboBox.Location = new System.Drawing.Point(181, 85);
            this.qtyUnitComboBox.Name = "qtyUnitComboBox";
            this.qtyUnitComboBox.Size = new System.Drawing.Size(53, 21);
            this.qtyUnitComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            this.qtyUnitComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.qtyUnitComboBox.DisplayMember = "Mseh3";
            this.qtyUnitComboBox.TabIndex = 1;
            // 
            // preparationOnlyButton
            // 
            this.preparationOnlyButton.Location = new System.Drawing.Point(3, 225);
            this.preparationOnlyButton.Name = "preparationOnlyButton";
            this.preparationOnlyButton.Size = new System.Drawing.Size(231, 20);
            this.preparationOnlyButton.TabIndex = 6;
            this.preparationOnlyButton.Text = "preparation only";
            this.preparationOnlyButton.Click += new System.EventHandler(this.preparationOnlyButton_Click);
            // 
            // FillIcebinEnterQuantityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.preparationOnlyButton);
            this.Controls.Add(this.residualQtyBox);
            this.Controls.Add(this.residualQuantityLabel);
            this.Controls.Add(this.residualQtyUnitComboBox);
            this.Controls.Add(this.qtyUnitComboBox);
            this.Name = "FillIcebinEnterQuantityView";
            this.Controls.SetChildIndex(this.residualQuantityLabel, 0);
            this.Controls.SetChildIndex(this.residualQtyBox, 0);
            this.Controls.SetChildIndex(this.preparationOnlyButton, 0);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FillIcebinEnterQuantityView()
        {
            InitializeComponent();
            // These hide inherited parts of the base view that this form does not use.
            this.unitLabel.Visible = false;
            this.BatchVisible = false;
            this.RemoveButtonVisible = false;
        }

        private void preparationOnlyButton_Click(object sender, EventArgs e)
        {
            if (PrepareOnlyButtonClicked != null)
            {
                // Both values are passed as unparsed text and may be empty.
                PrepareOnlyButtonClicked(this.Quantity, this.residualQtyBox.Text);
            }
        }

        /// <summary>
        /// The base handler is not called, so a click on the inherited add button only raises
        /// FillButtonClicked.
        /// </summary>
        protected override void addButton_Click(object sender, EventArgs e)
        {
            if(FillButtonClicked != null)
            {
                FillButtonClicked(this.Quantity, this.residualQtyBox.Text);
            }
        }

        #region Properties

        /// <summary>
        /// Clearing both lists also drops their selections, so SelectedQtyUnit and
        /// SelectedResidualQtyUnit return null until a unit is selected again.
        /// </summary>
        public void ClearUnits()
        {
            this.qtyUnitComboBox.Items.Clear();
            this.residualQtyUnitComboBox.Items.Clear();
        }

        public void AddUnit(ProductUnit unit)
        {
            // The same ProductUnit instance goes into both lists, so one object can be passed to
            // either selection setter and pass its Contains check.
            this.qtyUnitComboBox.Items.Add(unit);
            this.residualQtyUnitComboBox.Items.Add(unit);
        }

        /// <summary>
        /// SelectedUnit
        /// </summary>
        public ProductUnit SelectedQtyUnit
        {
            get
            {
                return this.qtyUnitComboBox.SelectedItem as ProductUnit;
            }
            set
            {
                // A unit that is not in the list is ignored, and the current selection is kept.
                if (this.qtyUnitComboBox.Items.Contains(value))
                {
                    this.qtyUnitComboBox.SelectedItem = value;
                }
            }
        }

        public ProductUnit SelectedResidualQtyUnit
        {
            get
            {
                return this.residualQtyUnitComboBox.SelectedItem as ProductUnit;
            }
            set
            {
                // This follows the same rule as SelectedQtyUnit: a unit must first be added with
                // AddUnit before it can be selected here.
                if (this.residualQtyUnitComboBox.Items.Contains(value))
                {
                    this.residualQtyUnitComboBox.SelectedItem = value;
                }
            }
        }

        public string ResidualQty
        {
            get
            {
                return this.residualQtyBox.Text;
            }
            set
            {
                this.residualQtyBox.Text = value;
            }
        }
    

        public string ResidualQtyLabelText
        {
            set
            {
                residualQuantityLabel.Text = value;
            }
        }

        public string PreparationButtonText
        {
            set
            {
                preparationOnlyButton.Text = value;
            }
        }
        #endregion
    }
}
