/*
 * Offers three outcomes after a failed analysis (scrap the gas, scrap gas and content, or
 * downgrade), plus cancel. Each click is forwarded to its own delegate field, and the view does no
 * work itself. The caller decides which handlers exist and whether downgrade is offered at all.
 * While a field is null, clicking its button does nothing. Captions are set from outside through
 * write-only properties.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Choice after a failed analysis: scrap the gas, scrap gas and content or downgrade.
    /// </summary>
    public class AnalysisNotPassedView : BabelView
    {
        public delegate void ScrapGasButtonClickedEventHandler();
        /// <summary>
        /// This is a public delegate field rather than an event, so assigning with = replaces any
        /// earlier handler.
        /// </summary>
        public ScrapGasButtonClickedEventHandler ScrapGasButtonClicked;

        public delegate void ScrapAllButtonClickedEventHandler();
        public ScrapAllButtonClickedEventHandler ScrapAllButtonClicked;

        public delegate void DowngradeButtonClickedEventHandler();
        public DowngradeButtonClickedEventHandler DowngradeButtonClicked;

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClicked;

        private System.ComponentModel.IContainer components;
        private BabelButton scrapGasButton;
        private BabelButton scrapAllButton;
        private BabelButton downgradeButton;
        private BabelButton cancelButton;

        public AnalysisNotPassedView()
        {
            InitializeComponent();
        }

        public string ScrapGasButtonText
        {
            set { scrapGasButton.Text = value; }
        }

        public string ScrapAllButtonText
        {
            set { scrapAllButton.Text = value; }
        }

        public string DowngradeButtonText
        {
            set { downgradeButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        /// <summary>
        /// Positions are fixed, so hiding downgrade leaves a gap at y 110. A hidden button is also
        /// skipped in the tab order, so TabIndex 2 drops out.
        /// </summary>
        public bool DowngradeButtonVisible
        {
            set { downgradeButton.Visible = value; }
        }

        public void SetInputFocus()
        {
            // Focus goes first to scrap gas, the first choice, which also has TabIndex 0.
            Control2Focus = scrapGasButton;
        }

        private void scrapGasButton_Click(object sender, EventArgs e)
        {
            if (ScrapGasButtonClicked != null)
                ScrapGasButtonClicked();
        }

        private void scrapAllButton_Click(object sender, EventArgs e)
        {
            if (ScrapAllButtonClicked != null)
                ScrapAllButtonClicked();
        }

        private void downgradeButton_Click(object sender, EventArgs e)
        {
            if (DowngradeButtonClicked != null)
                DowngradeButtonClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
                CancelButtonClicked();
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
        /// The three choices are 30 pixels high and stack 40 pixels apart starting at y 30. Cancel
        /// sits apart at the bottom, at y 225, at the same height as the cancel buttons of the
        /// other views.
        /// </summary>
        private void InitializeComponent()
        {
            this.scrapGasButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.scrapAllButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.downgradeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.scrapGasButton.Location = new System.Drawing.Point(3, 30);
            this.scrapGasButton.Name = "scrapGasButton";
            this.scrapGasButton.Size = new System.Drawing.Size(231, 30);
            this.scrapGasButton.TabIndex = 0;
            this.scrapGasButton.Text = "scrap gas";
            this.scrapGasButton.Click += new System.EventHandler(this.scrapGasButton_Click);
            this.scrapAllButton.Location = new System.Drawing.Point(3, 70);
            this.scrapAllButton.Name = "scrapAllButton";
            this.scrapAllButton.Size = new System.Drawing.Size(231, 30);
            this.scrapAllButton.TabIndex = 1;
            this.scrapAllButton.Text = "scrap gas and content";
            this.scrapAllButton.Click += new System.EventHandler(this.scrapAllButton_Click);
            this.downgradeButton.Location = new System.Drawing.Point(3, 110);
            this.downgradeButton.Name = "downgradeButton";
            this.downgradeButton.Size = new System.Drawing.Size(231, 30);
            this.downgradeButton.TabIndex = 2;
            this.downgradeButton.Text = "downgrade";
            this.downgradeButton.Click += new System.EventHandler(this.downgradeButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.downgradeButton);
            this.Controls.Add(this.scrapAllButton);
            this.Controls.Add(this.scrapGasButton);
            this.Name = "AnalysisNotPassedView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
