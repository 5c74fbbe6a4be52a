/*
 * A WinForms view with a barcode input control at the top, a container list below it and a
 * Complete button at the bottom. The view does not act on clicks itself. It passes the barcode
 * control's OK click and the Complete button's click on through two public delegate fields that
 * the owner assigns, and calls each one only when it is non-null. The text and enabled setters,
 * and the Barcode property, read and write straight through to the child controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
	public class ContainerServicesScanContainerView : BabelView, IView
	{
        private System.ComponentModel.IContainer components;
        private BabelButton completeButton;
        private ContainerList containerListView;

        /// <summary>
        /// Created by the field initialiser before the constructor runs InitializeComponent, and
        /// added to Controls afterwards by AddBarcode.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl(true, false);

        /// <summary>
        /// These are plain public delegate fields, not events, so the owner can assign them or test
        /// them for null; while a field is null, its click does nothing.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;
        public CompleteButtonClickedEventHandler CompleteButtonClickedEvent;


		public ContainerServicesScanContainerView()
		{
            this.InitializeComponent();
            AddBarcode();
		}

        /// <summary>
        /// Places the barcode control at the top-left, above the list, which starts at y 30. The
        /// null check means a repeated call does not attach BarcodeOkClicked to the control a
        /// second time.
        /// </summary>
        protected void AddBarcode()
        {
            this.bc.Location = new Point(0, 0);
            Controls.Add(this.bc);
            this.bc.ResumeLayout(false);

            this.ResumeLayout(false);

            if (bc.OkClicked == null)
            {
                this.bc.OkClicked += new BarcodeControl.OkClickedEventHandler(BarcodeOkClicked);
            }
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus(this);
        }

        /// <summary>
        /// Passes the barcode control's OK on to whatever handler the owner assigned.
        /// </summary>
        protected void BarcodeOkClicked()
        {
            if (OkButtonClickedEvent != null)
            {
                OkButtonClickedEvent();
            }
        }


        public string CompleteButtonText
        {
            set
            {
                completeButton.Text = value;
            }
        }

        public string OkButtonText
        {
            set
            {
                bc.OkButtonText = value;
            }
        }

        /// <summary>
        /// Returns the list control itself, so the owner fills and reads its items directly.
        /// </summary>
        public ContainerList ContainerList
        {
            get
            {
                return this.containerListView;
            }
        }



        public string Barcode
        {
            get
            {
                return bc.Barcode;
            }
            set
            {
                bc.Barcode = value;
            }
        }

        public bool CompleteEnabled
		{
			set
			{
                completeButton.Enabled = value;
			}
		}

        public string BarcodeLabelText
        {
            set
            {
                bc.BarcodeLabelText = value;
            }
        }

        #region event handlers

        /// <summary>
        /// Same pattern as BarcodeOkClicked: the click is passed on only if a handler is assigned.
        /// </summary>
        private void completeButton_Click(object sender, System.EventArgs e)
        {
            if (CompleteButtonClickedEvent != null)
            {
                CompleteButtonClickedEvent();
            }
        }

        #endregion

        #region dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.completeButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.containerListView = new Vallalor.Babel.CustomControls.ContainerList();
            this.SuspendLayout();
            // 
            // completeButton
            // 
            this.completeButton.Location = new System.Drawing.Point(3, 225);
            this.completeButton.Name = "completeButton";
            this.completeButton.Size = new System.Drawing.Size(231, 21);
            this.completeButton.TabIndex = 3;
            this.completeButton.Text = "Complete";
            this.completeButton.Click += new System.EventHandler(this.completeButton_Click);
            // 
            // containerListView
            // 
            this.containerListView.Location = new System.Drawing.Point(3, 30);
            this.containerListView.Name = "containerListView";
            this.containerListView.Size = new System.Drawing.Size(231, 190);
            this.containerListView.TabIndex = 2;
            this.containerListView.View = System.Windows.Forms.View.Details;
            // 
            // ContainerServicesScanContainerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.containerListView);
            this.Controls.Add(this.completeButton);
            this.Name = "ContainerServicesScanContainerView";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Explicit IView implementation that writes straight through to BabelView's Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }

        }

        public delegate void CompleteButtonClickedEventHandler();

        public delegate void OkButtonClickedEventHandler();
	}
}
