/*
 * Pallet scan screen that pairs a barcode control, placed at the top-left after the designer
 * layout is built, with a single cancel button. The barcode control's own OK is relayed as
 * OkClicked and the cancel button as CancelClicked, so the owner subscribes to these two delegate
 * fields and reads Barcode afterwards.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the pallet to palletise.
    /// </summary>
    public class PalletScanPalletView : BabelView, IView
    {
        public delegate void OkClickedEventHandler();
        /// <summary>
        /// A public delegate field rather than an event: assigning with = replaces any earlier
        /// subscriber, += adds one, and with none set the OK is silently ignored.
        /// </summary>
        public OkClickedEventHandler OkClicked;

        public delegate void CancelClickedEventHandler();
        public CancelClickedEventHandler CancelClicked;

        private System.ComponentModel.IContainer components;
        private BarcodeControl bc = new BarcodeControl(true, false);
        private BabelButton cancelButton;

        public PalletScanPalletView()
        {
            InitializeComponent();

            bc.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(bc);
            bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public string OkButtonText
        {
            // The OK button belongs to the barcode control, so its caption is set there; this view
            // has no OK button of its own.
            set { bc.OkButtonText = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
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

        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        private void BarcodeOkClicked()
        {
            if (OkClicked != null)
                OkClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked();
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
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Name = "PalletScanPalletView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
