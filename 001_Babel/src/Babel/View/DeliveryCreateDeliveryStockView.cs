/*
 * A Windows Forms view for creating a stock delivery. The receiving plant can be typed as a code
 * in a text box or picked from a combo box of Plant items. A listener is told of each change
 * through ReceivingPlantChangedEvent and SelectedRecPlantChangedEvent. It then calls
 * SetSelectedReceivingPlant or SetEnteredReceivingPlant to copy the value from one control to the
 * other. ClearReceivingPlants must run before AddReceivingPlant: it puts a blank Plant first, and
 * that blank entry becomes the starting selection. The empties checkbox drives whether the
 * confirm-status-change checkbox is visible, through EmtpiesCheckBoxChecked.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// View for creating a new ReplenishmentOrder 
    /// </summary>
    public class DeliveryCreateDeliveryStockView : Controls.BabelView
    {
        #region Controls
        private System.ComponentModel.IContainer components;

        private CustomControls.BabelButton okButton;
        private System.Windows.Forms.Label receivingPlantLabel;
        private System.Windows.Forms.Label purchOrgLabel;
        private System.Windows.Forms.Label purchGroupLabel;
        private System.Windows.Forms.Label supplPlantLabel;
        private System.Windows.Forms.ComboBox receivingPlantComboBox;
        private  CustomControls.BabelTextBox receivingPlantTextBox;
        private  CustomControls.BabelTextBox purchOrgTextBox;
        private  CustomControls.BabelTextBox purchGroupTextBox;
        private  CustomControls.BabelTextBox supplPlantTextBox;
        private System.Windows.Forms.CheckBox emptiesCheckBox;
        private System.Windows.Forms.CheckBox confirmStatusChangeCheckBox;
        #endregion

        #region delegates and events
        /// <summary>
        /// These are public delegate fields, not events, so a subscriber that uses = replaces any
        /// earlier handler, while += combines handlers; each one is invoked only when it is
        /// non-null.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void ReceivingPlantChanged();
        public ReceivingPlantChanged ReceivingPlantChangedEvent;

        public delegate void SelectedRecPlantChanged();
        public SelectedRecPlantChanged SelectedRecPlantChangedEvent;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is never assigned in InitializeComponent, so this branch runs only if
                // something else creates the container.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.receivingPlantLabel = new System.Windows.Forms.Label();
            this.supplPlantLabel = new System.Windows.Forms.Label();
            this.purchOrgLabel = new System.Windows.Forms.Label();
            this.purchGroupLabel = new System.Windows.Forms.Label();
            this.receivingPlantComboBox = new System.Windows.Forms.ComboBox();
            this.receivingPlantTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.supplPlantTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.purchOrgTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.purchGroupTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.emptiesCheckBox = new System.Windows.Forms.CheckBox();
            this.confirmStatusChangeCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // receivingPlantLabel
            // 
            this.receivingPlantLabel.Location = new System.Drawing.Point(3, 8);
            this.receivingPlantLabel.Name = "receivingPlantLabel";
            this.receivingPlantLabel.Size = new System.Drawing.Size(130, 20);
            this.receivingPlantLabel.Text = "receiving plant";
            // 
            // supplPlantLabel
            // 
            this.supplPlantLabel.Location = new System.Drawing.Point(3, 74);
            this.supplPlantLabel.Name = "supplPlantLabel";
            this.supplPlantLabel.Size = new System.Drawing.Size(130, 20);
            this.supplPlantLabel.Text = "supplying plant";
            // 
            // purchOrgLabel
            // 
            this.purchOrgLabel.Location = new System.Drawing.Point(3, 100);
            this.purchOrgLabel.Name = "purchOrgLabel";
            this.purchOrgLabel.Size = new System.Drawing.Size(130, 20);
            this.purchOrgLabel.Text = "purchase organisation";
            // 
            // purchGroupLabel
            // 
            this.purchGroupLabel.Location = new System.Drawing.Point(3, 126);
            this.purchGroupLabel.Name = "purchGroupLabel";
            this.purchGroupLabel.Size = new System.Drawing.Size(130, 20);
            this.purchGroupLabel.Text = "purchase group";
            // 
            // receivingPlantComboBox
            // 
            this.receivingPlantComboBox.DisplayMember = "Description";
            this.receivingPlantComboBox.Location = new System.Drawing.Point(3, 31);
            this.receivingPlantComboBox.Name = "receivingPlantComboBox";
            this.receivingPlantComboBox.Size = new System.Drawing.Size(231, 22);
            this.receivingPlantComboBox.TabIndex = 1;
            this.receivingPlantComboBox.SelectedValueChanged += new System.EventHandler(this.receivingPlantComboBox_SelectedValueChanged);
            // 
            // receivingPlantTextBox
            // 
            this.receivingPlantTextBox.Location = new System.Drawing.Point(134, 5);
            this.receivingPlantTextBox.MaxLength = 4;
            this.receivingPlantTextBox.Name = "receivingPlantTextBox";
            this.receivingPlantTextBox.SelectTextOnFocus = true;
            this.receivingPlantTextBox.Size = new System.Drawing.Size(100, 21);
            this.receivingPlantTextBox.TabIndex = 0;
            this.receivingPlantTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            this.receivingPlantTextBox.TextChanged += new System.EventHandler(this.ReceivingPlantTextBox_TextChanged);
            // 
            // supplPlantTextBox
            // 
            this.supplPlantTextBox.Enabled = false;
            this.supplPlantTextBox.Location = new System.Drawing.Point(134, 71);
            this.supplPlantTextBox.MaxLength = 4;
            this.supplPlantTextBox.Name = "supplPlantTextBox";
            this.supplPlantTextBox.SelectTextOnFocus = true;
            this.supplPlantTextBox.Size = new System.Drawing.Size(100, 21);
            this.supplPlantTextBox.TabIndex = 2;
            this.supplPlantTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            // 
            // purchOrgTextBox
            // 
            this.purchOrgTextBox.Enabled = false;
            this.purchOrgTextBox.Location = new System.Drawing.Point(134, 97);
            this.purchOrgTextBox.MaxLength = 4;
            this.purchOrgTextBox.Name = "purchOrgTextBox";
            this.purchOrgTextBox.SelectTextOnFocus = true;
            this.purchOrgTextBox.Size = new System.Drawing.Size(100, 21);
            this.purchOrgTextBox.TabIndex = 3;
            this.purchOrgTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            // 
            // purchGroupTextBox
            // 
            this.purchGroupTextBox.Location = new System.Drawing.Point(134, 123);
            this.purchGroupTextBox.MaxLength = 3;
            this.purchGroupTextBox.Name = "purchGroupTextBox";
            this.purchGroupTextBox.SelectTextOnFocus = true;
            this.purchGroupTextBox.Size = new System.Drawing.Size(100, 21);
            this.purchGroupTextBox.TabIndex = 4;
            this.purchGroupTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            // 
            // emptiesCheckBox
            // 
            this.emptiesCheckBox.Location = new System.Drawing.Point(3, 152);
            this.emptiesCheckBox.Name = "emptiesCheckBox";
            this.emptiesCheckBox.Size = new System.Drawing.Size(231, 20);
            this.emptiesCheckBox.TabIndex = 5;
            this.emptiesCheckBox.Text = "Empties";
            this.emptiesCheckBox.CheckStateChanged += new System.EventHandler(this.emptiesCheckBox_CheckStateChanged);
            // 
            // confirmStatusChangeCheckBox
            // 
            this.confirmStatusChangeCheckBox.Location = new System.Drawing.Point(3, 178);
            this.confirmStatusChangeCheckBox.Name = "confirmStatusChangeCheckBox";
            this.confirmStatusChangeCheckBox.Size = new System.Drawing.Size(231, 20);
            this.confirmStatusChangeCheckBox.TabIndex = 6;
            this.confirmStatusChangeCheckBox.Text = "Confirm status change";
            // 
            // DeliveryCreateDeliveryStockView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.confirmStatusChangeCheckBox);
            this.Controls.Add(this.emptiesCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.receivingPlantLabel);
            this.Controls.Add(this.supplPlantLabel);
            this.Controls.Add(this.purchOrgLabel);
            this.Controls.Add(this.purchGroupLabel);
            this.Controls.Add(this.receivingPlantComboBox);
            this.Controls.Add(this.receivingPlantTextBox);
            this.Controls.Add(this.supplPlantTextBox);
            this.Controls.Add(this.purchOrgTextBox);
            this.Controls.Add(this.purchGroupTextBox);
            this.Name = "DeliveryCreateDeliveryStockView";
            this.ResumeLayout(false);
        }
        #endregion
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public DeliveryCreateDeliveryStockView()
        {
            InitializeComponent();
            // The key handlers are attached after InitializeComponent because the combo box only
            // exists once that method has run.
            this.receivingPlantComboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            this.receivingPlantComboBox.KeyDown += new KeyEventHandler(comboBox_KeyDown);
        }
        #endregion
        #region event handlers
        private void okButton_Click(object sender, EventArgs e)
        {
            // Without this null check, clicking OK with no subscriber would throw a
            // NullReferenceException.
            if(OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }


        private void emptiesCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                // A user toggle is routed through the EmtpiesCheckBoxChecked setter, so the
                // confirm checkbox is shown or hidden and reset in step with it; writing back the
                // same Checked value does not raise CheckStateChanged again.
                this.EmtpiesCheckBoxChecked = (sender as CheckBox).Checked;
            }
        }

        /// <summary>
        /// Wird ausgelöst, sobald sich der Wert in der receivingPlantTextBox geändert hat.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReceivingPlantTextBox_TextChanged(object sender, EventArgs e)
        {
            // This fires on every keystroke, and also whenever code writes ReceivingPlantText with
            // a different value, for example from SetEnteredReceivingPlant or
            // ClearReceivingPlants.
            if (ReceivingPlantChangedEvent != null)
            {
                ReceivingPlantChangedEvent();
            }
        }

        private void receivingPlantComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // This also fires when code changes the selection, for example from AddReceivingPlant,
            // the ReceivingPlant setter or SetSelectedReceivingPlant.
            if (SelectedRecPlantChangedEvent != null)
            {
                SelectedRecPlantChangedEvent();
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Set method sets the string value of the labels to be show.
        /// </summary>
        public string OkButtonText
        {
            set
            {
                okButton.Text = value;
            }
        }

        public string ReceivingPlantLabelText
        {
            set
            {
                receivingPlantLabel.Text = value;
            }
        }

        public string SupplyingPlantLabelText
        {
            set
            {
                supplPlantLabel.Text = value;
            }
        }

        public string PurchOrgLabelText
        {
            set
            {
                purchOrgLabel.Text = value;
            }
        }

        public string PurchGroupLabelText
        {
            set
            {
                purchGroupLabel.Text = value;
            }
        }

        /// <summary>
        /// The purchase organisation box starts disabled in InitializeComponent, so this setter is
        /// the only way to let the user type in it; the supplying plant box has no such setter and
        /// stays disabled.
        /// </summary>
        public bool PurchOrgEnabled
        {
            set
            {
                this.purchOrgTextBox.Enabled = value;
            }
        }


        public bool PurchGroupEnabled
        {
            set
            {
                this.purchGroupTextBox.Enabled = value;
            }
        }

        public Plant ReceivingPlant
        {
            get
            {
                // The result is null when nothing is selected or when the selected item is not a
                // Plant.
                return receivingPlantComboBox.SelectedItem as Plant;
            }
            set
            {
                // A value that the combo box's Contains does not match is ignored, and the current
                // selection stays as it was.
                if (receivingPlantComboBox.Items.Contains(value))
                {
                    receivingPlantComboBox.SelectedItem = value;
                }
            }
        }

        public string ReceivingPlantText
        {
            get 
            { 
                return receivingPlantTextBox.Text; 
            }
            set 
            { 
                receivingPlantTextBox.Text = value;
            }
        }

        /// <summary>
        /// Get method for the purch org 
        /// Set method for the purch org 
        /// </summary>
        public string PurchOrg
        {
            get
            {
                return purchOrgTextBox.Text;
            }
            set
            {
                purchOrgTextBox.Text =  value;
            }
        }

        /// <summary>
        /// Get method for the purch group
        /// Set method for the purch group
        /// </summary>
        public string PurchGroup
        {
            get
            {
                return purchGroupTextBox.Text;
            }
            set
            {
                purchGroupTextBox.Text = value;
            }
        }

        /// <summary>
        /// Get method for the suppling plant 
        /// Set method for the suppling plant 
        /// </summary>
        public string SupplyingPlant
        {
            get
            {
                return supplPlantTextBox.Text;
            }
            set
            {
               supplPlantTextBox.Text = value;
            }
        }


        public bool EmtpiesCheckBoxChecked
        {
            get
            {
                return emptiesCheckBox.Checked;
            }
            set
            {
                // The chained assignment sets both the empties tick and the visibility of the
                // confirm box to the same value, so the confirm box is visible only while empties
                // is checked.
                emptiesCheckBox.Checked = confirmStatusChangeCheckBox.Visible = value;
                if (!value)
                {
                    // Unchecking empties also clears the hidden confirm box, so
                    // ConfirmStatusChangeCheckBoxChecked then reads false rather than keeping a
                    // stale true.
                    confirmStatusChangeCheckBox.Checked = false;
                }
            }
        }

        public bool ConfirmStatusChangeCheckBoxChecked
        {
            get
            {
                return confirmStatusChangeCheckBox.Checked;
            }
            set
            {
                confirmStatusChangeCheckBox.Checked = value;
            }
        }

        public String EmptiesCheckBoxText
        {
            set
            {
                emptiesCheckBox.Text = value;
            }
        }


        public string ConfirmStatusChangeCheckBoxText
        {
            set
            {
                confirmStatusChangeCheckBox.Text = value;
            }
        }

        #endregion

        #region Methods

        public void ClearReceivingPlants()
        {
            receivingPlantComboBox.Items.Clear();
            // Clearing the items leaves nothing selected, so AddReceivingPlant selects this blank
            // Plant, and it stays the fallback entry ahead of the real plants.
            this.AddReceivingPlant(new Plant());
            // Clearing the text raises ReceivingPlantChangedEvent if the box held text.
            receivingPlantTextBox.Text = string.Empty;
        }

        public void AddReceivingPlant(Plant p)
        {
            if (!receivingPlantComboBox.Items.Contains(p))
            {
                receivingPlantComboBox.Items.Add(p);
                // Only the first plant added to an empty list becomes selected; later additions
                // leave the selection alone.
                if (receivingPlantComboBox.SelectedItem == null)
                {
                    receivingPlantComboBox.SelectedItem = p;
                }
            }
        }

        public void SetSelectedReceivingPlant()
        {
            // The entry is upper-cased because Equals compares case-sensitively, so "ab12" becomes
            // "AB12" and can match an item whose Werks is "AB12".
            string enteredPlant = receivingPlantTextBox.Text.ToUpper();
            bool plantFound = false;
            foreach (object o in receivingPlantComboBox.Items)
            {

                if ((o as Plant).Werks.Equals(enteredPlant))
                {
                    ReceivingPlant = o as Plant;
                    plantFound = true;
                    break;
                }
            }
            if (!plantFound)
            {
                // When there is no match, the blank Plant is assigned; the selection changes only
                // if the combo box's Contains treats it as equal to an existing item.
                ReceivingPlant = new Plant();
            }
        }
        public void SetEnteredReceivingPlant()
        {
            // This copies the selected plant's Werks into the text box, which raises
            // ReceivingPlantChangedEvent again if the text differs.
            this.ReceivingPlantText = ReceivingPlant.Werks;
        }

        public void SetInputFocus()
        {
            this.Control2Focus = this.receivingPlantTextBox;
        }

        #endregion
    }
}
