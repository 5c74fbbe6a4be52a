/*
 * Collects a production order number for creating a delivery, with OK and Cancel buttons. The
 * owning code sets the label and button captions through write-only properties, reads or presets
 * the entered value through ProductionOrder, and assigns the two public delegate fields to learn
 * which button was clicked. SetInputFocus passes the text box to the inherited Control2Focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.View
{
    public class DeliveryCreateDeliveryOnProductionOrderView : Vallalor.Babel.Controls.BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Plain delegate fields, so each holds one subscriber that a new assignment replaces; left
        /// null, a click does nothing.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent = null;
        public CancelButtonClickedEventHandler CancelButtonClickedEvent = null;

        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private Vallalor.Babel.CustomControls.BabelTextBox productionOrderTextBox;
        private System.Windows.Forms.Label productionOrderLabel;

        public DeliveryCreateDeliveryOnProductionOrderView()
        {
            InitializeComponent();
        }

        public string OkButtonText
        {
            set
            {
                this.okButton.Text = value;
            }
        }

        public string CancelButtonText
        {
            set
            {
                this.cancelButton.Text = value;
            }
        }

        public string ProductionOrderLabelText
        {
            set
            {
                this.productionOrderLabel.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever was typed, at most 12
        /// characters under the MaxLength set in InitializeComponent.
        /// </summary>
        public string ProductionOrder
        {
            get
            {
                return this.productionOrderTextBox.Text;
            }
            set
            {
                this.productionOrderTextBox.Text = value;
            }
        }

        public void SetInputFocus()
        {
            // Only stores the text box in the inherited Control2Focus; this method makes no Focus
            // call of its own.
            Control2Focus = this.productionOrderTextBox;
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // The null check lets the view be shown before any handler is assigned without
            // throwing on click.
            if (OkButtonClickedEvent != null)
            {
                OkButtonClickedEvent();
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            if (CancelButtonClickedEvent != null)
            {
                CancelButtonClickedEvent();
            }
        }

    #region Component Designer generated code
        
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Tab order runs OK (0), Cancel (1), then the text box (2), even though the text box sits
		/// above both buttons.
		/// </summary>
		private void InitializeComponent()
		{
            this.productionOrderLabel = new System.Windows.Forms.Label();
            this.productionOrderTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // productionOrderLabel
            // 
            this.productionOrderLabel.Location = new System.Drawing.Point(3, 35);
            this.productionOrderLabel.Name = "productionOrderLabel";
            this.productionOrderLabel.Size = new System.Drawing.Size(231, 20);
            this.productionOrderLabel.Text = "production order";
            // 
            // productionOrderTextBox
            // 
            this.productionOrderTextBox.Location = new System.Drawing.Point(3, 55);
            this.productionOrderTextBox.MaxLength = 12;
            this.productionOrderTextBox.Name = "productionOrderTextBox";
            this.productionOrderTextBox.SelectTextOnFocus = true;
            this.productionOrderTextBox.Size = new System.Drawing.Size(231, 21);
            this.productionOrderTextBox.TabIndex = 2;
            this.productionOrderTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.OPEN_ALPHABETIC_UPPERCASE;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 175);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // DeliveryCreateDeliveryOnProductionOrderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.productionOrderLabel);
            this.Controls.Add(this.productionOrderTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "DeliveryCreateDeliveryOnProductionOrderView";
            this.ResumeLayout(false);

		}

        #endregion
    }
}
