/*
 * Shows a barcode entry control at the top, then a test date box, a container list and continue
 * and cancel buttons. Button clicks are passed on as parameterless callbacks to whatever drives
 * the screen. The constructor builds the designer controls first, then adds the barcode control
 * and routes its OK click to OkButtonClickedEvent. Callers set captions through write-only
 * properties, read or write the service and test date as plain text, and use the container list
 * directly. A click whose callback is null does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.View
{
    public class ContainerServicesSelectServiceView : BabelView, IView
    {
        #region event handlers

        public delegate void OkButtonClickedEventHandler();
        public delegate void ContinueButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();

        /// <summary>
        /// These are public delegate fields, not events, so a caller assigning with = replaces any
        /// earlier handler; each stays null until something is assigned.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;
        public ContinueButtonClickedEventHandler ContinueButtonClickedEvent;
        public CancelButtonClickedEventHandler CancelButtonClickedEvent;

        #endregion

        #region member fields
        private System.ComponentModel.IContainer components;
        private Vallalor.Babel.CustomControls.BabelButton continueButton;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private System.Windows.Forms.Label testDateLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox testDateTextBox;
        private Vallalor.Babel.CustomControls.ContainerList containerListView;

        /// <summary>
        /// Each view gets its own instance, created with fixed constructor arguments; AddBarcode
        /// puts it on the form and hooks its OK click.
        /// </summary>
        private  BarcodeControl bc = new BarcodeControl( true, false );
        #endregion

        #region constructor

        public ContainerServicesSelectServiceView()
        {
            // The designer controls must exist before AddBarcode runs, so the barcode control is
            // added to Controls after them.
            InitializeComponent();
            AddBarcode();
        }
        #endregion

        #region properties

        /// <summary>
        /// Sets the OK caption of the barcode control, not continueButton, even though
        /// continueButton also starts with the text "OK".
        /// </summary>
        public string OkButtonText
        {
            set { this.bc.OkButtonText = value; }
        }

        public string ContinueButtonText
        {
            set { this.continueButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { this.cancelButton.Text = value; }
        }

        public string ServiceLabelText
        {
            set { this.bc.BarcodeLabelText = value; }
        }

        public string TestDateLabelText
        {
            set { this.testDateLabel.Text = value; }
        }

        /// <summary>
        /// Plain text from a box of TextBoxType.Date; no parsing happens here.
        /// </summary>
        public string TestDate
        {
            get { return this.testDateTextBox.Text; }
            set { this.testDateTextBox.Text = value; }
        }

        public ContainerList ContainerList
        {
            get { return this.containerListView; }
        }

        /// <summary>
        /// The service is whatever text the barcode control currently holds.
        /// </summary>
        public string Service
        {
            get
            {
                return this.bc.Barcode;
            }
            set
            {
                this.bc.Barcode = value;
            }
        }
        #endregion

        #region events

        private void continueButton_Click( object sender, EventArgs e )
        {
            if ( ContinueButtonClickedEvent != null )
            {
                ContinueButtonClickedEvent();
            }
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            if ( CancelButtonClickedEvent != null )
            {
                CancelButtonClickedEvent();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Places the barcode control at the top-left, above the date row that starts at y 32, and
        /// adds it to the form.
        /// </summary>
        protected void AddBarcode()
        {
            this.bc.Location = new System.Drawing.Point( 0, 0 );
            Controls.Add( bc );
            bc.ResumeLayout( false );
            ResumeLayout( false );

            // bc is never replaced, so after the first subscription the delegate is no longer null
            // and the handler cannot be attached twice.
            if ( bc.OkClicked == null )
            {
                bc.OkClicked += new BarcodeControl.OkClickedEventHandler( BarcodeOkClicked );
            }
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus( this );
        }

        /// <summary>
        /// Passes the barcode control's OK click on to OkButtonClickedEvent.
        /// </summary>
        protected void BarcodeOkClicked()
        {
            if ( OkButtonClickedEvent != null )
            {
                this.OkButtonClickedEvent();
            }
        }

        #endregion

        /// <summary>
        /// Disposes the components container only when disposing and when it exists, then lets the
        /// base class finish.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.continueButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.testDateLabel = new System.Windows.Forms.Label();
            this.testDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.containerListView = new Vallalor.Babel.CustomControls.ContainerList();
            this.SuspendLayout();
            // 
            // continueButton
            // 
            this.continueButton.Location = new System.Drawing.Point(3, 200);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(231, 20);
            this.continueButton.TabIndex = 5;
            this.continueButton.Text = "OK";
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(231, 20);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // testDateLabel
            // 
            this.testDateLabel.Location = new System.Drawing.Point(3, 35);
            this.testDateLabel.Name = "testDateLabel";
            this.testDateLabel.Size = new System.Drawing.Size(114, 20);
            this.testDateLabel.Text = "Test date";
            // 
            // testDateTextBox
            // 
            this.testDateTextBox.Location = new System.Drawing.Point(120, 32);
            this.testDateTextBox.Name = "testDateTextBox";
            this.testDateTextBox.SelectTextOnFocus = true;
            this.testDateTextBox.Size = new System.Drawing.Size(114, 21);
            this.testDateTextBox.TabIndex = 3;
            this.testDateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
            // 
            // containerListView
            // 
            this.containerListView.Location = new System.Drawing.Point(3, 57);
            this.containerListView.Name = "containerListView";
            this.containerListView.Size = new System.Drawing.Size(231, 138);
            this.containerListView.TabIndex = 4;
            this.containerListView.View = System.Windows.Forms.View.Details;
            // 
            // ContainerServicesSelectServiceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.containerListView);
            this.Controls.Add(this.testDateTextBox);
            this.Controls.Add(this.testDateLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.continueButton);
            this.Name = "ContainerServicesSelectServiceView";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Inside the class, this.Control2Focus cannot bind to this explicit member, so the value
        /// goes to the inherited Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set
            {
                this.Control2Focus = value;
            }
        }
    }
}
