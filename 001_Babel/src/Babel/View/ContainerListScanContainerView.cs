/*
 * Screen for scanning the containers of a container list: a barcode control at the top, the list
 * below it and a complete button at the bottom. The owning code sets the texts and the complete
 * button's enabled state through write-only properties. It reads the barcode and fills the list
 * through its getters. The barcode control's OK click and the complete button's click are passed
 * on through two public delegate fields. When a field is unassigned, the click does nothing.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Scan of the containers of a container list.
    /// </summary>
    public class ContainerListScanContainerView : BabelView, IView
    {
        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// Public delegate field rather than an event, so assigning it with = replaces any handler
        /// set before.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void CompleteButtonClickedEventHandler();
        public CompleteButtonClickedEventHandler CompleteButtonClickedEvent;

        private System.ComponentModel.IContainer components;
        private BarcodeControl bc = new BarcodeControl(true, false);
        private ContainerList containerListView;
        private BabelButton completeButton;

        public ContainerListScanContainerView()
        {
            // Must run first: completeButton and containerListView are created here, and the
            // CompleteButtonText and CompleteEnabled setters would fail on a null button
            // otherwise.
            InitializeComponent();

            bc.Location = new System.Drawing.Point(0, 0);
            // The barcode control is placed at the origin after the designer layout; the list
            // starts at y 30, which leaves that strip for it.
            this.Controls.Add(bc);
            bc.OkClicked += new BarcodeControl.OkClickedEventHandler(this.BarcodeOkClicked);
        }

        public string BarcodeLabelText
        {
            set { bc.BarcodeLabelText = value; }
        }

        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        public string CompleteButtonText
        {
            set { completeButton.Text = value; }
        }

        public bool CompleteEnabled
        {
            set { completeButton.Enabled = value; }
        }

        public string Barcode
        {
            get { return bc.Barcode; }
            set { bc.Barcode = value; }
        }

        public ContainerList ContainerList
        {
            get { return containerListView; }
        }

        public void SetInputFocus()
        {
            // Focus is set through the barcode control, which is given this view.
            bc.SetInputFocus(this);
        }

        /// <summary>
        /// Explicit IView member that only forwards to the base view's Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        private void BarcodeOkClicked()
        {
            // Unassigned handler check; without it an OK click with no subscriber would throw.
            if (OkButtonClickedEvent != null)
                OkButtonClickedEvent();
        }

        private void completeButton_Click(object sender, EventArgs e)
        {
            if (CompleteButtonClickedEvent != null)
                CompleteButtonClickedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed here; the base call disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.containerListView = new Vallalor.Babel.CustomControls.ContainerList();
            this.completeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.containerListView.Location = new System.Drawing.Point(3, 30);
            this.containerListView.Name = "containerListView";
            this.containerListView.Size = new System.Drawing.Size(231, 190);
            this.containerListView.TabIndex = 1;
            this.containerListView.View = System.Windows.Forms.View.Details;
            this.completeButton.Location = new System.Drawing.Point(3, 225);
            this.completeButton.Name = "completeButton";
            this.completeButton.Size = new System.Drawing.Size(231, 20);
            this.completeButton.TabIndex = 2;
            this.completeButton.Text = "complete";
            this.completeButton.Click += new System.EventHandler(this.completeButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.completeButton);
            this.Controls.Add(this.containerListView);
            this.Name = "ContainerListScanContainerView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
