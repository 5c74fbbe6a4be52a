/*
 * Shows one delivery's header data and its action buttons. Button clicks from the designer-built
 * controls are forwarded through public delegate fields to whichever code assigns them. Write-only
 * properties set the labels' texts, the buttons' captions, and visibility and enabled state. The
 * setters for city, customer number, date and delivery number also resize their label to the
 * measured text width, using a Graphics object created once in the constructor. SetInputFocus
 * picks the first visible action button as the focus target.
 */
using System;
using System.Windows.Forms;

namespace Vallalor.Babel.View
{
    public partial class DeliveryMainView : Vallalor.Babel.Controls.BabelView
    {
        #region ----- events -----
        public delegate void OtherDeliveryClickedEvent();
        public delegate void PrintNoteClickedEvent();
        public delegate void DeliverClickedEvent();
        public delegate void ReturnClickedEvent();
        public delegate void ClaimClickedEvent();
        public delegate void FinishDeliveryClickedEvent();
        public delegate void ExtraServicesClickedEvent();

        /// <summary>
        /// These fields start null and stay null until outside code assigns a handler. Each click
        /// method checks for null, so an unassigned button does nothing when clicked.
        /// </summary>
        public OtherDeliveryClickedEvent OtherDeliveryClicked = null;
        public PrintNoteClickedEvent PrintNoteClicked = null;
        public DeliverClickedEvent DeliverClicked = null;
        public ReturnClickedEvent ReturnClicked = null;
        public ClaimClickedEvent ClaimClicked = null;
        public FinishDeliveryClickedEvent FinishDeliveryClicked = null;
        public ExtraServicesClickedEvent ExtraServicesClicked = null;
        #endregion

        /// <summary>
        /// Created once and kept for the view's lifetime; the width-adjusting setters all measure
        /// text with it.
        /// </summary>
        System.Drawing.Graphics graphics;

        public DeliveryMainView():base()
        {
            InitializeComponent();
            panel1.BackColor = Vallalor.Babel.Configuration.HardwareType.Instance.LoadedBackgroundColor;
            // This must run after InitializeComponent so the controls exist. Any width-adjusting
            // setter called before this line would fail on a null graphics.
            graphics = this.CreateGraphics();
        }

        #region ----- button click -----
        /// <summary>
        /// Wired to the button's Click event in InitializeComponent; the same null-guarded
        /// forwarding pattern repeats for every button below.
        /// </summary>
        private void OtherDeliveryButtonClick(object sender, EventArgs e)
        {
            if (OtherDeliveryClicked != null)
                OtherDeliveryClicked();
        }

        private void PrintNoteButtonClick(object sender, EventArgs e)
        {
            if (PrintNoteClicked != null)
                PrintNoteClicked();
        }

        private void ReturnButtonClick(object sender, EventArgs e)
        {
            if (ReturnClicked != null)
                ReturnClicked();
        }

        private void DeliveryButtonClick(object sender, EventArgs e)
        {
            if (DeliverClicked != null)
                DeliverClicked();
        }

        private void FinishDeliveryButtonClick(object sender, EventArgs e)
        {
            if (FinishDeliveryClicked != null)
                FinishDeliveryClicked();
        }

        private void extraServicesButton_Click(object sender, EventArgs e)
        {
            if (ExtraServicesClicked != null)
                ExtraServicesClicked();
        }

        private void claimButton_Click(object sender, EventArgs e)
        {
            if (ClaimClicked != null)
                ClaimClicked();
        }
        #endregion

        #region ----- properties -----
        /// <summary>
        /// The properties have setters only, so the view's button and label state cannot be read
        /// back through them; callers must track it themselves.
        /// </summary>
        public bool DeliverButtonEnable
        {
            set
            {
                deliveryButton.Enabled = value;
            }
        }

        public bool ReturnButtonEnable
        {
            set
            {
                returnButton.Enabled = value;
            }
        }

        public bool ClaimButtonEnable
        {
            set
            {
                claimButton.Enabled = value;
            }
        }

        public bool ExtraServiceButtonEnable
        {
            set
            {
                extraServicesButton.Enabled = value;
            }
        }

        public bool PrintButtonEnable
        {
            set
            {
                printNoteButton.Enabled = value;
            }
        }

        public bool ClaimButtonVisible
        {
            set
            {
                claimButton.Visible = value;
            }
        }

        public bool DeliverButtonVisible
        {
            set
            {
                deliveryButton.Visible = value;
            }
        }

        public bool ReturnButtonVisible
        {
            set
            {
                returnButton.Visible = value;
            }
        }

        public bool ExtraServiceButtonVisible
        {
            set
            {
                extraServicesButton.Visible = value;
            }
        }

