/*
 * Hosts one page panel at a time above a bottom row holding "<" and ">" buttons with a page
 * caption between them. The caller builds each page panel and sets it through DataPanel, which
 * swaps out the panel shown before, and writes the caption through PageLabelText. The two buttons
 * only call the NextPageClicked and LastPageClicked delegates. Counting pages and choosing the
 * next panel therefore lie with the subscriber.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Shows the pages of the delivery note to be signed, one page at a time.
    /// </summary>
    public class DeliveryESignView : BabelView
    {
        public delegate void NextPageButtonClickedEventHandler();
        public NextPageButtonClickedEventHandler NextPageClicked;

        public delegate void LastPageButtonClickedEventHandler();
        public LastPageButtonClickedEventHandler LastPageClicked;

        private System.ComponentModel.IContainer components;
        private Panel dataPanel;
        private BabelButton lastPageButton;
        private Label pageLabel;
        private BabelButton nextPageButton;

        public DeliveryESignView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page shown, as the e-sign form builds it.
        /// </summary>
        public Panel DataPanel
        {
            set
            {
                // Taking the old panel off first keeps at most one page on the view; assigning
                // null just clears it and adds nothing.
                RemoveDataPanel();
                dataPanel = value;
                if (dataPanel != null)
                {
                    // The panel's position and size are not set here, so whatever the caller gave
                    // it is used as is.
                    this.Controls.Add(dataPanel);
                }
            }
        }

        public string PageLabelText
        {
            set { pageLabel.Text = value; }
        }

        /// <summary>
        /// Takes the page shown off the view; the e-sign form keeps it.
        /// </summary>
        public void RemoveDataPanel()
        {
            if (dataPanel != null)
            {
                this.Controls.Remove(dataPanel);
                // This only detaches the panel and does not dispose it, so the same panel can be
                // set again later without being rebuilt.
                dataPanel = null;
            }
        }

        public void SetInputFocus()
        {
            Control2Focus = nextPageButton;
        }

        private void nextPageButton_Click(object sender, EventArgs e)
        {
            if (NextPageClicked != null)
                NextPageClicked();
        }

        private void lastPageButton_Click(object sender, EventArgs e)
        {
            if (LastPageClicked != null)
                LastPageClicked();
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
            this.lastPageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.pageLabel = new System.Windows.Forms.Label();
            this.nextPageButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.lastPageButton.Location = new System.Drawing.Point(3, 225);
            this.lastPageButton.Name = "lastPageButton";
            this.lastPageButton.Size = new System.Drawing.Size(50, 20);
            this.lastPageButton.TabIndex = 1;
            this.lastPageButton.Text = "<";
            this.lastPageButton.Click += new System.EventHandler(this.lastPageButton_Click);
            this.pageLabel.Location = new System.Drawing.Point(56, 228);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.Size = new System.Drawing.Size(125, 20);
            this.pageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.nextPageButton.Location = new System.Drawing.Point(184, 225);
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Size = new System.Drawing.Size(50, 20);
            this.nextPageButton.TabIndex = 0;
            this.nextPageButton.Text = ">";
            this.nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.nextPageButton);
            this.Controls.Add(this.pageLabel);
            this.Controls.Add(this.lastPageButton);
            this.Name = "DeliveryESignView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
