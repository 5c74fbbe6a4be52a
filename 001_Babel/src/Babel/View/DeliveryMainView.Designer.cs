namespace Vallalor.Babel.View
{
    partial class DeliveryMainView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Vallalor.Babel.CustomControls.BabelButton extraServicesButton;
        private Vallalor.Babel.CustomControls.BabelButton claimButton;
        private Vallalor.Babel.CustomControls.BabelButton finishDeliveryButton;
        private Vallalor.Babel.CustomControls.BabelButton otherDeliveryButton;
        private Vallalor.Babel.CustomControls.BabelButton returnButton;
        private Vallalor.Babel.CustomControls.BabelButton printNoteButton;
        private Vallalor.Babel.CustomControls.BabelButton deliveryButton;
        #region Component Designer generated code
        private System.Windows.Forms.Label deliveryDateValueLabel;
        private System.Windows.Forms.Label deliveryDateLabel;
        private System.Windows.Forms.Label customerNoValueLabel;
        private System.Windows.Forms.Label customerNoLabel;
        private System.Windows.Forms.Label cityValueLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label deliveryNumberValueLabel;
        private System.Windows.Forms.Label deliveryNumberLabel;
        private Vallalor.Babel.CustomControls.BabelLabel streetValueLabel;
        private Vallalor.Babel.CustomControls.BabelLabel nameValueLabel;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.extraServicesButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.claimButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.finishDeliveryButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.otherDeliveryButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.returnButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.printNoteButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.deliveryButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.deliveryDateValueLabel = new System.Windows.Forms.Label();
            this.deliveryDateLabel = new System.Windows.Forms.Label();
            this.customerNoValueLabel = new System.Windows.Forms.Label();
            this.customerNoLabel = new System.Windows.Forms.Label();
            this.cityValueLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.streetValueLabel = new Vallalor.Babel.CustomControls.BabelLabel();
            this.addressLabel = new System.Windows.Forms.Label();
            this.nameValueLabel = new Vallalor.Babel.CustomControls.BabelLabel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.deliveryNumberValueLabel = new System.Windows.Forms.Label();
            this.deliveryNumberLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // extraServicesButton
            // 
            this.extraServicesButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.extraServicesButton.Location = new System.Drawing.Point(120, 135);
            this.extraServicesButton.Name = "extraServicesButton";
            this.extraServicesButton.Size = new System.Drawing.Size(114, 20);
            this.extraServicesButton.TabIndex = 4;
            this.extraServicesButton.Text = "extra services";
            this.extraServicesButton.Click += new System.EventHandler(this.extraServicesButton_Click);
            // 
            // claimButton
            // 
            this.claimButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.claimButton.Location = new System.Drawing.Point(3, 195);
            this.claimButton.Name = "claimButton";
            this.claimButton.Size = new System.Drawing.Size(114, 20);
            this.claimButton.TabIndex = 3;
            this.claimButton.Text = "claim";
            this.claimButton.Click += new System.EventHandler(this.claimButton_Click);
            // 
            // finishDeliveryButton
            // 
            this.finishDeliveryButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.finishDeliveryButton.Location = new System.Drawing.Point(3, 225);
            this.finishDeliveryButton.Name = "finishDeliveryButton";
            this.finishDeliveryButton.Size = new System.Drawing.Size(231, 20);
            this.finishDeliveryButton.TabIndex = 7;
            this.finishDeliveryButton.Text = "finish delivery";
            this.finishDeliveryButton.Click += new System.EventHandler(this.FinishDeliveryButtonClick);
            // 
            // otherDeliveryButton
            // 
            this.otherDeliveryButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.otherDeliveryButton.Location = new System.Drawing.Point(120, 195);
            this.otherDeliveryButton.Name = "otherDeliveryButton";
            this.otherDeliveryButton.Size = new System.Drawing.Size(114, 20);
            this.otherDeliveryButton.TabIndex = 6;
            this.otherDeliveryButton.Text = "other delivery";
            this.otherDeliveryButton.Click += new System.EventHandler(this.OtherDeliveryButtonClick);
            // 
            // returnButton
            // 
            this.returnButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.returnButton.Location = new System.Drawing.Point(3, 165);
            this.returnButton.Name = "returnButton";
            this.returnButton.Size = new System.Drawing.Size(114, 20);
            this.returnButton.TabIndex = 2;
            this.returnButton.Text = "retraction";
            this.returnButton.Click += new System.EventHandler(this.ReturnButtonClick);
            // 
            // printNoteButton
            // 
            this.printNoteButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.printNoteButton.Location = new System.Drawing.Point(120, 165);
            this.printNoteButton.Name = "printNoteButton";
            this.printNoteButton.Size = new System.Drawing.Size(114, 20);
            this.printNoteButton.TabIndex = 5;
            this.printNoteButton.Text = "print receipt";
            this.printNoteButton.Click += new System.EventHandler(this.PrintNoteButtonClick);
            // 
            // deliveryButton
            // 
            this.deliveryButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.deliveryButton.Location = new System.Drawing.Point(3, 135);
            this.deliveryButton.Name = "deliveryButton";
            this.deliveryButton.Size = new System.Drawing.Size(114, 20);
            this.deliveryButton.TabIndex = 1;
            this.deliveryButton.Text = "deliver";
            this.deliveryButton.Click += new System.EventHandler(this.DeliveryButtonClick);
            // 
            // deliveryDateValueLabel
            // 
            this.deliveryDateValueLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.deliveryDateValueLabel.Location = new System.Drawing.Point(106, 105);
            this.deliveryDateValueLabel.Name = "deliveryDateValueLabel";
            this.deliveryDateValueLabel.Size = new System.Drawing.Size(111, 14);
            this.deliveryDateValueLabel.Text = "01.01.1970";
            // 
            // deliveryDateLabel
            // 
            this.deliveryDateLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.deliveryDateLabel.Location = new System.Drawing.Point(0, 105);
            this.deliveryDateLabel.Name = "deliveryDateLabel";
            this.deliveryDateLabel.Size = new System.Drawing.Size(100, 14);
            this.deliveryDateLabel.Text = "deliverydate";
            // 
            // customerNoValueLabel
            // 
            this.customerNoValueLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.customerNoValueLabel.Location = new System.Drawing.Point(106, 91);
            this.customerNoValueLabel.Name = "customerNoValueLabel";
            this.customerNoValueLabel.Size = new System.Drawing.Size(111, 14);
            this.customerNoValueLabel.Text = "1234";
            // 
            // customerNoLabel
            // 
            this.customerNoLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.customerNoLabel.Location = new System.Drawing.Point(0, 91);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(100, 14);
            this.customerNoLabel.Text = "customer-no";
            // 
            // cityValueLabel
            // 
            this.cityValueLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cityValueLabel.Location = new System.Drawing.Point(106, 77);
            this.cityValueLabel.Name = "cityValueLabel";
            this.cityValueLabel.Size = new System.Drawing.Size(111, 14);
            this.cityValueLabel.Text = "plz-city";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.deliveryDateValueLabel);
            this.panel1.Controls.Add(this.deliveryDateLabel);
            this.panel1.Controls.Add(this.customerNoValueLabel);
            this.panel1.Controls.Add(this.customerNoLabel);
            this.panel1.Controls.Add(this.cityValueLabel);
            this.panel1.Controls.Add(this.streetValueLabel);
            this.panel1.Controls.Add(this.addressLabel);
            this.panel1.Controls.Add(this.nameValueLabel);
            this.panel1.Controls.Add(this.nameLabel);
            this.panel1.Controls.Add(this.deliveryNumberValueLabel);
            this.panel1.Controls.Add(this.deliveryNumberLabel);
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 132);
            // 
            // streetValueLabel
            // 
            this.streetValueLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.streetValueLabel.Lines = 2;
            this.streetValueLabel.Location = new System.Drawing.Point(106, 49);
            this.streetValueLabel.Name = "streetValueLabel";
            this.streetValueLabel.Size = new System.Drawing.Size(111, 28);
            this.streetValueLabel.TabIndex = 5;
            this.streetValueLabel.TabStop = false;
            this.streetValueLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // addressLabel
            // 
            this.addressLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.addressLabel.Location = new System.Drawing.Point(0, 49);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(100, 14);
            this.addressLabel.Text = "address";
            // 
            // nameValueLabel
            // 
            this.nameValueLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.nameValueLabel.Lines = 2;
            this.nameValueLabel.Location = new System.Drawing.Point(106, 21);
            this.nameValueLabel.Name = "nameValueLabel";
            this.nameValueLabel.Size = new System.Drawing.Size(111, 28);
            this.nameValueLabel.TabIndex = 7;
            this.nameValueLabel.TabStop = false;
            this.nameValueLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.nameLabel.Location = new System.Drawing.Point(1, 21);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(100, 14);
            this.nameLabel.Text = "name";
            // 
            // deliveryNumberValueLabel
            // 
            this.deliveryNumberValueLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.deliveryNumberValueLabel.Location = new System.Drawing.Point(106, 1);
            this.deliveryNumberValueLabel.Name = "deliveryNumberValueLabel";
            this.deliveryNumberValueLabel.Size = new System.Drawing.Size(100, 20);
            this.deliveryNumberValueLabel.Text = "1234";
            // 
            // deliveryNumberLabel
            // 
            this.deliveryNumberLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.deliveryNumberLabel.Location = new System.Drawing.Point(1, 1);
            this.deliveryNumberLabel.Name = "deliveryNumberLabel";
            this.deliveryNumberLabel.Size = new System.Drawing.Size(100, 20);
            this.deliveryNumberLabel.Text = "delivery no.";
            // 
            // DeliveryMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.extraServicesButton);
            this.Controls.Add(this.claimButton);
            this.Controls.Add(this.finishDeliveryButton);
            this.Controls.Add(this.otherDeliveryButton);
            this.Controls.Add(this.returnButton);
            this.Controls.Add(this.printNoteButton);
            this.Controls.Add(this.deliveryButton);
            this.Name = "DeliveryMainView";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
