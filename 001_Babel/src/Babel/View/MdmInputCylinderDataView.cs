/*
 * Builds a fixed-layout cylinder data entry form from nested row and column containers, each
 * holding a caption label over an input control. A controller sets captions and field values
 * through properties, fills the three combo boxes, and subscribes to the public delegate fields,
 * which the view raises from button clicks and from two text boxes. The optional measurement
 * fields and extra data fields are moved into numbered slot containers according to bit-flag
 * values, so only the selected fields end up placed in the form and rows without content are
 * hidden. Layout is set once in InitializeComponent; after that, the flag setters only change
 * which container each label/input pair sits in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
    public class MdmInputCylinderDataView:BabelView
    {
        /// <summary>
        /// Each member is a distinct bit, so values combine with |; VisibleMetrics tests the bits
        /// in this declaration order, which is also the order the chosen fields fill the slots. Six
        /// of the byte's eight bits are used.
        /// </summary>
        public enum VisibleMetric : byte
        {
            WorkingPressure	= 1 << 0,
            WaterCapa		= 1 << 1,
            Weight			= 1 << 2,
            ActualTare		= 1 << 3,
            TestPressure	= 1 << 4,
            CompleteTare	= 1 << 5
        }

        /// <summary>
        /// Flags for the extra data pairs, tested by VisibleExtraDatas in this declaration order,
        /// which is also the order the chosen fields fill the two-per-row slots. Six bits are used.
        /// </summary>
        public enum VisibleExtraData : byte
        {
            ManufaturerDate	= 1 << 0,
            TestDate		= 1 << 1,
            CertifNumber	= 1 << 2,
            ManufacturerBatch	= 1 << 3,
            OriginCode		= 1 << 4,
            ValveSerNumber		= 1 << 5
        }


        /// <summary>
        /// These are plain public delegate fields rather than events, so any holder can invoke them
        /// or replace every handler at once with =, not only add with +=.
        /// </summary>
        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClickedEvent;

        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        public delegate void SearchCustomerButtonClickedEventHandler();
        public SearchCustomerButtonClickedEventHandler SearchCustomerButtonClickedEvent;

        /// <summary>
        /// Raised from TextChanged of manufCylNumberTextBox, the manufacturer cylinder number box,
        /// not from a selection change in manufacturerComboBox.
        /// </summary>
        public delegate void ManufacturerIdChangedEventHandler();
        public ManufacturerIdChangedEventHandler ManufacturerIdChangedEvent;

        /// <summary>
        /// Raised on every text change of productNoTextBox, which includes each keystroke and a
        /// change made through the MaterialNumber setter.
        /// </summary>
        public delegate void ProductNumberChangedEventHandler();
        public ProductNumberChangedEventHandler ProductNumberChangedEvent;

        public delegate void TextOnCylChangedEventHandler();
        public TextOnCylChangedEventHandler TextOnCylChangedEvent;

        private IContainer                        components;
        private CustomControls.BabelButton        okButton;
        private CustomControls.BabelButton        cancelButton;

        /// <summary>
        /// Containers prefixed v stack their children top to bottom and those prefixed h place them
        /// side by side, as the design-time Locations show: vMainContainer rows sit at y 0, 80,
        /// 113, 145, 177 and 239, and the h rows split 219 pixels into two 109-pixel or four
        /// 54-pixel columns.
        /// </summary>
        private CustomControls.VBabelComponentContainer        vMainContainer;
        private CustomControls.HBabelComponentContainer        hBarcodeContainer;
        private CustomControls.VBabelComponentContainer        vBarcodeLeftContainer;
        private CustomControls.VBabelComponentContainer        vBarcodeRightContainer;
        private CustomControls.HBabelComponentContainer        hCustomerContainer;
        private CustomControls.VBabelComponentContainer        vCustomerLeftContainer;
        private CustomControls.VBabelComponentContainer        vCustomerRightContainer;
        private CustomControls.HBabelComponentContainer        hOwnerTopContainer;
        private CustomControls.HBabelComponentContainer        hOwnerBottomContainer;
        private CustomControls.VBabelComponentContainer   	   vOwnerTopLeftContainer;
        private CustomControls.VBabelComponentContainer   	   vOwnerTopRightContainer;
        private CustomControls.VBabelComponentContainer   	   vOwnerBottomLeftContainer;
        private CustomControls.VBabelComponentContainer   	   vOwnerBottomRightContainer;
        private CustomControls.VBabelComponentContainer        vMetricsContainer;
        private CustomControls.HBabelComponentContainer        hMetricsTopContainer;
        private CustomControls.HBabelComponentContainer        hMetricsBottomContainer;
        /// <summary>
        /// Slots five to eight sit in hMetricsBottomContainer and slots one to four in
        /// hMetricsTopContainer. The seventh and eighth get no controls at design time, and with
        /// only six flags the VisibleMetrics setter can fill at most six slots, so these two are
        /// only ever cleared.
        /// </summary>
        private CustomControls.VBabelComponentContainer   	   vMetricsFirstContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsSecondContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsThirdContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsFourthContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsFifthContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsSixthContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsSeventhContainer;
        private CustomControls.VBabelComponentContainer   	   vMetricsEighthContainer;
        private CustomControls.VBabelComponentContainer        vExtraDataContainer;
        private CustomControls.HBabelComponentContainer        hExtraDataTopContainer;
        private CustomControls.HBabelComponentContainer        hExtraDataCenterContainer;
        private CustomControls.HBabelComponentContainer        hExtraDataBottomContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataFirstContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataSecondContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataThirdContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataFourthContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataFifthContainer;
        private CustomControls.VBabelComponentContainer   	   vExtraDataSixthContainer;
        private Label barcodeNoValueLabel;
        private Label barcodeNoLabel;
        private ComboBox stampedForComboBox;
        private Label stampedForLabel;
        private CustomControls.BabelLabel productDescrLabel;
        private Label productLabel;
        private Label productNoLabel;
        private CustomControls.BabelTextBox productNoTextBox;
        private CustomControls.BabelTextBox customerNoTextBox;
        private Label customerNoLabel;
        private CustomControls.BabelButton customerSearchButton;
        private ComboBox textOnCylComboBox;
        private Label textOnCylLabel;
        private CustomControls.BabelTextBox containerNumberTextBox;
        private Label containerNumberLabel;
        private Label manufacturerLabel;
        private ComboBox manufacturerComboBox;
        private Label manufacturerNoLabel;
        private CustomControls.BabelTextBox manufCylNumberTextBox;
        private Label workingPressureLabel;
        private CustomControls.BabelTextBox workingPressureTextBox;
        private CustomControls.BabelTextBox waterCapaTextBox;
        private Label waterCapaLabel;
        private CustomControls.BabelTextBox weightTextBox;
        private Label weightLabel;
        private CustomControls.BabelTextBox actualTareTextBox;
        private Label actualTareLabel;
        private CustomControls.BabelTextBox completeTareTextBox;
        private Label completeTareLabel;
        private CustomControls.BabelTextBox testPressureTextBox;
        private Label testPressureLabel;
        private CustomControls.BabelTextBox manufacturerDateTextBox;
        private Label manufacturerDateLabel;
        private CustomControls.BabelTextBox testDateTextBox;
        private Label testDateLabel;
        private CustomControls.BabelTextBox certifNumberTextBox;
        private Label certifNumberLabel;
        private CustomControls.BabelTextBox manufBatchTextBox;
        private Label manufBatchLabel;
        private CustomControls.BabelTextBox originCodeTextBox;
        private Label originCodeLabel;
        private Label valveSerNumberLabel;
        private CustomControls.BabelTextBox valveSerNumberTextBox;
        /// <summary>
        /// An empty caption-height label over customerSearchButton, so the button starts at y 13
        /// like customerNoTextBox in the left column.
        /// </summary>
        private Label dummyLabel;
        /// <summary>
        /// Metric slots in fill order: indexes 0 to 3 are the top row and 4 to 7 the bottom row.
        /// VisibleMetrics relies on this order to decide which rows to show.
        /// </summary>
        private List<CustomControls.VBabelComponentContainer>    metrics;
        /// <summary>
        /// Extra data slots in fill order, two per row: indexes 0 and 1 top, 2 and 3 center, 4 and
        /// 5 bottom.
        /// </summary>
        private List<CustomControls.VBabelComponentContainer>    extraData;
        /// <summary>
        /// Last value given to CustomerNumberVisible; its getter returns this field rather than
        /// reading Visible from the controls.
        /// </summary>
        private bool customerNumberVisible;

        /// <summary>
        /// Disposes components only when called from Dispose() and the container exists, then
        /// always lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, suspends layout on the containers and the view, sets absolute
        /// positions, sizes, fonts, tab order and input types, nests the pairs into their
        /// containers, and then resumes layout with false so no layout pass is forced. Suspending
        /// first keeps the many property changes from each triggering a layout. Input limits are
        /// set here: for example, productNoTextBox takes 18 alphanumeric characters, the pressure
        /// boxes take 6 and the weight and tare boxes take 14 decimal characters, and
        /// originCodeTextBox takes 2. Only productNoTextBox and manufCylNumberTextBox get
        /// TextChanged handlers.
        /// </summary>
        private void  InitializeComponent()
        {
            okButton                = new CustomControls.BabelButton();
            cancelButton            = new CustomControls.BabelButton();
            vMainContainer          = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            hBarcodeContainer       = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vBarcodeLeftContainer   = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            barcodeNoLabel          = new System.Windows.Forms.Label();
            barcodeNoValueLabel     = new System.Windows.Forms.Label();
            productLabel            = new System.Windows.Forms.Label();
            productDescrLabel       = new Vallalor.Babel.CustomControls.BabelLabel();
            vBarcodeRightContainer  = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            stampedForLabel         = new System.Windows.Forms.Label();
            stampedForComboBox      = new System.Windows.Forms.ComboBox();
            productNoLabel          = new System.Windows.Forms.Label();
            productNoTextBox        = new Vallalor.Babel.CustomControls.BabelTextBox();
            hCustomerContainer      = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vCustomerLeftContainer  = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            customerNoLabel         = new System.Windows.Forms.Label();
            customerNoTextBox       = new Vallalor.Babel.CustomControls.BabelTextBox();
            vCustomerRightContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            dummyLabel              = new System.Windows.Forms.Label();
            customerSearchButton    = new Vallalor.Babel.CustomControls.BabelButton();
            hOwnerTopContainer      = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vOwnerTopLeftContainer  = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            textOnCylLabel          = new System.Windows.Forms.Label();
            textOnCylComboBox       = new System.Windows.Forms.ComboBox();
            vOwnerTopRightContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            containerNumberLabel    = new System.Windows.Forms.Label();
            containerNumberTextBox  = new Vallalor.Babel.CustomControls.BabelTextBox();
            hOwnerBottomContainer   = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vOwnerBottomLeftContainer  = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            manufacturerLabel          = new System.Windows.Forms.Label();
            manufacturerComboBox       = new System.Windows.Forms.ComboBox();
            vOwnerBottomRightContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            manufacturerNoLabel        = new System.Windows.Forms.Label();
            manufCylNumberTextBox      = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsContainer       = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            hMetricsTopContainer    = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vMetricsFirstContainer  = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            workingPressureLabel    = new System.Windows.Forms.Label();
            workingPressureTextBox  = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsSecondContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            waterCapaLabel = new System.Windows.Forms.Label();
            waterCapaTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsThirdContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            weightLabel = new System.Windows.Forms.Label();
            weightTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsFourthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            actualTareLabel = new System.Windows.Forms.Label();
            actualTareTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            hMetricsBottomContainer = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vMetricsFifthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            testPressureLabel = new System.Windows.Forms.Label();
            testPressureTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsSixthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            completeTareLabel = new System.Windows.Forms.Label();
            completeTareTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vMetricsSeventhContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            vMetricsEighthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            vExtraDataContainer     = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            hExtraDataTopContainer  = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vExtraDataFirstContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            manufacturerDateLabel = new System.Windows.Forms.Label();
            manufacturerDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vExtraDataSecondContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            testDateLabel = new System.Windows.Forms.Label();
            testDateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            hExtraDataCenterContainer = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vExtraDataThirdContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            certifNumberLabel = new System.Windows.Forms.Label();
            certifNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vExtraDataFourthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            manufBatchLabel = new System.Windows.Forms.Label();
            manufBatchTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            hExtraDataBottomContainer = new Vallalor.Babel.CustomControls.HBabelComponentContainer();
            vExtraDataFifthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            originCodeLabel = new System.Windows.Forms.Label();
            originCodeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            vExtraDataSixthContainer = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
            valveSerNumberLabel = new System.Windows.Forms.Label();
            valveSerNumberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.vMainContainer.SuspendLayout();
            this.hBarcodeContainer.SuspendLayout();
            this.vBarcodeLeftContainer.SuspendLayout();
            this.vBarcodeRightContainer.SuspendLayout();
            this.hCustomerContainer.SuspendLayout();
            this.vCustomerLeftContainer.SuspendLayout();
            this.vCustomerRightContainer.SuspendLayout();
            this.hOwnerTopContainer.SuspendLayout();
            this.vOwnerTopLeftContainer.SuspendLayout();
            this.vOwnerTopRightContainer.SuspendLayout();
            this.hOwnerBottomContainer.SuspendLayout();
            this.vOwnerBottomLeftContainer.SuspendLayout();
            this.vOwnerBottomRightContainer.SuspendLayout();
            this.vMetricsContainer.SuspendLayout();
            this.hMetricsTopContainer.SuspendLayout();
            this.vMetricsFirstContainer.SuspendLayout();
            this.vMetricsSecondContainer.SuspendLayout();
            this.vMetricsThirdContainer.SuspendLayout();
            this.vMetricsFourthContainer.SuspendLayout();
            this.hMetricsBottomContainer.SuspendLayout();
            this.vMetricsFifthContainer.SuspendLayout();
            this.vMetricsSixthContainer.SuspendLayout();
            this.vExtraDataContainer.SuspendLayout();
            this.hExtraDataTopContainer.SuspendLayout();
            this.vExtraDataFirstContainer.SuspendLayout();
            this.vExtraDataSecondContainer.SuspendLayout();
            this.hExtraDataCenterContainer.SuspendLayout();
            this.vExtraDataThirdContainer.SuspendLayout();
            this.vExtraDataFourthContainer.SuspendLayout();
            this.hExtraDataBottomContainer.SuspendLayout();
            this.vExtraDataFifthContainer.SuspendLayout();
            this.vExtraDataSixthContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(104, 20);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(118, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(104, 20);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // vMainContainer
            // 
            this.vMainContainer.Border = 0;
            this.vMainContainer.Controls.Add(this.hBarcodeContainer);
            this.vMainContainer.Controls.Add(this.hCustomerContainer);
            this.vMainContainer.Controls.Add(this.hOwnerTopContainer);
            this.vMainContainer.Controls.Add(this.hOwnerBottomContainer);
            this.vMainContainer.Controls.Add(this.vMetricsContainer);
            this.vMainContainer.Controls.Add(this.vExtraDataContainer);
            this.vMainContainer.FixedSize = true;
            this.vMainContainer.Location = new System.Drawing.Point(3, 26);
            this.vMainContainer.Name = "vMainContainer";
            this.vMainContainer.PackStart = true;
            this.vMainContainer.Size = new System.Drawing.Size(219, 332);
            // 
            // hBarcodeContainer
            // 
            this.hBarcodeContainer.Border = 0;
            this.hBarcodeContainer.Controls.Add(this.vBarcodeLeftContainer);
            this.hBarcodeContainer.Controls.Add(this.vBarcodeRightContainer);
            this.hBarcodeContainer.FixedSize = true;
            this.hBarcodeContainer.Location = new System.Drawing.Point(0, 0);
            this.hBarcodeContainer.Name = "hBarcodeContainer";
            this.hBarcodeContainer.PackStart = true;
            this.hBarcodeContainer.Size = new System.Drawing.Size(219, 80);
            // 
            // vBarcodeLeftContainer
            // 
            this.vBarcodeLeftContainer.Border = 0;
            this.vBarcodeLeftContainer.Controls.Add(this.barcodeNoLabel);
            this.vBarcodeLeftContainer.Controls.Add(this.barcodeNoValueLabel);
            this.vBarcodeLeftContainer.Controls.Add(this.productLabel);
            this.vBarcodeLeftContainer.Controls.Add(this.productDescrLabel);
            this.vBarcodeLeftContainer.FixedSize = true;
            this.vBarcodeLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.vBarcodeLeftContainer.Name = "vBarcodeLeftContainer";
            this.vBarcodeLeftContainer.PackStart = true;
            this.vBarcodeLeftContainer.Size = new System.Drawing.Size(109, 80);
            // 
            // barcodeNoLabel
            // 
            this.barcodeNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.barcodeNoLabel.Location = new System.Drawing.Point(0, 0);
            this.barcodeNoLabel.Name = "barcodeNoLabel";
            this.barcodeNoLabel.Size = new System.Drawing.Size(109, 13);
            this.barcodeNoLabel.Text = "barcode-no.";
            // 
            // barcodeNoValueLabel
            // 
            this.barcodeNoValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.barcodeNoValueLabel.Location = new System.Drawing.Point(0, 13);
            this.barcodeNoValueLabel.Name = "barcodeNoValueLabel";
            this.barcodeNoValueLabel.Size = new System.Drawing.Size(109, 19);
            this.barcodeNoValueLabel.Text = "1234";
            // 
            // productLabel
            // 
            this.productLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(0, 32);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(109, 13);
            this.productLabel.Text = "product";
            // 
            // productDescrLabel
            // 
            this.productDescrLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.productDescrLabel.Lines = 2;
            this.productDescrLabel.Location = new System.Drawing.Point(0, 45);
            this.productDescrLabel.Name = "productDescrLabel";
            this.productDescrLabel.Size = new System.Drawing.Size(109, 35);
            this.productDescrLabel.TabIndex = 3;
            this.productDescrLabel.TabStop = false;
            this.productDescrLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // vBarcodeRightContainer
            // 
            this.vBarcodeRightContainer.Border = 0;
            this.vBarcodeRightContainer.Controls.Add(this.stampedForLabel);
            this.vBarcodeRightContainer.Controls.Add(this.stampedForComboBox);
            this.vBarcodeRightContainer.Controls.Add(this.productNoLabel);
            this.vBarcodeRightContainer.Controls.Add(this.productNoTextBox);
            this.vBarcodeRightContainer.FixedSize = true;
            this.vBarcodeRightContainer.Location = new System.Drawing.Point(109, 0);
            this.vBarcodeRightContainer.Name = "vBarcodeRightContainer";
            this.vBarcodeRightContainer.PackStart = true;
            this.vBarcodeRightContainer.Size = new System.Drawing.Size(109, 63);
            // 
            // stampedForLabel
            // 
            this.stampedForLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.stampedForLabel.Location = new System.Drawing.Point(0, 0);
            this.stampedForLabel.Name = "stampedForLabel";
            this.stampedForLabel.Size = new System.Drawing.Size(109, 13);
            this.stampedForLabel.Text = "stamped for";
            // 
            // stampedForComboBox
            // 
            this.stampedForComboBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.stampedForComboBox.Location = new System.Drawing.Point(0, 13);
            this.stampedForComboBox.Name = "stampedForComboBox";
            this.stampedForComboBox.Size = new System.Drawing.Size(109, 19);
            this.stampedForComboBox.TabIndex = 2;
            // 
            // productNoLabel
            // 
            this.productNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.productNoLabel.Location = new System.Drawing.Point(0, 32);
            this.productNoLabel.Name = "productNoLabel";
            this.productNoLabel.Size = new System.Drawing.Size(109, 13);
            this.productNoLabel.Text = "product-no.";
            // 
            // productNoTextBox
            // 
            this.productNoTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.productNoTextBox.Location = new System.Drawing.Point(0, 45);
            this.productNoTextBox.MaxLength = 18;
            this.productNoTextBox.Name = "productNoTextBox";
            this.productNoTextBox.SelectTextOnFocus = true;
            this.productNoTextBox.Size = new System.Drawing.Size(109, 18);
            this.productNoTextBox.TabIndex = 3;
            this.productNoTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            this.productNoTextBox.TextChanged += new System.EventHandler(this.ProductNumberChanged);
            // 
            // hCustomerContainer
            // 
            this.hCustomerContainer.Border = 0;
            this.hCustomerContainer.Controls.Add(this.vCustomerLeftContainer);
            this.hCustomerContainer.Controls.Add(this.vCustomerRightContainer);
            this.hCustomerContainer.FixedSize = true;
            this.hCustomerContainer.Location = new System.Drawing.Point(0, 80);
            this.hCustomerContainer.Name = "hCustomerContainer";
            this.hCustomerContainer.PackStart = true;
            this.hCustomerContainer.Size = new System.Drawing.Size(219, 33);
            // 
            // vCustomerLeftContainer
            // 
            this.vCustomerLeftContainer.Border = 0;
            this.vCustomerLeftContainer.Controls.Add(this.customerNoLabel);
            this.vCustomerLeftContainer.Controls.Add(this.customerNoTextBox);
            this.vCustomerLeftContainer.FixedSize = true;
            this.vCustomerLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.vCustomerLeftContainer.Name = "vCustomerLeftContainer";
            this.vCustomerLeftContainer.PackStart = true;
            this.vCustomerLeftContainer.Size = new System.Drawing.Size(109, 31);
            // 
            // customerNoLabel
            // 
            this.customerNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.customerNoLabel.Location = new System.Drawing.Point(0, 0);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(109, 13);
            this.customerNoLabel.Text = "customer-no.";
            // 
            // customerNoTextBox
            // 
            this.customerNoTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.customerNoTextBox.Location = new System.Drawing.Point(0, 13);
            this.customerNoTextBox.MaxLength = 10;
            this.customerNoTextBox.Name = "customerNoTextBox";
            this.customerNoTextBox.SelectTextOnFocus = true;
            this.customerNoTextBox.Size = new System.Drawing.Size(109, 18);
            this.customerNoTextBox.TabIndex = 4;
            this.customerNoTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // vCustomerRightContainer
            // 
            this.vCustomerRightContainer.Border = 0;
            this.vCustomerRightContainer.Controls.Add(this.dummyLabel);
            this.vCustomerRightContainer.Controls.Add(this.customerSearchButton);
            this.vCustomerRightContainer.FixedSize = true;
            this.vCustomerRightContainer.Location = new System.Drawing.Point(109, 0);
            this.vCustomerRightContainer.Name = "vCustomerRightContainer";
            this.vCustomerRightContainer.PackStart = true;
            this.vCustomerRightContainer.Size = new System.Drawing.Size(109, 33);
            // 
            // dummyLabel
            // 
            this.dummyLabel.Location = new System.Drawing.Point(0, 0);
            this.dummyLabel.Name = "dummyLabel";
            this.dummyLabel.Size = new System.Drawing.Size(109, 13);
            // 
            // customerSearchButton
            // 
            this.customerSearchButton.Location = new System.Drawing.Point(0, 13);
            this.customerSearchButton.Name = "customerSearchButton";
            this.customerSearchButton.Size = new System.Drawing.Size(109, 20);
            this.customerSearchButton.TabIndex = 5;
            this.customerSearchButton.Text = "search";
            this.customerSearchButton.Click += new System.EventHandler(this.searchCustomerButton_Click);
            // 
            // hOwnerTopContainer
            // 
            this.hOwnerTopContainer.Border = 0;
            this.hOwnerTopContainer.Controls.Add(this.vOwnerTopLeftContainer);
            this.hOwnerTopContainer.Controls.Add(this.vOwnerTopRightContainer);
            this.hOwnerTopContainer.FixedSize = true;
            this.hOwnerTopContainer.Location = new System.Drawing.Point(0, 113);
            this.hOwnerTopContainer.Name = "hOwnerTopContainer";
            this.hOwnerTopContainer.PackStart = true;
            this.hOwnerTopContainer.Size = new System.Drawing.Size(219, 32);
            // 
            // vOwnerTopLeftContainer
            // 
            this.vOwnerTopLeftContainer.Border = 0;
            this.vOwnerTopLeftContainer.Controls.Add(this.textOnCylLabel);
            this.vOwnerTopLeftContainer.Controls.Add(this.textOnCylComboBox);
            this.vOwnerTopLeftContainer.FixedSize = true;
            this.vOwnerTopLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.vOwnerTopLeftContainer.Name = "vOwnerTopLeftContainer";
            this.vOwnerTopLeftContainer.PackStart = true;
            this.vOwnerTopLeftContainer.Size = new System.Drawing.Size(109, 32);
            // 
            // textOnCylLabel
            // 
            this.textOnCylLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.textOnCylLabel.Location = new System.Drawing.Point(0, 0);
            this.textOnCylLabel.Name = "textOnCylLabel";
            this.textOnCylLabel.Size = new System.Drawing.Size(109, 13);
            this.textOnCylLabel.Text = "owner";
            // 
            // textOnCylComboBox
            // 
            this.textOnCylComboBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.textOnCylComboBox.Location = new System.Drawing.Point(0, 13);
            this.textOnCylComboBox.Name = "textOnCylComboBox";
            this.textOnCylComboBox.Size = new System.Drawing.Size(109, 19);
            this.textOnCylComboBox.TabIndex = 6;
            // 
            // vOwnerTopRightContainer
            // 
            this.vOwnerTopRightContainer.Border = 0;
            this.vOwnerTopRightContainer.Controls.Add(this.containerNumberLabel);
            this.vOwnerTopRightContainer.Controls.Add(this.containerNumberTextBox);
            this.vOwnerTopRightContainer.FixedSize = true;
            this.vOwnerTopRightContainer.Location = new System.Drawing.Point(109, 0);
            this.vOwnerTopRightContainer.Name = "vOwnerTopRightContainer";
            this.vOwnerTopRightContainer.PackStart = true;
            this.vOwnerTopRightContainer.Size = new System.Drawing.Size(109, 31);
            // 
            // containerNumberLabel
            // 
            this.containerNumberLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.containerNumberLabel.Location = new System.Drawing.Point(0, 0);
            this.containerNumberLabel.Name = "containerNumberLabel";
            this.containerNumberLabel.Size = new System.Drawing.Size(109, 13);
            this.containerNumberLabel.Text = "owner-no.";
            // 
            // containerNumberTextBox
            // 
            this.containerNumberTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.containerNumberTextBox.Location = new System.Drawing.Point(0, 13);
            this.containerNumberTextBox.MaxLength = 30;
            this.containerNumberTextBox.Name = "containerNumberTextBox";
            this.containerNumberTextBox.SelectTextOnFocus = true;
            this.containerNumberTextBox.Size = new System.Drawing.Size(109, 18);
            this.containerNumberTextBox.TabIndex = 7;
            this.containerNumberTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // hOwnerBottomContainer
            // 
            this.hOwnerBottomContainer.Border = 0;
            this.hOwnerBottomContainer.Controls.Add(this.vOwnerBottomLeftContainer);
            this.hOwnerBottomContainer.Controls.Add(this.vOwnerBottomRightContainer);
            this.hOwnerBottomContainer.FixedSize = true;
            this.hOwnerBottomContainer.Location = new System.Drawing.Point(0, 145);
            this.hOwnerBottomContainer.Name = "hOwnerBottomContainer";
            this.hOwnerBottomContainer.PackStart = true;
            this.hOwnerBottomContainer.Size = new System.Drawing.Size(219, 32);
            // 
            // vOwnerBottomLeftContainer
            // 
            this.vOwnerBottomLeftContainer.Border = 0;
            this.vOwnerBottomLeftContainer.Controls.Add(this.manufacturerLabel);
            this.vOwnerBottomLeftContainer.Controls.Add(this.manufacturerComboBox);
            this.vOwnerBottomLeftContainer.FixedSize = true;
            this.vOwnerBottomLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.vOwnerBottomLeftContainer.Name = "vOwnerBottomLeftContainer";
            this.vOwnerBottomLeftContainer.PackStart = true;
            this.vOwnerBottomLeftContainer.Size = new System.Drawing.Size(109, 32);
            // 
            // manufacturerLabel
            // 
            this.manufacturerLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.manufacturerLabel.Location = new System.Drawing.Point(0, 0);
            this.manufacturerLabel.Name = "manufacturerLabel";
            this.manufacturerLabel.Size = new System.Drawing.Size(109, 13);
            this.manufacturerLabel.Text = "manufacturer-no.";
            // 
            // manufacturerComboBox
            // 
            this.manufacturerComboBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.manufacturerComboBox.Location = new System.Drawing.Point(0, 13);
            this.manufacturerComboBox.Name = "manufacturerComboBox";
            this.manufacturerComboBox.Size = new System.Drawing.Size(109, 19);
            this.manufacturerComboBox.TabIndex = 8;
            // 
            // vOwnerBottomRightContainer
            // 
            this.vOwnerBottomRightContainer.Border = 0;
            this.vOwnerBottomRightContainer.Controls.Add(this.manufacturerNoLabel);
            this.vOwnerBottomRightContainer.Controls.Add(this.manufCylNumberTextBox);
            this.vOwnerBottomRightContainer.FixedSize = true;
            this.vOwnerBottomRightContainer.Location = new System.Drawing.Point(109, 0);
            this.vOwnerBottomRightContainer.Name = "vOwnerBottomRightContainer";
            this.vOwnerBottomRightContainer.PackStart = true;
            this.vOwnerBottomRightContainer.Size = new System.Drawing.Size(109, 31);
            // 
            // manufacturerNoLabel
            // 
            this.manufacturerNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.manufacturerNoLabel.Location = new System.Drawing.Point(0, 0);
            this.manufacturerNoLabel.Name = "manufacturerNoLabel";
            this.manufacturerNoLabel.Size = new System.Drawing.Size(109, 13);
            this.manufacturerNoLabel.Text = "manufacturer-no.";
            // 
            // manufCylNumberTextBox
            // 
            this.manufCylNumberTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.manufCylNumberTextBox.Location = new System.Drawing.Point(0, 13);
            this.manufCylNumberTextBox.MaxLength = 30;
            this.manufCylNumberTextBox.Name = "manufCylNumberTextBox";
            this.manufCylNumberTextBox.SelectTextOnFocus = true;
            this.manufCylNumberTextBox.Size = new System.Drawing.Size(109, 18);
            this.manufCylNumberTextBox.TabIndex = 9;
            this.manufCylNumberTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            this.manufCylNumberTextBox.TextChanged += new System.EventHandler(this.ManufacturerIdChanged);
            // 
            // vMetricsContainer
            // 
            this.vMetricsContainer.Border = 0;
            this.vMetricsContainer.Controls.Add(this.hMetricsTopContainer);
            this.vMetricsContainer.Controls.Add(this.hMetricsBottomContainer);
            this.vMetricsContainer.FixedSize = true;
            this.vMetricsContainer.Location = new System.Drawing.Point(0, 177);
            this.vMetricsContainer.Name = "vMetricsContainer";
            this.vMetricsContainer.PackStart = true;
            this.vMetricsContainer.Size = new System.Drawing.Size(219, 62);
            // 
            // hMetricsTopContainer
            // 
            this.hMetricsTopContainer.Border = 0;
            this.hMetricsTopContainer.Controls.Add(this.vMetricsFirstContainer);
            this.hMetricsTopContainer.Controls.Add(this.vMetricsSecondContainer);
            this.hMetricsTopContainer.Controls.Add(this.vMetricsThirdContainer);
            this.hMetricsTopContainer.Controls.Add(this.vMetricsFourthContainer);
            this.hMetricsTopContainer.FixedSize = true;
            this.hMetricsTopContainer.Location = new System.Drawing.Point(0, 0);
            this.hMetricsTopContainer.Name = "hMetricsTopContainer";
            this.hMetricsTopContainer.PackStart = true;
            this.hMetricsTopContainer.Size = new System.Drawing.Size(219, 31);
            // 
            // vMetricsFirstContainer
            // 
            this.vMetricsFirstContainer.Border = 0;
            this.vMetricsFirstContainer.Controls.Add(this.workingPressureLabel);
            this.vMetricsFirstContainer.Controls.Add(this.workingPressureTextBox);
            this.vMetricsFirstContainer.FixedSize = true;
            this.vMetricsFirstContainer.Location = new System.Drawing.Point(0, 0);
            this.vMetricsFirstContainer.Name = "vMetricsFirstContainer";
            this.vMetricsFirstContainer.PackStart = true;
            this.vMetricsFirstContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // workingPressureLabel
            // 
            this.workingPressureLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.workingPressureLabel.Location = new System.Drawing.Point(0, 0);
            this.workingPressureLabel.Name = "workingPressureLabel";
            this.workingPressureLabel.Size = new System.Drawing.Size(54, 13);
            this.workingPressureLabel.Text = "fill. press.";
            // 
            // workingPressureTextBox
            // 
            this.workingPressureTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.workingPressureTextBox.Location = new System.Drawing.Point(0, 13);
            this.workingPressureTextBox.MaxLength = 6;
            this.workingPressureTextBox.Name = "workingPressureTextBox";
            this.workingPressureTextBox.SelectTextOnFocus = true;
            this.workingPressureTextBox.Size = new System.Drawing.Size(54, 18);
            this.workingPressureTextBox.TabIndex = 10;
            this.workingPressureTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // vMetricsSecondContainer
            // 
            this.vMetricsSecondContainer.Border = 0;
            this.vMetricsSecondContainer.Controls.Add(this.waterCapaLabel);
            this.vMetricsSecondContainer.Controls.Add(this.waterCapaTextBox);
            this.vMetricsSecondContainer.FixedSize = true;
            this.vMetricsSecondContainer.Location = new System.Drawing.Point(54, 0);
            this.vMetricsSecondContainer.Name = "vMetricsSecondContainer";
            this.vMetricsSecondContainer.PackStart = true;
            this.vMetricsSecondContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // waterCapaLabel
            // 
            this.waterCapaLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.waterCapaLabel.Location = new System.Drawing.Point(0, 0);
            this.waterCapaLabel.Name = "waterCapaLabel";
            this.waterCapaLabel.Size = new System.Drawing.Size(54, 13);
            this.waterCapaLabel.Text = "real vol.";
            // 
            // waterCapaTextBox
            // 
            this.waterCapaTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.waterCapaTextBox.Location = new System.Drawing.Point(0, 13);
            this.waterCapaTextBox.MaxLength = 14;
            this.waterCapaTextBox.Name = "waterCapaTextBox";
            this.waterCapaTextBox.SelectTextOnFocus = true;
            this.waterCapaTextBox.Size = new System.Drawing.Size(54, 18);
            this.waterCapaTextBox.TabIndex = 11;
            this.waterCapaTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // vMetricsThirdContainer
            // 
            this.vMetricsThirdContainer.Border = 0;
            this.vMetricsThirdContainer.Controls.Add(this.weightLabel);
            this.vMetricsThirdContainer.Controls.Add(this.weightTextBox);
            this.vMetricsThirdContainer.FixedSize = true;
            this.vMetricsThirdContainer.Location = new System.Drawing.Point(108, 0);
            this.vMetricsThirdContainer.Name = "vMetricsThirdContainer";
            this.vMetricsThirdContainer.PackStart = true;
            this.vMetricsThirdContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // weightLabel
            // 
            this.weightLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.weightLabel.Location = new System.Drawing.Point(0, 0);
            this.weightLabel.Name = "weightLabel";
            this.weightLabel.Size = new System.Drawing.Size(54, 13);
            this.weightLabel.Text = "weight";
            // 
            // weightTextBox
            // 
            this.weightTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.weightTextBox.Location = new System.Drawing.Point(0, 13);
            this.weightTextBox.MaxLength = 14;
            this.weightTextBox.Name = "weightTextBox";
            this.weightTextBox.SelectTextOnFocus = true;
            this.weightTextBox.Size = new System.Drawing.Size(54, 18);
            this.weightTextBox.TabIndex = 12;
            this.weightTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // vMetricsFourthContainer
            // 
            this.vMetricsFourthContainer.Border = 0;
            this.vMetricsFourthContainer.Controls.Add(this.actualTareLabel);
            this.vMetricsFourthContainer.Controls.Add(this.actualTareTextBox);
            this.vMetricsFourthContainer.FixedSize = true;
            this.vMetricsFourthContainer.Location = new System.Drawing.Point(162, 0);
            this.vMetricsFourthContainer.Name = "vMetricsFourthContainer";
            this.vMetricsFourthContainer.PackStart = true;
            this.vMetricsFourthContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // actualTareLabel
            // 
            this.actualTareLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.actualTareLabel.Location = new System.Drawing.Point(0, 0);
            this.actualTareLabel.Name = "actualTareLabel";
            this.actualTareLabel.Size = new System.Drawing.Size(54, 13);
            this.actualTareLabel.Text = "tare";
            // 
            // actualTareTextBox
            // 
            this.actualTareTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.actualTareTextBox.Location = new System.Drawing.Point(0, 13);
            this.actualTareTextBox.MaxLength = 14;
            this.actualTareTextBox.Name = "actualTareTextBox";
            this.actualTareTextBox.SelectTextOnFocus = true;
            this.actualTareTextBox.Size = new System.Drawing.Size(54, 18);
            this.actualTareTextBox.TabIndex = 13;
            this.actualTareTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // hMetricsBottomContainer
            // 
            this.hMetricsBottomContainer.Border = 0;
            this.hMetricsBottomContainer.Controls.Add(this.vMetricsFifthContainer);
            this.hMetricsBottomContainer.Controls.Add(this.vMetricsSixthContainer);
            this.hMetricsBottomContainer.Controls.Add(this.vMetricsSeventhContainer);
            this.hMetricsBottomContainer.Controls.Add(this.vMetricsEighthContainer);
            this.hMetricsBottomContainer.FixedSize = true;
            this.hMetricsBottomContainer.Location = new System.Drawing.Point(0, 31);
            this.hMetricsBottomContainer.Name = "hMetricsBottomContainer";
            this.hMetricsBottomContainer.PackStart = true;
            this.hMetricsBottomContainer.Size = new System.Drawing.Size(219, 31);
            // 
            // vMetricsFifthContainer
            // 
            this.vMetricsFifthContainer.Border = 0;
            this.vMetricsFifthContainer.Controls.Add(this.testPressureLabel);
            this.vMetricsFifthContainer.Controls.Add(this.testPressureTextBox);
            this.vMetricsFifthContainer.FixedSize = true;
            this.vMetricsFifthContainer.Location = new System.Drawing.Point(0, 0);
            this.vMetricsFifthContainer.Name = "vMetricsFifthContainer";
            this.vMetricsFifthContainer.PackStart = true;
            this.vMetricsFifthContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // testPressureLabel
            // 
            this.testPressureLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.testPressureLabel.Location = new System.Drawing.Point(0, 0);
            this.testPressureLabel.Name = "testPressureLabel";
            this.testPressureLabel.Size = new System.Drawing.Size(54, 13);
            this.testPressureLabel.Text = "test press.";
            // 
            // testPressureTextBox
            // 
            this.testPressureTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.testPressureTextBox.Location = new System.Drawing.Point(0, 13);
            this.testPressureTextBox.MaxLength = 6;
            this.testPressureTextBox.Name = "testPressureTextBox";
            this.testPressureTextBox.SelectTextOnFocus = true;
            this.testPressureTextBox.Size = new System.Drawing.Size(54, 18);
            this.testPressureTextBox.TabIndex = 14;
            this.testPressureTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // vMetricsSixthContainer
            // 
            this.vMetricsSixthContainer.Border = 0;
            this.vMetricsSixthContainer.Controls.Add(this.completeTareLabel);
            this.vMetricsSixthContainer.Controls.Add(this.completeTareTextBox);
            this.vMetricsSixthContainer.FixedSize = true;
            this.vMetricsSixthContainer.Location = new System.Drawing.Point(54, 0);
            this.vMetricsSixthContainer.Name = "vMetricsSixthContainer";
            this.vMetricsSixthContainer.PackStart = true;
            this.vMetricsSixthContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // completeTareLabel
            // 
            this.completeTareLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.completeTareLabel.Location = new System.Drawing.Point(0, 0);
            this.completeTareLabel.Name = "completeTareLabel";
            this.completeTareLabel.Size = new System.Drawing.Size(54, 13);
            this.completeTareLabel.Text = "comp. tare";
            // 
            // completeTareTextBox
            // 
            this.completeTareTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.completeTareTextBox.Location = new System.Drawing.Point(0, 13);
            this.completeTareTextBox.MaxLength = 14;
            this.completeTareTextBox.Name = "completeTareTextBox";
            this.completeTareTextBox.SelectTextOnFocus = true;
            this.completeTareTextBox.Size = new System.Drawing.Size(54, 18);
            this.completeTareTextBox.TabIndex = 15;
            this.completeTareTextBox.TextBoxType = CustomControls.TextBoxType.Decimal;
            // 
            // vMetricsSeventhContainer
            // 
            this.vMetricsSeventhContainer.Border = 0;
            this.vMetricsSeventhContainer.FixedSize = false;
            this.vMetricsSeventhContainer.Location = new System.Drawing.Point(108, 0);
            this.vMetricsSeventhContainer.Name = "vMetricsSeventhContainer";
            this.vMetricsSeventhContainer.PackStart = true;
            this.vMetricsSeventhContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // vMetricsEighthContainer
            // 
            this.vMetricsEighthContainer.Border = 0;
            this.vMetricsEighthContainer.FixedSize = false;
            this.vMetricsEighthContainer.Location = new System.Drawing.Point(162, 0);
            this.vMetricsEighthContainer.Name = "vMetricsEighthContainer";
            this.vMetricsEighthContainer.PackStart = true;
            this.vMetricsEighthContainer.Size = new System.Drawing.Size(54, 31);
            // 
            // vExtraDataContainer
            // 
            this.vExtraDataContainer.Border = 0;
            this.vExtraDataContainer.Controls.Add(this.hExtraDataTopContainer);
            this.vExtraDataContainer.Controls.Add(this.hExtraDataCenterContainer);
            this.vExtraDataContainer.Controls.Add(this.hExtraDataBottomContainer);
            this.vExtraDataContainer.FixedSize = true;
            this.vExtraDataContainer.Location = new System.Drawing.Point(0, 239);
            this.vExtraDataContainer.Name = "vExtraDataContainer";
            this.vExtraDataContainer.PackStart = true;
            this.vExtraDataContainer.Size = new System.Drawing.Size(219, 93);
            // 
            // hExtraDataTopContainer
            // 
            this.hExtraDataTopContainer.Border = 0;
            this.hExtraDataTopContainer.Controls.Add(this.vExtraDataFirstContainer);
            this.hExtraDataTopContainer.Controls.Add(this.vExtraDataSecondContainer);
            this.hExtraDataTopContainer.FixedSize = true;
            this.hExtraDataTopContainer.Location = new System.Drawing.Point(0, 0);
            this.hExtraDataTopContainer.Name = "hExtraDataTopContainer";
            this.hExtraDataTopContainer.PackStart = true;
            this.hExtraDataTopContainer.Size = new System.Drawing.Size(219, 31);
            // 
            // vExtraDataFirstContainer
            // 
            this.vExtraDataFirstContainer.Border = 0;
            this.vExtraDataFirstContainer.Controls.Add(this.manufacturerDateLabel);
            this.vExtraDataFirstContainer.Controls.Add(this.manufacturerDateTextBox);
            this.vExtraDataFirstContainer.FixedSize = true;
            this.vExtraDataFirstContainer.Location = new System.Drawing.Point(0, 0);
            this.vExtraDataFirstContainer.Name = "vExtraDataFirstContainer";
            this.vExtraDataFirstContainer.PackStart = true;
            this.vExtraDataFirstContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // manufacturerDateLabel
            // 
            this.manufacturerDateLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.manufacturerDateLabel.Location = new System.Drawing.Point(0, 0);
            this.manufacturerDateLabel.Name = "manufacturerDateLabel";
            this.manufacturerDateLabel.Size = new System.Drawing.Size(108, 13);
            this.manufacturerDateLabel.Text = "manufacturer date";
            // 
            // manufacturerDateTextBox
            // 
            this.manufacturerDateTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.manufacturerDateTextBox.Location = new System.Drawing.Point(0, 13);
            this.manufacturerDateTextBox.MaxLength = 10;
            this.manufacturerDateTextBox.Name = "manufacturerDateTextBox";
            this.manufacturerDateTextBox.SelectTextOnFocus = true;
            this.manufacturerDateTextBox.Size = new System.Drawing.Size(108, 18);
            this.manufacturerDateTextBox.TabIndex = 16;
            this.manufacturerDateTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // vExtraDataSecondContainer
            // 
            this.vExtraDataSecondContainer.Border = 0;
            this.vExtraDataSecondContainer.Controls.Add(this.testDateLabel);
            this.vExtraDataSecondContainer.Controls.Add(this.testDateTextBox);
            this.vExtraDataSecondContainer.FixedSize = true;
            this.vExtraDataSecondContainer.Location = new System.Drawing.Point(108, 0);
            this.vExtraDataSecondContainer.Name = "vExtraDataSecondContainer";
            this.vExtraDataSecondContainer.PackStart = true;
            this.vExtraDataSecondContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // testDateLabel
            // 
            this.testDateLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.testDateLabel.Location = new System.Drawing.Point(0, 0);
            this.testDateLabel.Name = "testDateLabel";
            this.testDateLabel.Size = new System.Drawing.Size(108, 13);
            this.testDateLabel.Text = "test date";
            // 
            // testDateTextBox
            // 
            this.testDateTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.testDateTextBox.Location = new System.Drawing.Point(0, 13);
            this.testDateTextBox.MaxLength = 10;
            this.testDateTextBox.Name = "testDateTextBox";
            this.testDateTextBox.SelectTextOnFocus = true;
            this.testDateTextBox.Size = new System.Drawing.Size(108, 18);
            this.testDateTextBox.TabIndex = 17;
            this.testDateTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // hExtraDataCenterContainer
            // 
            this.hExtraDataCenterContainer.Border = 0;
            this.hExtraDataCenterContainer.Controls.Add(this.vExtraDataThirdContainer);
            this.hExtraDataCenterContainer.Controls.Add(this.vExtraDataFourthContainer);
            this.hExtraDataCenterContainer.FixedSize = true;
            this.hExtraDataCenterContainer.Location = new System.Drawing.Point(0, 31);
            this.hExtraDataCenterContainer.Name = "hExtraDataCenterContainer";
            this.hExtraDataCenterContainer.PackStart = true;
            this.hExtraDataCenterContainer.Size = new System.Drawing.Size(219, 31);
            // 
            // vExtraDataThirdContainer
            // 
            this.vExtraDataThirdContainer.Border = 0;
            this.vExtraDataThirdContainer.Controls.Add(this.certifNumberLabel);
            this.vExtraDataThirdContainer.Controls.Add(this.certifNumberTextBox);
            this.vExtraDataThirdContainer.FixedSize = true;
            this.vExtraDataThirdContainer.Location = new System.Drawing.Point(0, 0);
            this.vExtraDataThirdContainer.Name = "vExtraDataThirdContainer";
            this.vExtraDataThirdContainer.PackStart = true;
            this.vExtraDataThirdContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // certifNumberLabel
            // 
            this.certifNumberLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.certifNumberLabel.Location = new System.Drawing.Point(0, 0);
            this.certifNumberLabel.Name = "certifNumberLabel";
            this.certifNumberLabel.Size = new System.Drawing.Size(108, 13);
            this.certifNumberLabel.Text = "certif number";
            // 
            // certifNumberTextBox
            // 
            this.certifNumberTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.certifNumberTextBox.Location = new System.Drawing.Point(0, 13);
            this.certifNumberTextBox.MaxLength = 10;
            this.certifNumberTextBox.Name = "certifNumberTextBox";
            this.certifNumberTextBox.SelectTextOnFocus = true;
            this.certifNumberTextBox.Size = new System.Drawing.Size(108, 18);
            this.certifNumberTextBox.TabIndex = 18;
            this.certifNumberTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // vExtraDataFourthContainer
            // 
            this.vExtraDataFourthContainer.Border = 0;
            this.vExtraDataFourthContainer.Controls.Add(this.manufBatchLabel);
            this.vExtraDataFourthContainer.Controls.Add(this.manufBatchTextBox);
            this.vExtraDataFourthContainer.FixedSize = true;
            this.vExtraDataFourthContainer.Location = new System.Drawing.Point(108, 0);
            this.vExtraDataFourthContainer.Name = "vExtraDataFourthContainer";
            this.vExtraDataFourthContainer.PackStart = true;
            this.vExtraDataFourthContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // manufBatchLabel
            // 
            this.manufBatchLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.manufBatchLabel.Location = new System.Drawing.Point(0, 0);
            this.manufBatchLabel.Name = "manufBatchLabel";
            this.manufBatchLabel.Size = new System.Drawing.Size(108, 13);
            this.manufBatchLabel.Text = "manuf batch";
            // 
            // manufBatchTextBox
            // 
            this.manufBatchTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.manufBatchTextBox.Location = new System.Drawing.Point(0, 13);
            this.manufBatchTextBox.MaxLength = 10;
            this.manufBatchTextBox.Name = "manufBatchTextBox";
            this.manufBatchTextBox.SelectTextOnFocus = true;
            this.manufBatchTextBox.Size = new System.Drawing.Size(108, 18);
            this.manufBatchTextBox.TabIndex = 19;
            this.manufBatchTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // hExtraDataBottomContainer
            // 
            this.hExtraDataBottomContainer.Border = 0;
            this.hExtraDataBottomContainer.Controls.Add(this.vExtraDataFifthContainer);
            this.hExtraDataBottomContainer.Controls.Add(this.vExtraDataSixthContainer);
            this.hExtraDataBottomContainer.FixedSize = true;
            this.hExtraDataBottomContainer.Location = new System.Drawing.Point(0, 62);
            this.hExtraDataBottomContainer.Name = "hExtraDataBottomContainer";
            this.hExtraDataBottomContainer.PackStart = true;
            this.hExtraDataBottomContainer.Size = new System.Drawing.Size(219, 31);
            // 
            // vExtraDataFifthContainer
            // 
            this.vExtraDataFifthContainer.Border = 0;
            this.vExtraDataFifthContainer.Controls.Add(this.originCodeLabel);
            this.vExtraDataFifthContainer.Controls.Add(this.originCodeTextBox);
            this.vExtraDataFifthContainer.FixedSize = true;
            this.vExtraDataFifthContainer.Location = new System.Drawing.Point(0, 0);
            this.vExtraDataFifthContainer.Name = "vExtraDataFifthContainer";
            this.vExtraDataFifthContainer.PackStart = true;
            this.vExtraDataFifthContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // originCodeLabel
            // 
            this.originCodeLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.originCodeLabel.Location = new System.Drawing.Point(0, 0);
            this.originCodeLabel.Name = "originCodeLabel";
            this.originCodeLabel.Size = new System.Drawing.Size(108, 13);
            this.originCodeLabel.Text = "origin code";
            // 
            // originCodeTextBox
            // 
            this.originCodeTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.originCodeTextBox.Location = new System.Drawing.Point(0, 13);
            this.originCodeTextBox.MaxLength = 2;
            this.originCodeTextBox.Name = "originCodeTextBox";
            this.originCodeTextBox.SelectTextOnFocus = true;
            this.originCodeTextBox.Size = new System.Drawing.Size(108, 18);
            this.originCodeTextBox.TabIndex = 20;
            this.originCodeTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // vExtraDataSixthContainer
            // 
            this.vExtraDataSixthContainer.Border = 0;
            this.vExtraDataSixthContainer.Controls.Add(this.valveSerNumberLabel);
            this.vExtraDataSixthContainer.Controls.Add(this.valveSerNumberTextBox);
            this.vExtraDataSixthContainer.FixedSize = true;
            this.vExtraDataSixthContainer.Location = new System.Drawing.Point(108, 0);
            this.vExtraDataSixthContainer.Name = "vExtraDataSixthContainer";
            this.vExtraDataSixthContainer.PackStart = true;
            this.vExtraDataSixthContainer.Size = new System.Drawing.Size(108, 31);
            // 
            // valveSerNumberLabel
            // 
            this.valveSerNumberLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.valveSerNumberLabel.Location = new System.Drawing.Point(0, 0);
            this.valveSerNumberLabel.Name = "valveSerNumberLabel";
            this.valveSerNumberLabel.Size = new System.Drawing.Size(108, 13);
            this.valveSerNumberLabel.Text = "valveSerNumberLabel";
            // 
            // valveSerNumberTextBox
            // 
            this.valveSerNumberTextBox.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.valveSerNumberTextBox.Location = new System.Drawing.Point(0, 13);
            this.valveSerNumberTextBox.MaxLength = 30;
            this.valveSerNumberTextBox.Name = "valveSerNumberTextBox";
            this.valveSerNumberTextBox.SelectTextOnFocus = true;
            this.valveSerNumberTextBox.Size = new System.Drawing.Size(108, 18);
            this.valveSerNumberTextBox.TabIndex = 21;
            this.valveSerNumberTextBox.TextBoxType = CustomControls.TextBoxType.AlphaNumeric;
            // 
            // MdmInputCylinderDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.vMainContainer);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "MdmInputCylinderDataView";
            this.vMainContainer.ResumeLayout(false);
            this.hBarcodeContainer.ResumeLayout(false);
            this.vBarcodeLeftContainer.ResumeLayout(false);
            this.vBarcodeRightContainer.ResumeLayout(false);
            this.hCustomerContainer.ResumeLayout(false);
            this.vCustomerLeftContainer.ResumeLayout(false);
            this.vCustomerRightContainer.ResumeLayout(false);
            this.hOwnerTopContainer.ResumeLayout(false);
            this.vOwnerTopLeftContainer.ResumeLayout(false);
            this.vOwnerTopRightContainer.ResumeLayout(false);
            this.hOwnerBottomContainer.ResumeLayout(false);
            this.vOwnerBottomLeftContainer.ResumeLayout(false);
            this.vOwnerBottomRightContainer.ResumeLayout(false);
            this.vMetricsContainer.ResumeLayout(false);
            this.hMetricsTopContainer.ResumeLayout(false);
            this.vMetricsFirstContainer.ResumeLayout(false);
            this.vMetricsSecondContainer.ResumeLayout(false);
            this.vMetricsThirdContainer.ResumeLayout(false);
            this.vMetricsFourthContainer.ResumeLayout(false);
            this.hMetricsBottomContainer.ResumeLayout(false);
            this.vMetricsFifthContainer.ResumeLayout(false);
            this.vMetricsSixthContainer.ResumeLayout(false);
            this.vExtraDataContainer.ResumeLayout(false);
            this.hExtraDataTopContainer.ResumeLayout(false);
            this.vExtraDataFirstContainer.ResumeLayout(false);
            this.vExtraDataSecondContainer.ResumeLayout(false);
            this.hExtraDataCenterContainer.ResumeLayout(false);
            this.vExtraDataThirdContainer.ResumeLayout(false);
            this.vExtraDataFourthContainer.ResumeLayout(false);
            this.hExtraDataBottomContainer.ResumeLayout(false);
            this.vExtraDataFifthContainer.ResumeLayout(false);
            this.vExtraDataSixthContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The slot lists are created before InitializeComponent and filled after it, because the
        /// containers they hold exist only once InitializeComponent has run.
        /// </summary>
        public MdmInputCylinderDataView()
        {
            metrics = new List<CustomControls.VBabelComponentContainer>();
            extraData = new List<CustomControls.VBabelComponentContainer>();
            // Starts true, matching the default visible state of the customer controls.
            customerNumberVisible = true;

            InitializeComponent();

            // All three combo boxes share the same comboBox_KeyDown and comboBox_KeyPress
            // handlers; they are attached here rather than in InitializeComponent.
            stampedForComboBox.KeyDown    += comboBox_KeyDown;
            stampedForComboBox.KeyPress   += comboBox_KeyPress;
            textOnCylComboBox.KeyDown     += comboBox_KeyDown;
            textOnCylComboBox.KeyPress    += comboBox_KeyPress;
            manufacturerComboBox.KeyDown  += comboBox_KeyDown;
            manufacturerComboBox.KeyPress += comboBox_KeyPress;

            // The spacer label takes its background from
            // HardwareType.Instance.LoadedBackgroundColor instead of a design-time color.
            dummyLabel.BackColor = HardwareType.Instance.LoadedBackgroundColor;

            // The add order must follow the visual order: the first four containers belong to the
            // top row, so the row visibility switch in VisibleMetrics is correct only if this
            // sequence matches.
            metrics.Add(vMetricsFirstContainer);
            metrics.Add(vMetricsSecondContainer);
            metrics.Add(vMetricsThirdContainer);
            metrics.Add(vMetricsFourthContainer);
            metrics.Add(vMetricsFifthContainer);
            metrics.Add(vMetricsSixthContainer);
            metrics.Add(vMetricsSeventhContainer);
            metrics.Add(vMetricsEighthContainer);

            // The add order pairs the slots by row (first and second top, third and fourth center,
            // fifth and sixth bottom), which the thresholds in VisibleExtraDatas assume.
            extraData.Add(vExtraDataFirstContainer);
            extraData.Add(vExtraDataSecondContainer);
            extraData.Add(vExtraDataThirdContainer);
            extraData.Add(vExtraDataFourthContainer);
            extraData.Add(vExtraDataFifthContainer);
            extraData.Add(vExtraDataSixthContainer);
        }

        /// <summary>
        /// Forwards the click with no arguments; the null check makes a click with no subscriber a
        /// no-op instead of a NullReferenceException.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if(OkButtonClickedEvent != null)
            {
                OkButtonClickedEvent();
            }
        }

        /// <summary>
        /// Same forwarding pattern as the OK button, for the cancel button.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if(CancelButtonClickedEvent != null)
            {
                CancelButtonClickedEvent();
            }
        }

        /// <summary>
        /// Same forwarding pattern, for the customer search button.
        /// </summary>
        private void searchCustomerButton_Click(object sender, EventArgs e)
        {
            if(SearchCustomerButtonClickedEvent != null)
            {
                SearchCustomerButtonClickedEvent();
            }
        }

        private void textOnCylComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards productNoTextBox changes; subscribers read the new value through
        /// MaterialNumber.
        /// </summary>
        private void ProductNumberChanged(object sender, EventArgs e)
        {
            if(ProductNumberChangedEvent != null)
            {
                ProductNumberChangedEvent();
            }
        }

        /// <summary>
        /// Forwards changes of the manufacturer cylinder number box; subscribers read the new value
        /// through ManufCylNr.
        /// </summary>
        private void ManufacturerIdChanged(object sender, EventArgs e)
        {
            if(ManufacturerIdChangedEvent != null)
            {
                ManufacturerIdChangedEvent();
            }
        }

        /// <summary>
        /// This and the following LabelText and ButtonText properties are write-only and replace
        /// the caption text set at design time; none of them changes layout or sizes.
        /// </summary>
        public string BarcodeNoLabelText
        {
            set
            {
                barcodeNoLabel.Text = value;
            }
        }

        public string StampedForLabelText
        {
            set
            {
                stampedForLabel.Text = value;
            }
        }

        public string ProductLabelText
        {
            set
            {
                productLabel.Text = value;
            }
        }

        public string ProductNoLabelText
        {
            set
            {
                productNoLabel.Text = value;
            }
        }

        public string CustomerNoLabelText
        {
            set
            {
                customerNoLabel.Text = value;
            }
        }

        public string TextOnCylLabelText
        {
            set
            {
                textOnCylLabel.Text = value;
            }
        }

        public string ContainerNumberLabelText
        {
            set
            {
                containerNumberLabel.Text = value;
            }
        }

        public string ManufacturerLabelText
        {
            set
            {
                manufacturerLabel.Text = value;
            }
        }

        public string ManufCylNumberLabelText
        {
            set
            {
                manufacturerNoLabel.Text = value;
            }
        }

        public string WorkingPressureLabelText
        {
            set
            {
                workingPressureLabel.Text = value;
            }
        }

        public string TestPressureLabelText
        {
            set
            {
                testPressureLabel.Text = value;
            }
        }

        public string WaterCapaLabelText
        {
            set
            {
                waterCapaLabel.Text = value;
            }
        }

        public string WeightLabelText
        {
            set
            {
                weightLabel.Text = value;
            }
        }

        public string ActualTareLabelText
        {
            set
            {
                actualTareLabel.Text = value;
            }
        }

        public string CompleteTareLabelText
        {
            set
            {
                completeTareLabel.Text = value;
            }
        }

        public string ManufacturerDateLabelText
        {
            set
            {
                manufacturerDateLabel.Text = value;
            }
        }

        public string TestDateLabelText
        {
            set
            {
                testDateLabel.Text = value;
            }
        }

        public string CertifNumberLabelText
        {
            set
            {
                certifNumberLabel.Text = value;
            }
        }

        public string ManufBatchLabelText
        {
            set
            {
                manufBatchLabel.Text = value;
            }
        }

        public string ValveSerNumberLabelText
        {
            set { valveSerNumberLabel.Text = value; }
        }

        public string OriginCodeLabelText
        {
            set
            {
                originCodeLabel.Text = value;
            }
        }

        public string OkButtonText
        {
            set
            {
                okButton.Text = value;
            }
        }

        public string CancelButtonText
        {
            set
            {
                cancelButton.Text = value;
            }
        }

        public string SearchCustomerButtonText
        {
            set
            {
                customerSearchButton.Text = value;
            }
        }

        /// <summary>
        /// The barcode is shown in a label, so it can only be changed through this property, not
        /// typed by the user.
        /// </summary>
        public string Barcode
        {
            get
            {
                return barcodeNoValueLabel.Text;
            }
            set
            {
                barcodeNoValueLabel.Text = value;
            }
        }

        /// <summary>
        /// Empty and "--" are mapped onto each other: setting string.Empty shows "--" and the
        /// getter turns "--" back into string.Empty. As a result, a description that really is "--"
        /// reads back as empty.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                if(productDescrLabel.Text.Equals(@"--"))
                    return string.Empty;
                else
                    return productDescrLabel.Text;
            }
            set
            {
                // A null value throws NullReferenceException at this Equals call; only
                // string.Empty gets the "--" display.
                if(value.Equals(string.Empty))
                {
                    productDescrLabel.Text = @"--";
                }
                else
                {
                    productDescrLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Backed by productNoTextBox, so setting a different value raises
        /// ProductNumberChangedEvent.
        /// </summary>
        public string MaterialNumber
        {
            get
            {
                return productNoTextBox.Text;
            }
            set
            {
                productNoTextBox.Text = value;
            }
        }

        public string ContainerNumber
        {
            get
            {
                return containerNumberTextBox.Text;
            }
            set
            {
                containerNumberTextBox.Text = value;
            }
        }

        /// <summary>
        /// The getter returns only the text before the first space of the selected item, for
        /// example "A12 North" gives "A12". With no selection it returns string.Empty.
        /// </summary>
        public string StampedFor
        {
            get
            {
                string stampedFor = string.Empty;

                if (null != stampedForComboBox.SelectedItem)
                {
                    string[] tmpStampedFor = stampedForComboBox.SelectedItem.ToString().Split(' ');
                    stampedFor = tmpStampedFor[0];
                }
                return stampedFor;
            }
            set
            {
                // The setter selects an item only when value equals a whole item. In the example
                // above, setting "A12" matches nothing and leaves the current selection unchanged.
                if (stampedForComboBox.Items.Contains(value))
                {
                    stampedForComboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Returns the whole selected item text, or string.Empty with no selection. The setter
        /// ignores values not in the list, leaving the previous selection.
        /// </summary>
        public string TextOnCyl
        {
            get
            {
                string val = string.Empty;
                if(null != textOnCylComboBox.SelectedItem)
                    val = textOnCylComboBox.SelectedItem.ToString();
                return val;
            }
            set
            {
                if (textOnCylComboBox.Items.Contains(value))
                {
                    textOnCylComboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// The getter uses an as cast, so a selected item that is not a string reads as null rather
        /// than string.Empty. The setter behaves like TextOnCyl and ignores unknown names.
        /// </summary>
        public string ManufacturerName
        {
            get
            {
                if (null != manufacturerComboBox.SelectedItem)
                    return manufacturerComboBox.SelectedItem as string;
                else
                    return string.Empty;
            }
            set
            {
                if (manufacturerComboBox.Items.Contains(value))
                {
                    manufacturerComboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Backed by manufCylNumberTextBox, so setting a different value raises
        /// ManufacturerIdChangedEvent.
        /// </summary>
        public string ManufCylNr
        {
            get
            {
                return manufCylNumberTextBox.Text;
            }
            set
            {
                manufCylNumberTextBox.Text = value;
            }
        }

        /// <summary>
        /// This and the following measurement and extra data properties pass raw text through in
        /// both directions. The input type set in InitializeComponent governs typing, but no
        /// parsing or range check happens here.
        /// </summary>
        public string WorkingPressure
        {
            get
            {
                return workingPressureTextBox.Text;
            }
            set
            {
                workingPressureTextBox.Text = value;
            }
        }

        public string TestPressure
        {
            get
            {
                return testPressureTextBox.Text;
            }
            set
            {
                testPressureTextBox.Text = value;
            }
        }

        public string WaterCapa
        {
            get
            {
                return waterCapaTextBox.Text;
            }
            set
            {
                waterCapaTextBox.Text = value;
            }
        }

        public string Weight
        {
            get
            {
                return weightTextBox.Text;
            }
            set
            {
                weightTextBox.Text = value;
            }
        }

        public string ActualTare
        {
            get
            {
                return actualTareTextBox.Text;
            }
            set
            {
                actualTareTextBox.Text = value;
            }
        }

        public string CompleteTare
        {
            get
            {
                return completeTareTextBox.Text;
            }
            set
            {
                completeTareTextBox.Text = value;
            }
        }

        public string ManufDate
        {
            get
            {
                return manufacturerDateTextBox.Text;
            }
            set
            {
                manufacturerDateTextBox.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes testDateTextBox, the box captioned as the test date.
        /// </summary>
        public string NextImpDate
        {
            get
            {
                return testDateTextBox.Text;
            }
            set
            {
                testDateTextBox.Text = value;
            }
        }

        public string CertifNumber
        {
            get
            {
                return certifNumberTextBox.Text;
            }
            set
            {
                certifNumberTextBox.Text = value;
            }
        }

        public string ManufBatch
        {
            get
            {
                return manufBatchTextBox.Text;
            }
            set
            {
                manufBatchTextBox.Text = value;
            }
        }

        public string OriginCode
        {
            get
            {
                return originCodeTextBox.Text;
            }
            set
            {
                originCodeTextBox.Text = value;
            }
        }

        /// <summary>
        /// Upper-cased in both directions, so "ab12" reads back as "AB12" whatever was typed.
        /// ToUpper uses the current culture, and setting null throws NullReferenceException.
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return customerNoTextBox.Text.ToUpper();
            }
            set
            {
                customerNoTextBox.Text = value.ToUpper();
            }
        }

        public string ValveSerNumber
        {
            get { return valveSerNumberTextBox.Text; }
            set { valveSerNumberTextBox.Text = value; }
        }

        public bool CustomerNumberVisible
        {
            get
            {
                return customerNumberVisible;
            }
            // Hides or shows the whole customer row content together, including the spacer label,
            // so the search button never appears without its field. The field is updated last for
            // the getter.
            set
            {
                customerNoLabel.Visible = value;
                customerNoTextBox.Visible = value;
                customerSearchButton.Visible = value;
                dummyLabel.Visible = value;
                customerNumberVisible = value;
            }
        }

        /// <summary>
        /// Write-only. Hides the product caption and description in the left column and the product
        /// number pair in the right column, but leaves the barcode and stamped-for controls
        /// visible.
        /// </summary>
        public bool ProductVisible
        {
            set
            {
                productLabel.Visible      = value;
                productNoLabel.Visible    = value;
                productNoTextBox.Visible  = value;
                productDescrLabel.Visible = value;
            }
        }

        public bool ManufCylNumberVisible
        {
            set
            {
                // The chained assignment sets both the caption and the text box to the same value.
                manufacturerNoLabel.Visible = manufCylNumberTextBox.Visible = value;
            }
        }

        public bool TextOnCylVisible
        {
            set { textOnCylLabel.Visible = textOnCylComboBox.Visible = value; }
        }

        /// <summary>
        /// Read live from the text box's Focused property, not cached.
        /// </summary>
        public bool CustomerNumberFocused
        {
            get { return customerNoTextBox.Focused; }
        }

        public bool ValveSerNumberVisible
        {
            set { valveSerNumberLabel.Visible = valveSerNumberTextBox.Visible = value; }
        }

        /// <summary>
        /// These Clear methods drop all items, so any selection is lost and the matching getter
        /// returns string.Empty until something is selected again.
        /// </summary>
        public void ClearStampedFor()
        {
            stampedForComboBox.Items.Clear();
        }

        public void ClearTextOnCyls()
        {
            textOnCylComboBox.Items.Clear();
        }

        public void ClearManufacturerNames()
        {
            manufacturerComboBox.Items.Clear();
        }

        /// <summary>
        /// Skips items already present, so repeated calls with the same text add it once.
        /// </summary>
        public void AddToStampedFor(string item)
        {
            if (!stampedForComboBox.Items.Contains(item))
            {
                stampedForComboBox.Items.Add(item);
            }
        }

        public void AddToTextOnCyl(string item)
        {
            if (!textOnCylComboBox.Items.Contains(item))
            {
                textOnCylComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Unlike AddToStampedFor, this adds without a duplicate check.
        /// </summary>
        public void AddManufacturerName(string name)
        {
            manufacturerComboBox.Items.Add(name);
        }

        /// <summary>
        /// ClearOwner and AddOwner work on the same textOnCylComboBox as ClearTextOnCyls and
        /// AddToTextOnCyl; AddOwner adds without a duplicate check.
        /// </summary>
        public void ClearOwner()
        {
            textOnCylComboBox.Items.Clear();
        }

        public void AddOwner(string val)
        {
            textOnCylComboBox.Items.Add(val);
        }

        /// <summary>
        /// Walks the flags in a fixed order and moves each selected label/text box pair into the
        /// next free slot. Adding a control to another container's Controls collection takes it out
        /// of its previous parent, so a pair whose flag is absent ends up in no container. For
        /// example, WaterCapa | TestPressure puts water capacity in slot 0 and test pressure in
        /// slot 1, clears slots 2 to 7, leaves i at 2, shows the top row and hides the bottom row.
        /// </summary>
        public VisibleMetric VisibleMetrics
        {
            set
            {
                // i is both the count of pairs placed so far and the index of the next slot to
                // fill.
                int i = 0; // Number of visible metrics
                if((value & VisibleMetric.WorkingPressure) > 0)
                {
                    // The slot is cleared first so it never holds two pairs. A pair that was left
                    // in this slot by an earlier call is detached here unless it is added again.
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(workingPressureLabel);
                    metrics[i].Controls.Add(workingPressureTextBox);
                    i++;
                }
                if((value & VisibleMetric.WaterCapa) > 0)
                {
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(waterCapaLabel);
                    metrics[i].Controls.Add(waterCapaTextBox);
                    i++;
                }
                if((value & VisibleMetric.Weight) > 0)
                {
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(weightLabel);
                    metrics[i].Controls.Add(weightTextBox);
                    i++;
                }
                if((value & VisibleMetric.ActualTare) > 0)
                {
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(actualTareLabel);
                    metrics[i].Controls.Add(actualTareTextBox);
                    i++;
                }
                if((value & VisibleMetric.TestPressure) > 0)
                {
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(testPressureLabel);
                    metrics[i].Controls.Add(testPressureTextBox);
                    i++;
                }
                if((value & VisibleMetric.CompleteTare) > 0)
                {
                    metrics[i].Controls.Clear();
                    metrics[i].Controls.Add(completeTareLabel);
                    metrics[i].Controls.Add(completeTareTextBox);
                    i++;
                }
                // Empties every slot past the last one filled, so pairs from an earlier call with
                // more flags do not stay on screen.
                for(int j = i; j < metrics.Count; j++)
                {
                    metrics[j].Controls.Clear();
                }

                // Up to four pairs fit in the four top slots, so the bottom row is shown only for
                // five or six. With zero, both rows are hidden, but vMetricsContainer itself keeps
                // its visibility.
                switch(i)
                {
                case 0:
                    hMetricsTopContainer.Visible = hMetricsBottomContainer.Visible = false;
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    {
                        hMetricsTopContainer.Visible = true;
                        hMetricsBottomContainer.Visible = false;
                        break;
                    }
                default:
                    hMetricsTopContainer.Visible = hMetricsBottomContainer.Visible = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same slot-filling scheme as VisibleMetrics, with two slots per row. For
        /// example, TestDate | OriginCode | ValveSerNumber puts test date and origin code in the
        /// top row and valve serial number in the left center slot, leaving i at 3.
        /// </summary>
        public VisibleExtraData VisibleExtraDatas
        {
            set
            {
                    int i = 0; // Number of visible extra data parameter
                if((value & VisibleExtraData.ManufaturerDate) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(manufacturerDateLabel);
                    extraData[i].Controls.Add(manufacturerDateTextBox);
                    i++;
                }
                if((value & VisibleExtraData.TestDate) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(testDateLabel);
                    extraData[i].Controls.Add(testDateTextBox);
                    i++;
                }
                if((value & VisibleExtraData.CertifNumber) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(certifNumberLabel);
                    extraData[i].Controls.Add(certifNumberTextBox);
                    i++;
                }
                if((value & VisibleExtraData.ManufacturerBatch) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(manufBatchLabel);
                    extraData[i].Controls.Add(manufBatchTextBox);
                    i++;
                }
                if((value & VisibleExtraData.OriginCode) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(originCodeLabel);
                    extraData[i].Controls.Add(originCodeTextBox);
                    i++;
                }
                if ((value & VisibleExtraData.ValveSerNumber) > 0)
                {
                    extraData[i].Controls.Clear();
                    extraData[i].Controls.Add(valveSerNumberLabel);
                    extraData[i].Controls.Add(valveSerNumberTextBox);
                    i++;
                }
                // Detaches pairs left in slots past the last one filled by this call.
                for (int j = i; j < extraData.Count; j++)
                {
                    extraData[j].Controls.Clear();
                }

                // Row thresholds follow from two slots per row: 1 or 2 pairs show only the top
                // row, 3 or 4 add the center row, and 5 or 6 show all three rows.
                if(i == 0)
                    hExtraDataTopContainer.Visible = hExtraDataCenterContainer.Visible = hExtraDataBottomContainer.Visible = false;
                else if(i < 3)
                {
                    hExtraDataTopContainer.Visible = true;
                    hExtraDataCenterContainer.Visible = hExtraDataBottomContainer.Visible = false;
                }
                else if(i < 5)
                {
                    hExtraDataTopContainer.Visible = hExtraDataCenterContainer.Visible = true;
                    hExtraDataBottomContainer.Visible = false;
                }
                else
                    hExtraDataTopContainer.Visible = hExtraDataCenterContainer.Visible = hExtraDataBottomContainer.Visible = true;
            }
        }

        /// <summary>
        /// The view never calls this itself, not even from the visibility or flag setters; it only
        /// forwards to vMainContainer.Recompute.
        /// </summary>
        public void RecomputeContainer()
        {
            vMainContainer.Recompute();
        }

        /// <summary>
        /// Sets the inherited Control2Focus member to the product number box.
        /// </summary>
        internal void SetInputFocus()
        {
            Control2Focus = productNoTextBox;
        }
    }
}
