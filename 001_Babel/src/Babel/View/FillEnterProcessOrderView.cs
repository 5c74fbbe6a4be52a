/*
 * Asks for a process order number with OK and cancel buttons. Captions go through setters and the
 * entry through ProcessOrder. Each button only calls its public delegate, which does nothing while
 * null. Whether an entry is accepted is decided by the subscriber, not here.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the process order of a filling of a configurable product.
    /// </summary>
    public class FillEnterProcessOrderView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// Any code holding the view may assign or overwrite this field; += adds a handler without
        /// dropping one set earlier.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClickedEvent;

        private System.ComponentModel.IContainer components;
        private Label processOrderLabel;
        private BabelTextBox processOrderTextBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        public FillEnterProcessOrderView()
        {
            InitializeComponent();
        }

        public string ProcessOrderLabelText
        {
            set { processOrderLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string ProcessOrder
        {
            get { return processOrderTextBox.Text; }
            set { processOrderTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Hands the text box to the inherited Control2Focus; the actual focusing is left to
            // inherited code.
            Control2Focus = processOrderTextBox;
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The box uses the Integer text box type and is capped at 12 typed characters. OK sits at
        /// 175 and cancel at 225, so the two buttons are kept apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.processOrderLabel = new System.Windows.Forms.Label();
            this.processOrderTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.processOrderLabel.Location = new System.Drawing.Point(3, 35);
            this.processOrderLabel.Name = "processOrderLabel";
            this.processOrderLabel.Size = new System.Drawing.Size(231, 20);
            this.processOrderLabel.Text = "process order";
            this.processOrderTextBox.Location = new System.Drawing.Point(3, 55);
            this.processOrderTextBox.MaxLength = 12;
            this.processOrderTextBox.Name = "processOrderTextBox";
            this.processOrderTextBox.SelectTextOnFocus = true;
            this.processOrderTextBox.Size = new System.Drawing.Size(231, 21);
            this.processOrderTextBox.TabIndex = 0;
            this.processOrderTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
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
            this.Controls.Add(this.processOrderTextBox);
            this.Controls.Add(this.processOrderLabel);
            this.Name = "FillEnterProcessOrderView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
