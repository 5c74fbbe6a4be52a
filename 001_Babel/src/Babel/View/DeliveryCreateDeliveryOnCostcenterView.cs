/*
 * Shows one text box for a cost center with OK and cancel buttons. The caller sets the captions
 * through write-only properties and reads or presets the entry through Costcenter. It learns of
 * button presses by assigning the two public delegate fields. The buttons do nothing but call
 * those delegates, so checking the entry is left to whoever subscribes.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the cost center a delivery is created on.
    /// </summary>
    public class DeliveryCreateDeliveryOnCostcenterView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// A public delegate field, not an event: assigning with = replaces any earlier handler,
        /// while += chains a new one onto it; left null, a click on OK does nothing.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClickedEvent;

        private System.ComponentModel.IContainer components;
        private Label costcenterLabel;
        private BabelTextBox costcenterTextBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public DeliveryCreateDeliveryOnCostcenterView()
        {
            InitializeComponent();
        }

        public string CostcenterLabelText
        {
            set { costcenterLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string Costcenter
        {
            get { return costcenterTextBox.Text; }
            set { costcenterTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Hands the text box to the inherited Control2Focus rather than focusing it directly,
            // leaving the actual focusing to inherited code.
            Control2Focus = costcenterTextBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClickedEvent != null)
                OkButtonClickedEvent();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClickedEvent != null)
                CancelButtonClickedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is false when this runs from a finalizer, so the container is released
            // only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.costcenterLabel = new System.Windows.Forms.Label();
            this.costcenterTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.costcenterLabel.Location = new System.Drawing.Point(3, 35);
            this.costcenterLabel.Name = "costcenterLabel";
            this.costcenterLabel.Size = new System.Drawing.Size(231, 20);
            this.costcenterLabel.Text = "cost center";
            this.costcenterTextBox.Location = new System.Drawing.Point(3, 55);
            this.costcenterTextBox.MaxLength = 10;
            this.costcenterTextBox.Name = "costcenterTextBox";
            this.costcenterTextBox.SelectTextOnFocus = true;
            this.costcenterTextBox.Size = new System.Drawing.Size(231, 21);
            this.costcenterTextBox.TabIndex = 0;
            this.costcenterTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.costcenterTextBox);
            this.Controls.Add(this.costcenterLabel);
            this.Name = "DeliveryCreateDeliveryOnCostcenterView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
