/*
 * Shows a yes/no prompt for printing labels, with an integer quantity box that starts at "0".
 * Clicking OK or NO only forwards to the matching public delegate field, so code outside the view
 * decides what each answer does. The message, label and button texts can be replaced through
 * write-only properties, and Quantity reads or sets the box text as a string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public class FillPrintLabelsView : BabelView
    {
        #region Private variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label qtyLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox qtyTextBox;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private Vallalor.Babel.CustomControls.BabelButton noButton;

        #endregion


        #region Overrided methods
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.qtyLabel = new System.Windows.Forms.Label();
            this.qtyTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.noButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.messageLabel.Location = new System.Drawing.Point(3, 5);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(231, 42);
            this.messageLabel.Text = "print charge?";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // qtyLabel
            // 
            this.qtyLabel.Location = new System.Drawing.Point(3, 70);
            this.qtyLabel.Name = "qtyLabel";
            this.qtyLabel.Size = new System.Drawing.Size(114, 20);
            this.qtyLabel.Text = "quantity";
            // 
            // qtyTextBox
            // 
            this.qtyTextBox.Location = new System.Drawing.Point(120, 67);
            this.qtyTextBox.Name = "qtyTextBox";
            this.qtyTextBox.SelectTextOnFocus = true;
            this.qtyTextBox.Size = new System.Drawing.Size(114, 21);
            this.qtyTextBox.TabIndex = 2;
            this.qtyTextBox.Text = "0";
            this.qtyTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.INTEGER;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(120, 92);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(114, 20);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // noButton
            // 
            this.noButton.Location = new System.Drawing.Point(3, 142);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(231, 20);
            this.noButton.TabIndex = 6;
            this.noButton.Text = "NO";
            this.noButton.Click += new System.EventHandler(this.noButton_Click);
            // 
            // FillPrintLabelsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.qtyTextBox);
            this.Controls.Add(this.qtyLabel);
            this.Controls.Add(this.messageLabel);
            this.Name = "FillPrintLabelsView";
            this.ResumeLayout(false);

        }
		#endregion

        #endregion


        #region Public properties
        public string MessageLabelText
        {
            set{ messageLabel.Text = value; }
        }

        public string QtyLabelText
        {
            set{ qtyLabel.Text = value; }
        }

        public string OkButtonText
        {
            set{ okButton.Text = value; }
        }

        public string NoButtonText
        {
            set{ noButton.Text = value; }
        }

        /// <summary>
        /// Returns the raw text, not a number, so converting it is left to the caller. Setting a
        /// value replaces whatever the user typed.
        /// </summary>
        public string Quantity
        {
            get { return qtyTextBox.Text; }
            set { qtyTextBox.Text = value; }
        }
        #endregion


        #region Public delegates
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// This is a plain public delegate field rather than an event, so assigning with = replaces
        /// any earlier handler, and null means nothing is listening.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void NoButtonClickedEventHandler();
        public NoButtonClickedEventHandler NoButtonClicked;

        #endregion


        #region Constructors

        public FillPrintLabelsView()
        {
            InitializeComponent();
        }
        #endregion


        #region Auxiliar methods to events
        /// <summary>
        /// When no handler is assigned the click does nothing, because the null check stops a
        /// NullReferenceException from the delegate call.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        private void noButton_Click(object sender, System.EventArgs e)
        {
            if (NoButtonClicked != null)
                NoButtonClicked();
        }
        #endregion

    }
}
