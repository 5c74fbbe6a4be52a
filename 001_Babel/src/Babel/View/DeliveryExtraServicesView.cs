/*
 * A Windows Forms view that lets the user pick one extra service from a combo box and passes
 * clicks on save, cancel and OK to subscribed parameterless delegates. Calling code fills the list
 * with AddExtraService, can preselect an entry by product number with SelectExtraService, and
 * reads the choice back through ExtraService.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public class DeliveryExtraServicesView : DeliveryHandlerView
    {
        private System.ComponentModel.IContainer components;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private Vallalor.Babel.CustomControls.BabelButton saveButton;
        private System.Windows.Forms.ComboBox extraServicesComboBox;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        /// <summary>
        /// These are public delegate fields rather than events; each stays null until assigned, so
        /// the click handlers check for null before invoking.
        /// </summary>
        public SaveButtonClickedEventHandler SaveButtonClicked;
        public CancelButtonClickedEventHandler CancelButtonClicked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.saveButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.extraServicesComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(120, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 20);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(3, 225);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(114, 20);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // extraServicesComboBox
            // 
            this.extraServicesComboBox.Location = new System.Drawing.Point(3, 6);
            this.extraServicesComboBox.Name = "extraServicesComboBox";
            this.extraServicesComboBox.Size = new System.Drawing.Size(193, 22);
            this.extraServicesComboBox.TabIndex = 0;
            this.extraServicesComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            this.extraServicesComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(198, 6);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(36, 22);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // DeliveryExtraServicesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.extraServicesComboBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Name = "DeliveryExtraServicesView";
            this.ResumeLayout(false);
        }
        public DeliveryExtraServicesView()
        {
            InitializeComponent();
        }
        # region interface
        /// <summary>
        /// These write-only setters change the button captions after InitializeComponent has set
        /// the defaults.
        /// </summary>
        public string SaveButtonText { set { saveButton.Text = value; } }
        public string CancelButtonText { set { cancelButton.Text = value; } }
        public void AddExtraService(AvailableExtraService service)
        {
            // Contains compares using the item type's equality, so a service the list already
            // holds is not added twice.
            if (!extraServicesComboBox.Items.Contains(service))
                extraServicesComboBox.Items.Add(service);
        }
        /// <summary>
        /// Scans the items in order and selects the first one whose ProductNumber equals matnr; for
        /// items with "A" and "B", "B" selects the second and returns true, while "C" returns false
        /// and leaves the selection unchanged.
        /// </summary>
        public bool SelectExtraService(string matnr)
        {
            foreach (AvailableExtraService extraService in extraServicesComboBox.Items)
                if (extraService.ProductNumber.Equals(matnr))
                {
                    extraServicesComboBox.SelectedItem = extraService;
                    return true;
                }
            return false;
        }
        public void ClearExtraServices()
        {
            // After this call ExtraService returns null until something is selected again.
            extraServicesComboBox.SelectedItem = null;
            extraServicesComboBox.Items.Clear();
        }
        /// <summary>
        /// The as-cast returns null when nothing is selected.
        /// </summary>
        public AvailableExtraService ExtraService { get { return extraServicesComboBox.SelectedItem as AvailableExtraService; } }
        
        #endregion
        #region events

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveButtonClicked != null)
                SaveButtonClicked();
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
                CancelButtonClicked();
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }
        public delegate void SaveButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();
        #endregion
        /// <summary>
        /// This only records the combo box as the control to focus.
        /// </summary>
        public override void SetInputFocus()
        {
            this.Control2Focus = this.extraServicesComboBox;
        }
    }
}
