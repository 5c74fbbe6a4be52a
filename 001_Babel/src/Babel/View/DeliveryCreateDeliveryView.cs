/*
 * A Windows Forms view for entering the data of a new delivery: customer number, plant, sales
 * organisation, distribution channel, division, sales document type, and customer PO number and
 * date. Callers set label and button captions through write-only properties, read and write field
 * values through get/set properties, and learn of button clicks through two public delegate fields
 * that the click handlers invoke. The customer number has two controls placed at the same spot, a
 * text box and a combo box; CustomerIsCombo picks the visible one, and CustomerNumber and
 * SetInputFocus follow that choice. The sales document type combo has no items until
 * AddSalesDocumentType fills it, so a value can only be selected after that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
    public class DeliveryCreateDeliveryView : Vallalor.Babel.Controls.BabelView
    {
        private System.ComponentModel.IContainer components;
        private CustomControls.BabelTextBox customerNoTextBox;
        private CustomControls.BabelTextBox plantTextBox;
        private CustomControls.BabelTextBox salesOrganisationTextBox;
        private CustomControls.BabelTextBox distributionChannelTextBox;
        private CustomControls.BabelTextBox divisionTextBox;
        private CustomControls.BabelTextBox customerPoNumberTextBox;
        private CustomControls.BabelTextBox customerPoDateTextBox;
        private ComboBox salesDocumentTypeComboBox;
        private CustomControls.BabelButton searchCustomerButton;
        private CustomControls.BabelButton okButton;
        private Label customerNoLabel;
        private Label plantLabel;
        private Label salesOrganisationLabel;
        private Label divisionLabel;
        private Label distributionChannelLabel;
        private Label salesDocumentTypeLabel;
        private Label customerPoNumberLabel;
        private Label customerPoDateLabel;
        /// <summary>
        /// Shares location (134, 5) with customerNoTextBox; CustomerIsCombo keeps exactly one of
        /// the two visible.
        /// </summary>
        private ComboBox customerNoComboBox;

        public DeliveryCreateDeliveryView()
        {
            InitializeComponent();

            // The handlers are not declared here, so they come from the base view; they can only
            // be attached after InitializeComponent has created the combo boxes.
            this.salesDocumentTypeComboBox.KeyDown +=
                new KeyEventHandler(this.comboBox_KeyDown);
            this.salesDocumentTypeComboBox.KeyPress +=
               new KeyPressEventHandler(this.comboBox_KeyPress);

            this.customerNoComboBox.KeyDown +=
                new KeyEventHandler(this.comboBox_KeyDown);
            this.customerNoComboBox.KeyPress +=
               new KeyPressEventHandler(this.comboBox_KeyPress);
        }

        private void searchCustomerButton_Click(object sender, EventArgs e)
        {
            // Invoking a null delegate would throw, so with no subscriber the click does nothing.
            if (SearchCustomerButtonClicked != null)
            {
                SearchCustomerButtonClicked();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Same guard as the search button: an unassigned OkButtonClicked makes the click a
            // no-op.
            if (OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }

        public string CustomerNoLabelText
        {
            set
            {
                this.customerNoLabel.Text = value;
            }
        }

        public string PlantLabelText
        {
            set
            {
                this.plantLabel.Text = value;
            }
        }

        public string SalesOrganisationLabelText
        {
            set
            {
                this.salesOrganisationLabel.Text = value;
            }
        }

        public string DistributionChannelLabelText
        {
            set
            {
                this.distributionChannelLabel.Text = value;
            }
        }

        public string DivisionLabelText
        {
            set
            {
                this.divisionLabel.Text = value;
            }
        }

        public string SalesDocumentTypeLabelText
        {
            set
            {
                this.salesDocumentTypeLabel.Text = value;
            }
        }

        public string CustomerPoNumberLabelText
        {
            set
            {
                this.customerPoNumberLabel.Text = value;
            }
        }

        public string CustomerPoDateLabelText
        {
            set
            {
                this.customerPoDateLabel.Text = value;
            }
        }

        public string SearchCustomerButtonText
        {
            set
            {
                this.searchCustomerButton.Text = value;
            }
        }

        public string OkButtonText
        {
            set
            {
                this.okButton.Text = value;
            }
        }

        public bool SearchCustomerVisible
        {
            set
            {
                this.searchCustomerButton.Visible = value;
            }
        }

        /// <summary>
        /// Reads from whichever control CustomerIsCombo says is shown. In combo mode with nothing
        /// selected the result is string.Empty rather than null; otherwise it is the selected
        /// item's ToString().
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                if (this.CustomerIsCombo)
                {
                    if (this.customerNoComboBox.SelectedItem != null)
                    {
                        return this.customerNoComboBox.SelectedItem.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return this.customerNoTextBox.Text;
                }
            }
            set
            {
                if (this.CustomerIsCombo)
                {
                    // A value not already among the combo's items is ignored and the previous
                    // selection stays, so items must exist before a number can be set in combo
                    // mode.
                    if (this.customerNoComboBox.Items.Contains(value))
                    {
                        this.customerNoComboBox.SelectedItem = value;
                    }
                }
                else
                {
                    this.customerNoTextBox.Text = value;
                }
            }
        }

        /// <summary>
        /// The getter reads only the combo box, but the setter writes both controls, so the two
        /// stay equal and the getter is right in either mode.
        /// </summary>
        public bool CustomerIsEnabled
        {
            get
            {
                return this.customerNoComboBox.Enabled;
            }
            set
            {
                this.customerNoComboBox.Enabled = this.customerNoTextBox.Enabled = value;
            }
        }

        public string SalesOrganisation
        {
            get
            {
                return this.salesOrganisationTextBox.Text;
            }
            set
            {
                this.salesOrganisationTextBox.Text = value;
            }
        }

        public string DistributionChannel
        {
            get
            {
                return this.distributionChannelTextBox.Text;
            }
            set
            {
                this.distributionChannelTextBox.Text = value;
            }
        }

        public string Division
        {
            get
            {
                return this.divisionTextBox.Text;
            }
            set
            {
                this.divisionTextBox.Text = value;
            }
        }

        public string Plant
        {
            get
            {
                return this.plantTextBox.Text;
            }
            set
            {
                this.plantTextBox.Text = value;
            }
        }

        /// <summary>
        /// The getter reports the combo's Visible flag, so this property is both the mode switch
        /// and its stored state.
        /// </summary>
        public bool CustomerIsCombo
        {
            get
            {
                return this.customerNoComboBox.Visible;
            }
            set
            {
                this.customerNoComboBox.Visible = value;
                this.customerNoTextBox.Visible = !value;
                // The search button is hidden with the text box it sits beside at (214, 5). A
                // later SearchCustomerVisible call can still change it independently.
                this.searchCustomerButton.Visible = !value;
            }
        }

        /// <summary>
        /// The `as` cast yields null when nothing is selected or the selected item is not a
        /// SalesDocumentType.
        /// </summary>
        public SalesDocumentType SalesDocumentType
        {
            get
            {
                return this.salesDocumentTypeComboBox.SelectedItem as SalesDocumentType;
            }
            set
            {
                // As with CustomerNumber, a value missing from the items leaves the current
                // selection unchanged instead of adding it.
                if (this.salesDocumentTypeComboBox.Items.Contains(value))
                {
                    this.salesDocumentTypeComboBox.SelectedItem = value;
                }
            }
        }

        public string CustomerPoNumber
        {
            get
            {
                return this.customerPoNumberTextBox.Text;
            }
            set
            {
                this.customerPoNumberTextBox.Text = value;
            }
        }

        public string CustomerPoDate
        {
            get
            {
                return this.customerPoDateTextBox.Text;
            }
            set
            {
                this.customerPoDateTextBox.Text = value;
            }
        }

        /// <summary>
        /// Also drops the current selection, so SalesDocumentType returns null until an added item
        /// is selected again.
        /// </summary>
        public void ClearSalesDocumentTypes()
        {
            this.salesDocumentTypeComboBox.Items.Clear();
        }

        public void AddSalesDocumentType(SalesDocumentType docType)
        {
            // Contains compares with Equals, so adding the same document type twice leaves one
            // entry and repeated filling does not duplicate the list.
            if (!this.salesDocumentTypeComboBox.Items.Contains(docType))
            {
                this.salesDocumentTypeComboBox.Items.Add(docType);
            }
        }

        /// <summary>
        /// Only assigns the base class's Control2Focus; call it after CustomerIsCombo is set, or
        /// the hidden customer control becomes the focus target.
        /// </summary>
        public void SetInputFocus()
        {
            if (this.CustomerIsCombo)
            {
                this.Control2Focus = this.customerNoComboBox;
            }
            else
            {
                this.Control2Focus = this.customerNoTextBox;
            }
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose, not during finalisation; the base
        /// call then disposes the child controls.
        /// </summary>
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
            this.customerNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.plantTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.salesOrganisationTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.distributionChannelTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.divisionTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.customerPoNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.customerPoDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.salesDocumentTypeComboBox = new System.Windows.Forms.ComboBox();
            this.searchCustomerButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.customerNoLabel = new System.Windows.Forms.Label();
            this.plantLabel = new System.Windows.Forms.Label();
            this.salesOrganisationLabel = new System.Windows.Forms.Label();
            this.divisionLabel = new System.Windows.Forms.Label();
            this.distributionChannelLabel = new System.Windows.Forms.Label();
            this.salesDocumentTypeLabel = new System.Windows.Forms.Label();
            this.customerPoNumberLabel = new System.Windows.Forms.Label();
            this.customerPoDateLabel = new System.Windows.Forms.Label();
            this.customerNoComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // customerNoTextBox
            // 
            this.customerNoTextBox.Location = new System.Drawing.Point(134, 5);
            this.customerNoTextBox.MaxLength = 20;
            this.customerNoTextBox.Name = "customerNoTextBox";
            this.customerNoTextBox.SelectTextOnFocus = true;
            this.customerNoTextBox.Size = new System.Drawing.Size(79, 21);
            this.customerNoTextBox.TabIndex = 0;
            this.customerNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // plantTextBox
            // 
            this.plantTextBox.Enabled = false;
            this.plantTextBox.Location = new System.Drawing.Point(134, 31);
            this.plantTextBox.MaxLength = 4;
            this.plantTextBox.Name = "plantTextBox";
            this.plantTextBox.SelectTextOnFocus = true;
            this.plantTextBox.Size = new System.Drawing.Size(100, 21);
            this.plantTextBox.TabIndex = 3;
            this.plantTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // salesOrganisationTextBox
            // 
            this.salesOrganisationTextBox.Enabled = false;
            this.salesOrganisationTextBox.Location = new System.Drawing.Point(134, 57);
            this.salesOrganisationTextBox.MaxLength = 4;
            this.salesOrganisationTextBox.Name = "salesOrganisationTextBox";
            this.salesOrganisationTextBox.SelectTextOnFocus = true;
            this.salesOrganisationTextBox.Size = new System.Drawing.Size(100, 21);
            this.salesOrganisationTextBox.TabIndex = 4;
            this.salesOrganisationTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // distributionChannelTextBox
            // 
            this.distributionChannelTextBox.Location = new System.Drawing.Point(134, 83);
            this.distributionChannelTextBox.MaxLength = 2;
            this.distributionChannelTextBox.Name = "distributionChannelTextBox";
            this.distributionChannelTextBox.SelectTextOnFocus = true;
            this.distributionChannelTextBox.Size = new System.Drawing.Size(100, 21);
            this.distributionChannelTextBox.TabIndex = 5;
            this.distributionChannelTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // divisionTextBox
            // 
            this.divisionTextBox.Location = new System.Drawing.Point(134, 109);
            this.divisionTextBox.MaxLength = 2;
            this.divisionTextBox.Name = "divisionTextBox";
            this.divisionTextBox.SelectTextOnFocus = true;
            this.divisionTextBox.Size = new System.Drawing.Size(100, 21);
            this.divisionTextBox.TabIndex = 6;
            this.divisionTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // customerPoNumberTextBox
            // 
            this.customerPoNumberTextBox.Location = new System.Drawing.Point(134, 161);
            this.customerPoNumberTextBox.Name = "customerPoNumberTextBox";
            this.customerPoNumberTextBox.SelectTextOnFocus = true;
            this.customerPoNumberTextBox.Size = new System.Drawing.Size(100, 21);
            this.customerPoNumberTextBox.TabIndex = 8;
            this.customerPoNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // customerPoDateTextBox
            // 
            this.customerPoDateTextBox.Location = new System.Drawing.Point(134, 189);
            this.customerPoDateTextBox.Name = "customerPoDateTextBox";
            this.customerPoDateTextBox.SelectTextOnFocus = true;
            this.customerPoDateTextBox.Size = new System.Drawing.Size(100, 21);
            this.customerPoDateTextBox.TabIndex = 9;
            this.customerPoDateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
            // 
            // salesDocumentTypeComboBox
            // 
            this.salesDocumentTypeComboBox.Location = new System.Drawing.Point(134, 135);
            this.salesDocumentTypeComboBox.Name = "salesDocumentTypeComboBox";
            this.salesDocumentTypeComboBox.Size = new System.Drawing.Size(100, 22);
            this.salesDocumentTypeComboBox.TabIndex = 7;
            // 
            // searchCustomerButton
            // 
            this.searchCustomerButton.Location = new System.Drawing.Point(214, 5);
            this.searchCustomerButton.Name = "searchCustomerButton";
            this.searchCustomerButton.Size = new System.Drawing.Size(20, 21);
            this.searchCustomerButton.TabIndex = 1;
            this.searchCustomerButton.Text = "?";
            this.searchCustomerButton.Click += new System.EventHandler(this.searchCustomerButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // customerNoLabel
            // 
            this.customerNoLabel.Location = new System.Drawing.Point(3, 8);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(122, 20);
            this.customerNoLabel.Text = "customer no.";
            // 
            // plantLabel
            // 
            this.plantLabel.Location = new System.Drawing.Point(3, 34);
            this.plantLabel.Name = "plantLabel";
            this.plantLabel.Size = new System.Drawing.Size(122, 20);
            this.plantLabel.Text = "plant";
            // 
            // salesOrganisationLabel
            // 
            this.salesOrganisationLabel.Location = new System.Drawing.Point(3, 60);
            this.salesOrganisationLabel.Name = "salesOrganisationLabel";
            this.salesOrganisationLabel.Size = new System.Drawing.Size(122, 20);
            this.salesOrganisationLabel.Text = "sales organisation";
            // 
            // divisionLabel
            // 
            this.divisionLabel.Location = new System.Drawing.Point(3, 112);
            this.divisionLabel.Name = "divisionLabel";
            this.divisionLabel.Size = new System.Drawing.Size(122, 20);
            this.divisionLabel.Text = "division";
            // 
            // distributionChannelLabel
            // 
            this.distributionChannelLabel.Location = new System.Drawing.Point(2, 86);
            this.distributionChannelLabel.Name = "distributionChannelLabel";
            this.distributionChannelLabel.Size = new System.Drawing.Size(122, 20);
            this.distributionChannelLabel.Text = "distribution channel";
            // 
            // salesDocumentTypeLabel
            // 
            this.salesDocumentTypeLabel.Location = new System.Drawing.Point(3, 138);
            this.salesDocumentTypeLabel.Name = "salesDocumentTypeLabel";
            this.salesDocumentTypeLabel.Size = new System.Drawing.Size(122, 20);
            this.salesDocumentTypeLabel.Text = "sales documenttype";
            // 
            // customerPoNumberLabel
            // 
            this.customerPoNumberLabel.Location = new System.Drawing.Point(3, 164);
            this.customerPoNumberLabel.Name = "customerPoNumberLabel";
            this.customerPoNumberLabel.Size = new System.Drawing.Size(122, 20);
            this.customerPoNumberLabel.Text = "customer po number";
            // 
            // customerPoDateLabel
            // 
            this.customerPoDateLabel.Location = new System.Drawing.Point(3, 190);
            this.customerPoDateLabel.Name = "customerPoDateLabel";
            this.customerPoDateLabel.Size = new System.Drawing.Size(122, 20);
            this.customerPoDateLabel.Text = "customer po date";
            // 
            // customerNoComboBox
            // 
            this.customerNoComboBox.Location = new System.Drawing.Point(134, 5);
            this.customerNoComboBox.Name = "customerNoComboBox";
            this.customerNoComboBox.Size = new System.Drawing.Size(100, 22);
            this.customerNoComboBox.TabIndex = 2;
            this.customerNoComboBox.TabStop = false;
            // 
            // DeliveryCreateDeliveryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.customerNoComboBox);
            this.Controls.Add(this.customerPoDateLabel);
            this.Controls.Add(this.customerPoNumberLabel);
            this.Controls.Add(this.salesDocumentTypeLabel);
            this.Controls.Add(this.distributionChannelLabel);
            this.Controls.Add(this.divisionLabel);
            this.Controls.Add(this.salesOrganisationLabel);
            this.Controls.Add(this.plantLabel);
            this.Controls.Add(this.customerNoLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.searchCustomerButton);
            this.Controls.Add(this.salesDocumentTypeComboBox);
            this.Controls.Add(this.customerPoDateTextBox);
            this.Controls.Add(this.customerPoNumberTextBox);
            this.Controls.Add(this.divisionTextBox);
            this.Controls.Add(this.distributionChannelTextBox);
            this.Controls.Add(this.salesOrganisationTextBox);
            this.Controls.Add(this.plantTextBox);
            this.Controls.Add(this.customerNoTextBox);
            this.Name = "DeliveryCreateDeliveryView";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Takes no arguments, so subscribers read the entered values back through the view's
        /// properties.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();

        /// <summary>
        /// A public field rather than an event: assigning with = replaces any earlier subscriber,
        /// += adds one, and any caller can invoke or clear it.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void SearchCustomerButtonClickedEventHandler();

        /// <summary>
        /// Invoked by searchCustomerButton_Click, which is reachable only while the search button
        /// is visible, that is in text box mode unless SearchCustomerVisible re-shows it.
        /// </summary>
        public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClicked;
    }
}
