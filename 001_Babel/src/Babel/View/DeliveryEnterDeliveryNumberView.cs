/*
 * Presents a delivery-number entry screen. Each button only forwards its click to a handler that
 * the owner supplies through a public delegate field, and the owner sets texts, visibility and
 * enabled states through mostly write-only properties. The OK click passes the typed number (at
 * most 10 characters, set in the designer) to its handler and then empties the box. The
 * new-delivery click also empties it, while the other buttons leave it alone. Several controls
 * share screen positions, so the owner's Visible settings decide which one shows, and a click does
 * nothing while its delegate field is null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Vallalor.Babel.View
{
    public class DeliveryEnterDeliveryNumberView : Vallalor.Babel.Controls.BabelView
    {
        public delegate void OkButtonClickedEventHandler(string deliveryNo);
        /// <summary>
        /// This is a plain delegate field rather than an event, so the owner can assign it with =
        /// (replacing any earlier handler) or chain handlers with +=; while it is null, the OK
        /// click does nothing at all.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void NewDeliveryOnCostcenterButtonClickedEventHandler();
        public NewDeliveryOnCostcenterButtonClickedEventHandler
                                NewDeliveryOnCostcenterButtonClickedEvent;
        public delegate void NewDeliveryButtonClickedEventHandler();
        public NewDeliveryButtonClickedEventHandler NewDeliveryButtonClickedEvent;


        public delegate void NewDeliveryOnProductionOrderButtonClickedEventHandler();
        public NewDeliveryOnProductionOrderButtonClickedEventHandler
                                     NewDeliveryOnProductionOrderButtonClickedEvent;


        public delegate void NewDeliveryStockButtonClickedEventHandler();
        public NewDeliveryStockButtonClickedEventHandler NewDeliveryStockButtonClickedEvent;


        public delegate void SyncButtonClickedEventHandler();
        public SyncButtonClickedEventHandler SyncButtonClickedEvent;

        public delegate void ExitButtonClickedEventHandler();
        public ExitButtonClickedEventHandler ExitButtonClickedEvent;

        public delegate void DeleteOfflineDataButtonClickedEventHandler();
        public DeleteOfflineDataButtonClickedEventHandler DeleteOfflineDataButtonClickedEvent;

        public DeliveryEnterDeliveryNumberView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler receives the text as an argument and can still read it through
        /// DeliveryNumber, because the box is cleared only after the handler returns; with no
        /// handler assigned, the typed text is kept.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClickedEvent != null)
            {
                OkButtonClickedEvent(deliveryNoTextBox.Text);
                deliveryNoTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Clears the number box after the handler returns, unlike the cost-center,
        /// production-order and stock buttons, which leave the typed text in place.
        /// </summary>
        private void newDeliveryButton_Click(object sender, EventArgs e)
        {
            if (NewDeliveryButtonClickedEvent != null)
            {
                NewDeliveryButtonClickedEvent();
                deliveryNoTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Sync, exit and delete-offline clicks only forward to their handlers and never touch the
        /// number box.
        /// </summary>
        private void syncButton_Click(object sender, EventArgs e)
        {
            if (SyncButtonClickedEvent != null)
            {
                SyncButtonClickedEvent();
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            if (ExitButtonClickedEvent != null)
            {
                ExitButtonClickedEvent();
            }
        }

        private void deleteOfflineDataButton_Click(object sender, EventArgs e)
        {
            if (DeleteOfflineDataButtonClickedEvent != null)
            {
                DeleteOfflineDataButtonClickedEvent();
            }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string NewDeliveryButtonText
        {
            set { newDeliveryButton.Text = value; }
        }

        public string NewDeliveryOnCostcenterButtonText
        {
            set { newDeliveryOnCostcenterButton.Text = value; }
        }

        public string NewDeliveryOnProductionOrderText
        {
            set { newDeliveryOnProductionOrderButton.Text = value; }
        }

        public string NewDeliveryStockButtonText
        {
            set { newDeliveryStockButton.Text = value; }
        }

        public string SyncButtonText
        {
            set { syncButton.Text = value; }
        }

        public string DeleteOfflineDataButtonText
        {
            set { deleteOfflineDataButton.Text = value; }
        }

        public string ExitButtonText
        {
            set { exitButton.Text = value; }
        }

        public string DeliveryNoLabelText
        {
            set { delieveryNoLabel.Text = value; }
        }

        /// <summary>
        /// Reads or replaces the number box text directly; the designer limits typing in that box
        /// to 10 characters.
        /// </summary>
        public string DeliveryNumber
        {
            get { return deliveryNoTextBox.Text; }
            set { deliveryNoTextBox.Text = value; }
        }

        public bool OkButtonEnabled
        {
            get { return okButton.Enabled; }
            set { okButton.Enabled = value; }
        }

        public bool NewDeliveryVisible
        {
            set { newDeliveryButton.Visible = value; }
        }

        public bool SyncButtonEnabled
        {
            set { syncButton.Enabled = value; }
        }

        public bool SyncButtonVisible
        {
            set { syncButton.Visible = value; }
        }

        public bool DeleteOfflineDataButtonVisible
        {
            set { deleteOfflineDataButton.Visible = value; }
        }

        public bool DeleteOfflineDataCheckBoxVisible
        {
            set { deleteOfflineDataCheckBox.Visible = value; }
        }

        public bool ExitButtonVisible
        {
            set { exitButton.Visible = value; }
        }

        /// <summary>
        /// This button and syncButton are both placed at (3, 115), so with both visible one covers
        /// the other.
        /// </summary>
        public bool DeliverOnCostcenterVisible
        {
            set { newDeliveryOnCostcenterButton.Visible = value; }
        }

        public bool DeliverOnProductionOrderVisible
        {
            set { newDeliveryOnProductionOrderButton.Visible = value; }
        }

        /// <summary>
        /// The stock button spans the same row at y 175 as the delete-offline check box and button,
        /// so these visibility setters together decide what is seen there.
        /// </summary>
        public bool DeliverStockVisible
        {
            set { newDeliveryStockButton.Visible = value; }
        }

        private void newDeliveryOnCostcenterButton_Click(object sender, EventArgs e)
        {
            if (NewDeliveryOnCostcenterButtonClickedEvent != null)
            {
                NewDeliveryOnCostcenterButtonClickedEvent();
            }
        }

        private void newDeliveryOnProductionOrderButton_Click(object sender, EventArgs e)
        {
            if(NewDeliveryOnProductionOrderButtonClickedEvent != null)
            {
                NewDeliveryOnProductionOrderButtonClickedEvent();
            }
        }

        private void newDeliveryStockButton_Click(object sender,EventArgs e)
        {
            if(NewDeliveryStockButtonClickedEvent != null)
            {
                NewDeliveryStockButtonClickedEvent();
            }
        }

        /// <summary>
        /// The getter reports whether the box is ticked; the setter ignores the assigned value and
        /// always unchecks the box, so owners can clear it but not tick it.
        /// </summary>
        public bool DeleteOfflineDataCheckBoxChecked
        {
            get { return deleteOfflineDataCheckBox.Checked; }
            set { deleteOfflineDataCheckBox.Checked = false; /* delete flag only in STOP!!! */ }
        }

        /// <summary>
        /// Hands the number box to the base view's Control2Focus; unlike
        /// MdmChangeBarcodeView.SetInputFocus, it does not call Focus itself.
        /// </summary>
        internal void SetInputFocus()
        {
            Control2Focus = deliveryNoTextBox;
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then always calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.delieveryNoLabel = new System.Windows.Forms.Label();
            this.newDeliveryButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.deliveryNoTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.syncButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.exitButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.deleteOfflineDataButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.newDeliveryOnCostcenterButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.newDeliveryOnProductionOrderButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.newDeliveryStockButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.deleteOfflineDataCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // delieveryNoLabel
            // 
            this.delieveryNoLabel.Location = new System.Drawing.Point(3, 21);
            this.delieveryNoLabel.Name = "delieveryNoLabel";
            this.delieveryNoLabel.Size = new System.Drawing.Size(114, 20);
            this.delieveryNoLabel.Text = "delivery no.";
            // 
            // newDeliveryButton
            // 
            this.newDeliveryButton.Location = new System.Drawing.Point(3, 85);
            this.newDeliveryButton.Name = "newDeliveryButton";
            this.newDeliveryButton.Size = new System.Drawing.Size(231, 20);
            this.newDeliveryButton.TabIndex = 2;
            this.newDeliveryButton.Text = "new delivery";
            this.newDeliveryButton.Click += new System.EventHandler(this.newDeliveryButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 44);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // deliveryNoTextBox
            // 
            this.deliveryNoTextBox.Location = new System.Drawing.Point(120, 18);
            this.deliveryNoTextBox.MaxLength = 10;
            this.deliveryNoTextBox.Name = "deliveryNoTextBox";
            this.deliveryNoTextBox.SelectTextOnFocus = true;
            this.deliveryNoTextBox.Size = new System.Drawing.Size(114, 21);
            this.deliveryNoTextBox.TabIndex = 0;
            this.deliveryNoTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Alphanumeric;
            // 
            // syncButton
            // 
            this.syncButton.Location = new System.Drawing.Point(3, 115);
            this.syncButton.Name = "syncButton";
            this.syncButton.Size = new System.Drawing.Size(231, 20);
            this.syncButton.TabIndex = 6;
            this.syncButton.Text = "sync";
            this.syncButton.Click += new System.EventHandler(this.syncButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(3, 225);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(231, 20);
            this.exitButton.TabIndex = 9;
            this.exitButton.Text = "exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // deleteOfflineDataButton
            // 
            this.deleteOfflineDataButton.Location = new System.Drawing.Point(33, 175);
            this.deleteOfflineDataButton.Name = "deleteOfflineDataButton";
            this.deleteOfflineDataButton.Size = new System.Drawing.Size(168, 20);
            this.deleteOfflineDataButton.TabIndex = 8;
            this.deleteOfflineDataButton.Text = "delete offline data";
            this.deleteOfflineDataButton.Click += new System.EventHandler(this.deleteOfflineDataButton_Click);
            // 
            // newDeliveryOnCostcenterButton
            // 
            this.newDeliveryOnCostcenterButton.Location = new System.Drawing.Point(3, 115);
            this.newDeliveryOnCostcenterButton.Name = "newDeliveryOnCostcenterButton";
            this.newDeliveryOnCostcenterButton.Size = new System.Drawing.Size(231, 20);
            this.newDeliveryOnCostcenterButton.TabIndex = 3;
            this.newDeliveryOnCostcenterButton.Text = "New delivery on costcenter";
            this.newDeliveryOnCostcenterButton.Click += new System.EventHandler(this.newDeliveryOnCostcenterButton_Click);
            // 
            // newDeliveryOnProductionOrderButton
            // 
            this.newDeliveryOnProductionOrderButton.Location = new System.Drawing.Point(3, 145);
            this.newDeliveryOnProductionOrderButton.Name = "newDeliveryOnProductionOrderButton";
            this.newDeliveryOnProductionOrderButton.Size = new System.Drawing.Size(231, 20);
            this.newDeliveryOnProductionOrderButton.TabIndex = 4;
            this.newDeliveryOnProductionOrderButton.Text = "New delivery on production order";
            this.newDeliveryOnProductionOrderButton.Click += new System.EventHandler(this.newDeliveryOnProductionOrderButton_Click);
            // 
            // newDeliveryStockButton
            // 
            this.newDeliveryStockButton.Location = new System.Drawing.Point(3, 175);
            this.newDeliveryStockButton.Name = "newDeliveryStockButton";
            this.newDeliveryStockButton.Size = new System.Drawing.Size(231, 20);
            this.newDeliveryStockButton.TabIndex = 5;
            this.newDeliveryStockButton.Text = "New replenishment delivery";
            this.newDeliveryStockButton.Click += new System.EventHandler(this.newDeliveryStockButton_Click);
            // 
            // deleteOfflineDataCheckBox
            // 
            this.deleteOfflineDataCheckBox.Location = new System.Drawing.Point(10, 175);
            this.deleteOfflineDataCheckBox.Name = "deleteOfflineDataCheckBox";
            this.deleteOfflineDataCheckBox.Size = new System.Drawing.Size(25, 20);
            this.deleteOfflineDataCheckBox.TabIndex = 7;
            // 
            // DeliveryEnterDeliveryNumberView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.newDeliveryOnCostcenterButton);
            this.Controls.Add(this.newDeliveryOnProductionOrderButton);
            this.Controls.Add(this.newDeliveryStockButton);
            this.Controls.Add(this.deleteOfflineDataButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.syncButton);
            this.Controls.Add(this.deliveryNoTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.newDeliveryButton);
            this.Controls.Add(this.delieveryNoLabel);
            this.Controls.Add(this.deleteOfflineDataCheckBox);
            this.Name = "DeliveryEnterDeliveryNumberView";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This is the label written by DeliveryNoLabelText.
        /// </summary>
        private System.Windows.Forms.Label delieveryNoLabel;
        private Vallalor.Babel.CustomControls.BabelButton newDeliveryButton;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private Vallalor.Babel.CustomControls.BabelTextBox deliveryNoTextBox;
        private Vallalor.Babel.CustomControls.BabelButton syncButton;
        private Vallalor.Babel.CustomControls.BabelButton exitButton;
        private Vallalor.Babel.CustomControls.BabelButton deleteOfflineDataButton;
        private Vallalor.Babel.CustomControls.BabelButton newDeliveryOnCostcenterButton;
        private Vallalor.Babel.CustomControls.BabelButton newDeliveryOnProductionOrderButton;
        private Vallalor.Babel.CustomControls.BabelButton newDeliveryStockButton;
        /// <summary>
        /// In the shown code, only the user can tick this box; it is read through
        /// DeleteOfflineDataCheckBoxChecked and shown or hidden through
        /// DeleteOfflineDataCheckBoxVisible.
        /// </summary>
        private System.Windows.Forms.CheckBox deleteOfflineDataCheckBox;
	#endregion

        #endregion

    }
}