        public bool PrintButtonVisible
        {
            set
            {
                printNoteButton.Visible = value;
            }
        }

        public string DeliveryButtonText
        {
            set
            {
                deliveryButton.Text = value;
            }
        }

        public string ReturnButtonText
        {
            set
            {
                returnButton.Text = value;
            }
        }

        public string ClaimButtonText
        {
            set
            {
                claimButton.Text = value;
            }
        }

        public string FinishDeliveryButtonText
        {
            set
            {
                finishDeliveryButton.Text = value;
            }
        }

        public string PrintNoteButtonText
        {
            set
            {
                printNoteButton.Text = value;
            }
        }

        public string OtherDeliveryButtonText
        {
            set
            {
                otherDeliveryButton.Text = value;
            }
        }

        /// <summary>
        /// Name and street values go into two-line labels of fixed size, so unlike the city and
        /// number setters these do not resize to the text.
        /// </summary>
        public string Name1
        {
            set
            {
                nameValueLabel.Text = value;
            }
        }

        public string Stras
        {
            set
            {
                streetValueLabel.Text = value;
            }
        }

        public string ZipCity
        {
            set
            {
                cityValueLabel.Text = value;
                // The label width becomes the measured text width, truncated to an int, plus a
                // 4-pixel margin. For example, a measured 57.6 gives 57 + 4 = 61.
                cityValueLabel.Width = (int)graphics.MeasureString(
                    cityValueLabel.Text,
                    cityValueLabel.Font ).Width + 4;
            }
        }

        public string KunNr
        {
            set
            {
                // The text after StringUtil.CutLeadingZeros is what is displayed and then
                // measured, so the width fits the shortened value rather than the raw input.
                customerNoValueLabel.Text = Vallalor.Babel.Util.StringUtil.CutLeadingZeros(value);
                customerNoValueLabel.Width = (int)graphics.MeasureString(
                    customerNoValueLabel.Text,
                    customerNoValueLabel.Font ).Width + 4;
            }
        }

        public string DeliveryDate
        {
            set
            {
                deliveryDateValueLabel.Text = value;
                deliveryDateValueLabel.Width = (int)graphics.MeasureString(
                    deliveryDateValueLabel.Text,
                    deliveryDateValueLabel.Font).Width + 4;
            }
        }

        public string DeliveryNumberLabelText
        {
            set
            {
                deliveryNumberLabel.Text = value;
            }
        }

        public string NameLabelText
        {
            set
            {
                nameLabel.Text = value;
            }
        }

        public string AddressLabelText
        {
            set
            {
                addressLabel.Text = value;
            }
        }

        public string CustomerNoLabelText
        {
            set
            {
                customerNoLabel.Text = value;
            }
        }

        public string DeliveryDateLabelText
        {
            set
            {
                deliveryDateLabel.Text = value;
            }
        }

        public string DeliveryNumber
        {
            set
            {
                deliveryNumberValueLabel.Text = value;
                deliveryNumberValueLabel.Width = (int)graphics.MeasureString(
                    deliveryNumberValueLabel.Text,
                    deliveryNumberValueLabel.Font ).Width + 4;
            }
        }

        public string SpecialServicesButtonText
        {
            set
            {
                extraServicesButton.Text = value;
            }
        }

        public bool DeliveryNumberVisible
        {
            set
            {
                // A chained assignment: the caption label and the value label are always shown or
                // hidden together.
                deliveryNumberLabel.Visible = deliveryNumberValueLabel.Visible = value;
            }
        }

        public bool DeliverCostcenter
        {
            set
            {
                // The call first hides or shows address, street, city and customer fields. The
                // next line then forces street and address visible. With true, only city and the
                // customer number end up hidden. Swapping the two lines would let the
                // production-order setting hide the street again.
                DeliverProductionOrder = value;

                streetValueLabel.Visible = addressLabel.Visible = true;
            }
        }

        public bool DeliverProductionOrder
        {
            set
            {
                // Every field in the chain gets !value, so true hides the address and customer
                // fields and false shows them all again.
                addressLabel.Visible = streetValueLabel.Visible = cityValueLabel.Visible
                                     = customerNoLabel.Visible = customerNoValueLabel.Visible = !value;
            }
        }
        #endregion

        /// <summary>
        /// Preference order is deliver, then return, then claim. The other-delivery button is the
        /// fallback when none of those three is visible, and its own visibility is not checked.
        /// </summary>
        public void SetInputFocus()
        {
            if (deliveryButton.Visible)
            {
                Control2Focus = deliveryButton;
            }
            else if (returnButton.Visible)
            {
                Control2Focus = returnButton;
            }
            else if (claimButton.Visible)
            {
                Control2Focus = claimButton;
            }
            else
            {
                Control2Focus = otherDeliveryButton;
            }
        }
    }
}
