/*
 * Shows a barcode entry control above a product list with complete and cancel buttons, and passes
 * clicks on as parameterless callbacks. The constructor runs the designer setup, then adds the
 * barcode control and routes its OK click to OkButtonClicked. The controller reads the barcode
 * text, adds one UnloadItem at a time with AddUnloadItem, and empties the list with
 * ClearPickedList. A click whose callback is null does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public class UnloadScanContainersView : BabelView, IView
    {
        #region event handlers

        public delegate void OkButtonClickedEventHandler();
        public delegate void CheckButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();

        /// <summary>
        /// These are public delegate fields, not events, so assigning with = replaces an earlier
        /// handler.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;
        public CheckButtonClickedEventHandler CheckButtonClicked;
        public CancelButtonClickedEventHandler CancelButtonClicked;

        #endregion

        #region member fields
        private System.ComponentModel.IContainer components;

        private BarcodeControl bc = new BarcodeControl(true, false);

        /// <summary>
        /// Its default caption is "complete", but its click raises CheckButtonClicked.
        /// </summary>
        private Vallalor.Babel.CustomControls.BabelButton checkButton;
        private Vallalor.Babel.CustomControls.ProductList pickedListView;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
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
            this.checkButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.pickedListView = new Vallalor.Babel.CustomControls.ProductList();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // checkButton
            // 
            this.checkButton.Location = new System.Drawing.Point(3, 225);
            this.checkButton.Name = "checkButton";
            this.checkButton.Size = new System.Drawing.Size(100, 20);
            this.checkButton.TabIndex = 3;
            this.checkButton.Text = "complete";
            this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
            // 
            // pickedListView
            // 
            this.pickedListView.Location = new System.Drawing.Point(3, 30);
            this.pickedListView.Name = "pickedListView";
            this.pickedListView.Size = new System.Drawing.Size(231, 190);
            this.pickedListView.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(134, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 20);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // UnloadScanContainersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.pickedListView);
            this.Controls.Add(this.checkButton);
            this.Name = "UnloadScanContainersView";
            this.ResumeLayout(false);

        }

        public UnloadScanContainersView()
        {
            // Designer controls come first, so AddBarcodeBox adds the barcode control after them.
            InitializeComponent();
            AddBarcodeBox();
        }
        
        #region event methods

        private void checkButton_Click( object sender, EventArgs e )
        {
            if ( CheckButtonClicked != null )
            {
                CheckButtonClicked();
            }
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            if ( CancelButtonClicked != null )
            {
                CancelButtonClicked();
            }
        }

        #endregion

        #region methods

        protected void AddBarcodeBox()
        {
            // Placed at the origin; the list starts at y 30, just below it.
            this.bc.Location = new System.Drawing.Point( 0, 0 );
            Controls.Add( bc );
            bc.ResumeLayout( false );
            ResumeLayout( false );
            // bc is never replaced, so once subscribed the delegate is non-null and a second call
            // cannot attach the handler again.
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

        /// <summary>
        /// Adds a single row; internal, so only this assembly can add items this way.
        /// </summary>
        internal void AddUnloadItem( UnloadItem item )
        {
            this.pickedListView.AddItem( item );
        }

        /// <summary>
        /// Clears the list's Items collection directly rather than through a ProductList method.
        /// </summary>
        public void ClearPickedList()
        {
            this.pickedListView.Items.Clear();
        }

        public void SetInputFocus()
        {
            bc.SetInputFocus( this );
        }

        #endregion

        #region properties
        /// <summary>
        /// Sets the OK caption of the barcode control; this view has no separate OK button.
        /// </summary>
        public string OkButtonText
        {
            set { bc.OkButtonText = value; }
        }

        public string BarcodeLabelText
        {
            set { this.bc.BarcodeLabelText = value; }
        }

        public string CheckButtonText
        {
            set { this.checkButton.Text = value; }
        }

        /// <summary>
        /// The scanned text as held by the barcode control, with no checking here.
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

        public string CancelButtonText
        {
            set { this.cancelButton.Text = value; }
        }

        public ProductList ProductList
        {
            get
            {
                return this.pickedListView;
            }
        }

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
