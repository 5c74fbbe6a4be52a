/*
 * Shows a panel for entering a PO number, a reference document number and a date, and hands the
 * entered values to host code through delegate fields. The host sets label and button captions
 * through write-only properties, and reads or writes the three text boxes through Number,
 * RefDocNumber and Date. Pressing OK invokes OkButtonClicked with the PO number and date text. The
 * reference number is not passed and must be read from RefDocNumber. The search button is created
 * hidden and disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;


namespace Vallalor.Babel.View
{
    public class TollEnterPoNumberView : BabelView
    {
        private System.ComponentModel.IContainer components;
        private Vallalor.Babel.CustomControls.BabelButton searchButton;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private Vallalor.Babel.CustomControls.BabelTextBox dateTextBox;
        private Vallalor.Babel.CustomControls.BabelTextBox poNumberTextBox;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Label poNumberLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox refDocTextBox;
        private System.Windows.Forms.Label refDocLabel;

        public TollEnterPoNumberView()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Passes the raw box text without checking it here. The null check skips the call when no
        /// handler has been assigned.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (OkButtonClicked != null)
            {
                OkButtonClicked(poNumberTextBox.Text, dateTextBox.Text);
            }
        }

        /// <summary>
        /// Fires only through the search button's Click, which cannot happen while the button stays
        /// hidden and disabled as created.
        /// </summary>
        private void searchButton_Click(object sender, System.EventArgs e)
        {
            if (SearchButtonClicked != null)
            {
                SearchButtonClicked();
            }
        }

        public string PoNumberLabelText
        {
            set { poNumberLabel.Text = value; }
        }

        public string DateLabelText
        {
            set { dateLabel.Text = value; }
        }

        public string RefDocLabelText
        {
            set { refDocLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string SearchButtonText
        {
            set { searchButton.Text = value; }
        }

        /// <summary>
        /// This is a public delegate field rather than an event, so assigning with = replaces any
        /// earlier handler, and outside code can also invoke it.
        /// </summary>
        public TollEnterPoNumberView.OkButtonClickedEventHandler OkButtonClicked;
        public delegate void OkButtonClickedEventHandler(string number, string date);

        public TollEnterPoNumberView.SearchButtonClickedEventHandler SearchButtonClicked;
        public delegate void SearchButtonClickedEventHandler();

        public string Date
        {
            get { return dateTextBox.Text; }
            set { dateTextBox.Text = value; }
        }

        public string Number
        {
            get { return poNumberTextBox.Text; }
            set { poNumberTextBox.Text = value; }
        }

        public string RefDocNumber
        {
            get { return refDocTextBox.Text; }
            set { refDocTextBox.Text = value; }
        }

        public void SetInputFocus()
        {
            // Names the PO number box, first in tab order, as the control for the base view to
            // focus.
            this.Control2Focus = this.poNumberTextBox;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container can be null when no designer component needed one. Base
            // disposal runs either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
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
            this.searchButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.dateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.poNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.poNumberLabel = new System.Windows.Forms.Label();
            this.refDocTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.refDocLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // searchButton
            //
            this.searchButton.Enabled = false;
            this.searchButton.Location = new System.Drawing.Point(3, 130);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(231, 20);
            this.searchButton.TabIndex = 5;
            this.searchButton.Text = "search";
            this.searchButton.Visible = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 94);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // dateTextBox
            // 
            this.dateTextBox.Location = new System.Drawing.Point(122, 57);
            this.dateTextBox.MaxLength = 10;
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.SelectTextOnFocus = true;
            this.dateTextBox.Size = new System.Drawing.Size(112, 21);
            this.dateTextBox.TabIndex = 3;
            this.dateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
            // 
            // poNumberTextBox
            // 
            this.poNumberTextBox.Location = new System.Drawing.Point(122, 5);
            this.poNumberTextBox.MaxLength = 10;
            this.poNumberTextBox.Name = "poNumberTextBox";
            this.poNumberTextBox.SelectTextOnFocus = true;
            this.poNumberTextBox.Size = new System.Drawing.Size(112, 21);
            this.poNumberTextBox.TabIndex = 1;
            this.poNumberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Numeric;
            //
            // dateLabel
            //
            this.dateLabel.Location = new System.Drawing.Point(3, 60);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(113, 20);
            this.dateLabel.Text = "date";
            //
            // poNumberLabel
            //
            this.poNumberLabel.Location = new System.Drawing.Point(3, 8);
            this.poNumberLabel.Name = "poNumberLabel";
            this.poNumberLabel.Size = new System.Drawing.Size(113, 20);
            this.poNumberLabel.Text = "po no.";
            //
            // refDocTextBox
            //
            this.refDocTextBox.Location = new System.Drawing.Point(122, 31);
            this.refDocTextBox.MaxLength = 10;
            this.refDocTextBox.Name = "refDocTextBox";
            this.refDocTextBox.SelectTextOnFocus = true;
            this.refDocTextBox.Size = new System.Drawing.Size(112, 21);
            this.refDocTextBox.TabIndex = 2;
            this.refDocTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
            //
            // refDocLabel
            //
            this.refDocLabel.Location = new System.Drawing.Point(3, 34);
            this.refDocLabel.Name = "refDocLabel";
            this.refDocLabel.Size = new System.Drawing.Size(113, 20);
            this.refDocLabel.Text = "ref. doc. no.";
            //
            // TollEnterPoNumberView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.refDocTextBox);
            this.Controls.Add(this.refDocLabel);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateTextBox);
            this.Controls.Add(this.poNumberTextBox);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.poNumberLabel);
            this.Name = "TollEnterPoNumberView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
