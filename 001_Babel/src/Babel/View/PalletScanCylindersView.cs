/*
 * Shows a barcode entry control, two highlighted caption bars, a product list and finish and
 * resolve buttons, and passes clicks on as parameterless callbacks. The constructor runs the
 * designer setup first, then adds the barcode control at the top and routes its OK click to
 * OkButtonClicked. Callers set captions through write-only properties, read or write the scanned
 * barcode as text, and fill the product list with SetItems or through the ProductList property. A
 * click whose callback is null does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
    public class PalletScanCylindersView : BabelView, IView
    {
        #region event handlers

        public delegate void OkClickedEventHandler();
        public delegate void FinishClickedEventHandler();
        public delegate void ResolveClickedEventHandler();

        /// <summary>
        /// These are public delegate fields, not events, so assigning with = replaces an earlier
        /// handler.
        /// </summary>
        public OkClickedEventHandler OkButtonClicked;
        public FinishClickedEventHandler FinishButtonClicked;
        public ResolveClickedEventHandler ResolveButtonClicked;

        #endregion

        #region member fields

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created per view with fixed constructor arguments and placed on the form by AddBarcode.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl( true, false );
        
        private Vallalor.Babel.CustomControls.BabelButton finishButton;
        private Vallalor.Babel.CustomControls.BabelButton resolveButton;
        private Vallalor.Babel.CustomControls.ProductList pickedListView;
        /// <summary>
        /// overviewLabel sits at y 44, directly under barcodeLabel at y 28; both are 16 high and
        /// both start with the caption "overview" until a caller sets them.
        /// </summary>
        private System.Windows.Forms.Label overviewLabel;
        private System.Windows.Forms.Label barcodeLabel;

        #endregion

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
            this.overviewLabel = new System.Windows.Forms.Label();
            this.pickedListView = new Vallalor.Babel.CustomControls.ProductList();
            this.finishButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.resolveButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // overviewLabel
            // 
            this.overviewLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.overviewLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.overviewLabel.Location = new System.Drawing.Point(0, 44);
            this.overviewLabel.Name = "overviewLabel";
            this.overviewLabel.Size = new System.Drawing.Size(238, 16);
            this.overviewLabel.Text = "overview";
            this.overviewLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pickedListView
            // 
            this.pickedListView.Location = new System.Drawing.Point(3, 63);
            this.pickedListView.Name = "pickedListView";
            this.pickedListView.Size = new System.Drawing.Size(231, 159);
            this.pickedListView.TabIndex = 4;
            // 
            // finishButton
            // 
            this.finishButton.Location = new System.Drawing.Point(3, 225);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(100, 20);
            this.finishButton.TabIndex = 5;
            this.finishButton.Text = "finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // resolveButton
            // 
            this.resolveButton.Location = new System.Drawing.Point(134, 225);
            this.resolveButton.Name = "resolveButton";
            this.resolveButton.Size = new System.Drawing.Size(100, 20);
            this.resolveButton.TabIndex = 6;
            this.resolveButton.Text = "resolve";
            this.resolveButton.Click += new System.EventHandler(this.resolveButton_Click);
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.barcodeLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.barcodeLabel.Location = new System.Drawing.Point(0, 28);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(238, 16);
            this.barcodeLabel.Text = "overview";
            this.barcodeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PalletScanCylindersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.resolveButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.pickedListView);
            this.Controls.Add(this.overviewLabel);
            this.Name = "PalletScanCylindersView";
            this.ResumeLayout(false);

        }

        public PalletScanCylindersView()
        {
            // Designer controls come first, so the barcode control is added after them and can be
            // wired to the existing view.
            InitializeComponent();
            AddBarcode();
        }

        #region methods
        protected void AddBarcode()
        {
            // Placed at the origin, above barcodeLabel, which starts at y 28.
            this.bc.Location = new System.Drawing.Point( 0, 0 );
            Controls.Add( bc );
            bc.ResumeLayout( false );
            ResumeLayout( false );

            // bc is never replaced, so this guard keeps BarcodeOkClicked from being subscribed
            // twice if AddBarcode runs again.
            if ( bc.OkClicked == null )
            {
                bc.OkClicked += new BarcodeControl.OkClickedEventHandler( BarcodeOkClicked );
            }
        }

        /// <summary>
        /// Passes the barcode control's OK click on to OkButtonClicked.
        /// </summary>
        protected void BarcodeOkClicked()
        {
            if ( OkButtonClicked != null )
            {
                this.OkButtonClicked();
            }
        }
        #endregion

        #region properties

        public string OkButtonText
        {
            set { this.bc.OkButtonText = value; }
        }

        public string FinishButtonText
        {
            set { this.finishButton.Text = value; }
        }

        public string ResolveButtonText
        {
            set { this.resolveButton.Text = value; }
        }

        public string OverviewLabelText
        {
            set { this.overviewLabel.Text = value; }
        }

        /// <summary>
        /// Sets barcodeLabel, the caption bar at y 28, not the label inside the barcode control,
        /// which BarcodeLabelText sets.
        /// </summary>
        public string PalletBarcodeLabelText
        {
            set { this.barcodeLabel.Text = value; }
        }

        public string BarcodeLabelText
        {
            set { this.bc.BarcodeLabelText = value; }
        }

        public ProductList ProductList
        {
            get { return this.pickedListView; }
        }

        /// <summary>
        /// Whatever text the barcode control holds, with no checking here.
        /// </summary>
        public string Barcode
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

        #region methods
        private void finishButton_Click( object sender, EventArgs e )
        {
            if ( FinishButtonClicked != null )
            {
                FinishButtonClicked();
            }
        }

        private void resolveButton_Click( object sender, EventArgs e )
        {
            if ( ResolveButtonClicked != null )
            {
                ResolveButtonClicked();
            }
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus( this );
        }

        /// <summary>
        /// Hands the whole list to the product list; what happens to earlier rows depends on
        /// ProductList.SetItems.
        /// </summary>
        public void SetItems( List<IProductItem> items )
        {
            pickedListView.SetItems( items );
        }
        #endregion

        #region IView Members

        /// <summary>
        /// this.Control2Focus cannot bind to this explicit member, so the value goes to the
        /// inherited Control2Focus.
        /// </summary>
        Control IView.Control2Focus
        {
            set
            {
                this.Control2Focus = value;
            }
        }
        #endregion
    }
}
