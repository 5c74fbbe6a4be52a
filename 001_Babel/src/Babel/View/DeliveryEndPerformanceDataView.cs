/*
 * Extends the delivery start performance form with a rest-duration entry, split into hours and
 * minutes boxes, and an end plant box. The base constructor builds the inherited controls first,
 * then InitializeComponent adds these ones alongside them. The caller can relabel the added labels
 * through write-only properties, reads the rest duration as one packed string from RestTime, and
 * reads or sets the end plant as raw text.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public class DeliveryEndPerformanceDataView : DeliveryStartPerformanceDataView
    {
        #region Private variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label restLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox restHoursTextBox;
        private Vallalor.Babel.CustomControls.BabelTextBox restMinTextBox;
        private System.Windows.Forms.Label labelDC;
        private System.Windows.Forms.Label labelHM;
        private System.Windows.Forms.Label endPlantLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox endPlantTextBox;

        #endregion


        #region Overrided methods
        /// <summary>
        /// Disposes the component container when disposing is true and it exists, then lets the
        /// base view release its own controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            this.labelDC = new System.Windows.Forms.Label();
            this.restLabel = new System.Windows.Forms.Label();
            this.restHoursTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.restMinTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.labelHM = new System.Windows.Forms.Label();
            this.endPlantLabel = new System.Windows.Forms.Label();
            this.endPlantTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.SuspendLayout();
            // 
            // labelDC
            // 
            this.labelDC.Location = new System.Drawing.Point(33, 145);
            this.labelDC.Name = "labelDC";
            this.labelDC.Size = new System.Drawing.Size(11, 20);
            this.labelDC.Text = ":";
            // 
            // restLabel
            // 
            this.restLabel.Location = new System.Drawing.Point(3, 122);
            this.restLabel.Name = "restLabel";
            this.restLabel.Size = new System.Drawing.Size(231, 20);
            this.restLabel.Text = "Rests";
            // 
            // restHoursTextBox
            // 
            this.restHoursTextBox.Location = new System.Drawing.Point(3, 142);
            this.restHoursTextBox.Name = "restHoursTextBox";
            this.restHoursTextBox.Size = new System.Drawing.Size(27, 21);
            this.restHoursTextBox.TabIndex = 5;
            // 
            // restMinTextBox
            // 
            this.restMinTextBox.Location = new System.Drawing.Point(44, 142);
            this.restMinTextBox.Name = "restMinTextBox";
            this.restMinTextBox.Size = new System.Drawing.Size(27, 21);
            this.restMinTextBox.TabIndex = 6;
            // 
            // labelHM
            // 
            this.labelHM.Location = new System.Drawing.Point(88, 145);
            this.labelHM.Name = "labelHM";
            this.labelHM.Size = new System.Drawing.Size(100, 19);
            this.labelHM.Text = "(hh:mm)";
            // 
            // endPlantLabel
            // 
            this.endPlantLabel.Location = new System.Drawing.Point(3, 179);
            this.endPlantLabel.Name = "endPlantLabel";
            this.endPlantLabel.Size = new System.Drawing.Size(231, 20);
            this.endPlantLabel.Text = "Endplant";
            // 
            // endPlantTextBox
            // 
            this.endPlantTextBox.Location = new System.Drawing.Point(3, 199);
            this.endPlantTextBox.MaxLength = 4;
            this.endPlantTextBox.Name = "endPlantTextBox";
            this.endPlantTextBox.Size = new System.Drawing.Size(100, 21);
            this.endPlantTextBox.TabIndex = 7;
            // 
            // DeliveryEndPerformanceDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelHM);
            this.Controls.Add(this.restMinTextBox);
            this.Controls.Add(this.labelDC);
            this.Controls.Add(this.restHoursTextBox);
            this.Controls.Add(this.restLabel);
            this.Controls.Add(this.endPlantLabel);
            this.Controls.Add(this.endPlantTextBox);
            this.Name = "DeliveryEndPerformanceDataView";
            this.ResumeLayout(false);

        }
		#endregion

        #endregion


        #region Public properties
        public string RestLabelText
        {
            set{restLabel.Text = value;}
        }

        public string RestDescriptionLabelText
        {
            set{labelHM.Text = value;}
        }

        /// <summary>
        /// Joins the hours text as typed with the minutes padded or cut to two digits, then appends
        /// a fixed "00". Hours "1" with minutes "5" give "10500", empty minutes give "10000", and
        /// minutes "123" keep only "12". Hours are neither padded nor checked.
        /// </summary>
        public string RestTime
        {
            get 
            {
                if (restMinTextBox.Text.Length == 0)
                {
                    return restHoursTextBox.Text + "0000";
                }
                else if (restMinTextBox.Text.Length == 1)
                {
                    return restHoursTextBox.Text + "0" + restMinTextBox.Text + "00";
                }
                else
                {
                    return restHoursTextBox.Text + restMinTextBox.Text.Substring(0, 2) + "00";
                }
            }
        }

        public string EndPlant
        {
            get { return endPlantTextBox.Text; }
            set { endPlantTextBox.Text = value; }
        }

        public string EndPlantlabelText
        {
            set{ endPlantLabel.Text = value; }
        }
        #endregion


        #region Constructors

        public DeliveryEndPerformanceDataView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
