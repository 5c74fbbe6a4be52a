/*
 * Shows a barcode entry control at the top, a bold, centred message and a "no" button at the
 * bottom. It passes the barcode control's OK and the button's click on to the caller through two
 * delegate fields. The caller sets the texts, reads Barcode once OkButtonClicked fires, and calls
 * SetInputFocus to give the barcode control the focus. Both delegates are plain fields rather than
 * events, so assigning one with "=" replaces any handler set before it.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Asks for the pallet the filled cylinders are put on.
    /// </summary>
    public class FillPalletisingView : BabelView, IView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        public delegate void NoButtonClickedEventHandler();
        public NoButtonClickedEventHandler NoButtonClicked;

        private System.ComponentModel.IContainer components;
        private BarcodeControl bc = new BarcodeControl(true, false);
        private Label messageLabel;
        private BabelButton noButton;

        public FillPalletisingView()
        {
            InitializeComponent();

            // The barcode control is not part of the designer code, so it is positioned, added and
            // wired here, after InitializeComponent has created the label and button.
            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
            bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
        }

        public string MessageLabelText
        {
            set { messageLabel.Text = value; }
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public string NoButtonText
        {
            set { noButton.Text = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus(this);
        }

        /// <summary>
        /// This is an explicit interface member, so the setter is reached only through an IView
        /// reference and passes the control on to BabelView.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        /// <summary>
        /// With no handler assigned, an OK on the barcode control does nothing.
        /// </summary>
        private void BarcodeOkClicked()
        {
            if (OkButtonClicked != null)
                OkButtonClicked();
        }

        private void noButton_Click(object sender, EventArgs e)
        {
            if (NoButtonClicked != null)
                NoButtonClicked();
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

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.noButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.messageLabel.Location = new System.Drawing.Point(3, 40);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(231, 60);
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.noButton.Location = new System.Drawing.Point(3, 225);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(231, 20);
            this.noButton.TabIndex = 1;
            this.noButton.Text = "no";
            this.noButton.Click += new System.EventHandler(this.noButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.messageLabel);
            this.Name = "FillPalletisingView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
