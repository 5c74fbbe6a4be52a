/*
 * Shows a purchase order's number, vendor, creator and validity dates as pairs of caption and
 * value labels, with one button underneath. Callers set the captions through the label-text
 * setters and the order data through the value setters. A click on the button calls the
 * OkButtonClicked delegate. SetInputFocus puts the button into the inherited Control2Focus
 * property. Each validity row hides its caption and value together when given an empty string.
 */
namespace Vallalor.Babel.View
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Vallalor.Babel.Controls;
    using Vallalor.Babel.CustomControls;

    /// <summary>
    /// implements the additional purchase order details view
    /// </summary>
    public class TollDisplayPoDetailsView : BabelView
    {
        /// <summary>
        /// container for components (required for Windows Forms designer support)
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// information label.
        /// </summary>
        private Label poNumberLabel;
        /// <summary>
        /// Captions sit at x=3 and their values at x=120 on the same y, so a row's two labels must
        /// be moved together.
        /// </summary>
        private Label vendorLabel;
        private Label creatorLabel;
        private Label validityStartLabel;
        private Label validityEndLabel;

        /// <summary>
        /// values.
        /// </summary>
        private Label poNumberValueLabel;
        /// <summary>
        /// This label is 80 pixels tall, from y=31 to y=111, which is why the creator row starts
        /// lower, at 117.
        /// </summary>
        private Label vendorValueLabel;
        private Label creatorValueLabel;
        private Label validityStartValueLabel;
        private Label validityEndValueLabel;

        /// <summary>
        /// The okay button.
        /// </summary>
        private BabelButton okButton;

        /// <summary>
        /// OkButtonClicked is a public delegate field rather than an event, so any caller can
        /// replace or invoke it; null means no listener.
        /// </summary>
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClicked;

        #region Visual-Studio generated
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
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
            this.poNumberLabel = new Label();
            this.vendorLabel = new Label();
            this.creatorLabel = new Label();
            this.validityStartLabel = new Label();
            this.validityEndLabel = new Label();
            this.poNumberValueLabel = new Label();
            this.vendorValueLabel = new Label();
            this.creatorValueLabel = new Label();
            this.validityStartValueLabel = new Label();
            this.validityEndValueLabel = new Label();
            this.okButton = new BabelButton();
            this.SuspendLayout();
            //
            // poNumberLabel
            //
            this.poNumberLabel.Location = new Point(3, 5);
            this.poNumberLabel.Name = "poNumberLabel";
            this.poNumberLabel.Size = new Size(114, 20);
            this.poNumberLabel.Text = "purchase-order";
            //
            // vendorLabel
            //
            this.vendorLabel.Location = new Point(3, 31);
            this.vendorLabel.Name = "vendorLabel";
            this.vendorLabel.Size = new Size(114, 20);
            this.vendorLabel.Text = "distributor";
            //
            // creatorLabel
            //
            this.creatorLabel.Location = new Point(3, 117);
            this.creatorLabel.Name = "creatorLabel";
            this.creatorLabel.Size = new Size(114, 20);
            this.creatorLabel.Text = "creator";
            //
            // validityStartLabel
            //
            this.validityStartLabel.Location = new Point(3, 143);
            this.validityStartLabel.Name = "validityStartLabel";
            this.validityStartLabel.Size = new Size(114, 20);
            this.validityStartLabel.Text = "validity start";
            //
            // validityEndLabel
            //
            this.validityEndLabel.Location = new Point(3, 169);
            this.validityEndLabel.Name = "validityEndLabel";
            this.validityEndLabel.Size = new Size(114, 20);
            this.validityEndLabel.Text = "validity stop";
            //
            // poNumberValueLabel
            //
            this.poNumberValueLabel.Location = new Point(120, 5);
            this.poNumberValueLabel.Name = "poNumberValueLabel";
            this.poNumberValueLabel.Size = new Size(114, 20);
            this.poNumberValueLabel.Text = "1234";
            //
            // vendorValueLabel
            //
            this.vendorValueLabel.Location = new Point(120, 31);
            this.vendorValueLabel.Name = "vendorValueLabel";
            this.vendorValueLabel.Size = new Size(114, 80);
            this.vendorValueLabel.Text = "the distributor";
            //
            // creatorValueLabel
            //
            this.creatorValueLabel.Location = new Point(120, 117);
            this.creatorValueLabel.Name = "creatorValueLabel";
            this.creatorValueLabel.Size = new Size(114, 20);
            this.creatorValueLabel.Text = "the creator";
            //
            // validityStartValueLabel
            //
            this.validityStartValueLabel.Location = new Point(120, 143);
            this.validityStartValueLabel.Name = "validityStartValueLabel";
            this.validityStartValueLabel.Size = new Size(114, 20);
            this.validityStartValueLabel.Text = "01.01.1833";
            //
            // validityEndValueLabel
            //
            this.validityEndValueLabel.Location = new Point(120, 169);
            this.validityEndValueLabel.Name = "validityEndValueLabel";
            this.validityEndValueLabel.Size = new Size(114, 20);
            this.validityEndValueLabel.Text = "01.01.1725";
            //
            // okButton
            //
            this.okButton.Location = new Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(231, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // TollDisplayPoDetailsView
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.validityEndValueLabel);
            this.Controls.Add(this.validityStartValueLabel);
            this.Controls.Add(this.creatorValueLabel);
            this.Controls.Add(this.vendorValueLabel);
            this.Controls.Add(this.poNumberValueLabel);
            this.Controls.Add(this.validityEndLabel);
            this.Controls.Add(this.validityStartLabel);
            this.Controls.Add(this.creatorLabel);
            this.Controls.Add(this.vendorLabel);
            this.Controls.Add(this.poNumberLabel);
            this.Name = "TollDisplayPoDetailsView";
            this.ResumeLayout(false);
        }

        #endregion

        #endregion Visual-Studio generated

        /// <summary>
        /// Every setter below writes to controls created here, so none may be used before
        /// construction ends.
        /// </summary>
        public TollDisplayPoDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// handles the response to ok click.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // This check skips the call when no handler has been assigned.
            if (OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }

        public void SetInputFocus()
        {
            this.Control2Focus = this.okButton;
        }

        #region public implementation: text setters

        /// <summary>
        /// These setters change only the captions; the values shown next to them come from the
        /// value setters.
        /// </summary>
        public string PoNumberLabelText
        {
            set { this.poNumberLabel.Text = value; }
        }
        public string VendorLabelText
        {
            set { this.vendorLabel.Text = value; }
        }
        public string CreatorLabelText
        {
            set { this.creatorLabel.Text = value; }
        }
        public string ValidityStartLabelText
        {
            set { this.validityStartLabel.Text = value; }
        }
        public string ValidityEndLabelText
        {
            set { this.validityEndLabel.Text = value; }
        }
        public string OkButtonText
        {
            set { this.okButton.Text = value; }
        }
        #endregion public implememntation: text setters

        #region value setters
        public string Number
        {
            set
            {
                this.poNumberValueLabel.Text = value;
            }
        }
        public string Vendor
        {
            set
            {
                this.vendorValueLabel.Text = value;
            }
        }
        public string Creator
        {
            set
            {
                this.creatorValueLabel.Text = value;
            }
        }
        public string ValidityStart
        {
            set
            {
                this.validityStartValueLabel.Text = value;
                // A chained assignment gives caption and value the same visibility: "" hides both,
                // and any other text shows both. A null value throws at Equals, so pass
                // string.Empty to hide the row.
                this.validityStartValueLabel.Visible
                    = this.validityStartLabel.Visible
                    = !value.Equals(string.Empty);
            }
        }
        public string ValidityEnd
        {
            set
            {
                this.validityEndValueLabel.Text = value;
                // This follows the same rule as ValidityStart for the end-date row, including the
                // exception on null.
                this.validityEndValueLabel.Visible
                    = this.validityEndLabel.Visible
                    = !value.Equals(string.Empty);
            }
        }
        #endregion value setters

    }
}
