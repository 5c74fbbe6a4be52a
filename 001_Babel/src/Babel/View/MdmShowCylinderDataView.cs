/*
 * Shows one cylinder's record as rows of bold caption labels on the left and regular value labels
 * on the right, in a layout 234 pixels wide. Four buttons sit along the bottom, and a fifth sits
 * beside the date rows. A presenter fills captions through write-only ...LabelText and
 * ...ButtonText setters. It fills values through string properties that store the text directly in
 * the value labels. Button clicks are passed on as calls without arguments to public delegate
 * fields that the presenter assigns. ChangeDataVisible must be set before SetInputFocus, because
 * the focus choice reads the change-data button's Enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// View that shows the data of a cylinder.
	/// </summary>
	public class MdmShowCylinderDataView : BabelView
	{
		/// <summary>
		/// Each button is exposed as a public field of a parameterless delegate type rather than as
		/// an event, so a listener either replaces any earlier one with = or combines with it using
		/// +=. Any code holding the view can also invoke or clear the field.
		/// </summary>
		public delegate void OkButtonClickedEventHandler();
		public OkButtonClickedEventHandler OkButtonClicked;

		public delegate void WorkInfoButtonClickedEventHandler();
		public WorkInfoButtonClickedEventHandler							WorkInfoButtonClicked;

		public delegate void ChangeBarcodeButtonClickedEventHandler();
		public ChangeBarcodeButtonClickedEventHandler ChangeBarcodeButtonClicked;

		public delegate void ChangeDataButtonClickedEventHandler();
		public ChangeDataButtonClickedEventHandler ChangeDataButtonClicked;

		public delegate void MaintainMessageButtonClickedHandler();
		public MaintainMessageButtonClickedHandler MaintainMessageButtonClicked;


		/// <summary>
		/// Caption labels are bold, 109 px wide and placed at x=3, and their text comes from the
		/// ...LabelText setters.
		/// </summary>
		private System.Windows.Forms.Label barcodeNoLabel;
		private System.Windows.Forms.Label containerTypeLabel;

		private System.Windows.Forms.Label productNoLabel;
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label textOnCylLabel;
		private System.Windows.Forms.Label customerNoLabel;
		private System.Windows.Forms.Label ownerNoLabel;
		private System.Windows.Forms.Label manufacturerLabel;
		private System.Windows.Forms.Label manufacturerNoLabel;
		private System.Windows.Forms.Label stampedForLabel;
		private System.Windows.Forms.Label fillingPressureLabel;
		private System.Windows.Forms.Label realVolumeLabel;
		private System.Windows.Forms.Label weightLabel;
		private System.Windows.Forms.Label tareLabel;
		private System.Windows.Forms.Label manufacturerDateLabel;
		private System.Windows.Forms.Label testDateLabel;

		private Vallalor.Babel.CustomControls.BabelButton okButton;
		private Vallalor.Babel.CustomControls.BabelButton workInfoButton;
		private Vallalor.Babel.CustomControls.BabelButton changeBarcodeButton;
		private Vallalor.Babel.CustomControls.BabelButton changeDataButton;
		/// <summary>
		/// Value labels are regular weight and mostly placed at x=114, and their Text is the only
		/// storage behind the value properties below.
		/// </summary>
		private System.Windows.Forms.Label barcodeNoValueLabel;
		private System.Windows.Forms.Label containerStatusValueLabel;
		private System.Windows.Forms.Label materialNumberValueLabel;
		private System.Windows.Forms.Label productDescriptionValueLabel;
		private System.Windows.Forms.Label textOnCyl;
		private System.Windows.Forms.Label customerNoValueLabel;
		private System.Windows.Forms.Label ownerNoValueLabel;
		private System.Windows.Forms.Label manufacturerValueLabel;
		private System.Windows.Forms.Label manufacturerNoValueLabel;
		private System.Windows.Forms.Label stampedForValueLabel;
		private System.Windows.Forms.Label workingPressureValueLabel;
		private System.Windows.Forms.Label waterCapaValueLabel;
		private System.Windows.Forms.Label weightValueLabel;
		private System.Windows.Forms.Label tareValueLabel;
		private System.Windows.Forms.Label manufacturerDateValueLabel;
		private System.Windows.Forms.Label testDateValueLabel;
		private System.Windows.Forms.Label manufacturerDescrValueLabel;
		private System.Windows.Forms.Label containerTypeDescrValueLabel;
		private Vallalor.Babel.CustomControls.BabelButton maintainMessagebutton;
		#region non vs

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Builds and places every control and wires the five Click handlers, and every property
		/// below dereferences these controls.
		/// </summary>
		public MdmShowCylinderDataView()
		{
			InitializeComponent();
		}

		#endregion non vs
		/// <summary>
		/// Turns the click into a call with no arguments, and when no listener is assigned the
		/// click is ignored instead of throwing a NullReferenceException.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(OkButtonClicked!=null)
			{
				OkButtonClicked();
			}
		}
		private void workInfoButton_Click(object sender, System.EventArgs e)
		{
			if(WorkInfoButtonClicked != null)
				WorkInfoButtonClicked();
		}

		private void changeBarcodeButton_Click(object sender, System.EventArgs e)
		{
			if(ChangeBarcodeButtonClicked != null)
				ChangeBarcodeButtonClicked();
		}

		private void changeDataButton_Click(object sender, System.EventArgs e)
		{
			if(ChangeDataButtonClicked != null)
				ChangeDataButtonClicked();
		}

		/// <summary>
		/// Follows the same pattern for the message button, which sits at (171, 202) to the right
		/// of the date rows rather than in the bottom row at y=228.
		/// </summary>
		private void maintainMessagebutton_Click(object sender, System.EventArgs e)
		{
			if(MaintainMessageButtonClicked != null)
			{
				MaintainMessageButtonClicked();
			}
		}
		

		//GUI properties
		public string BarcodeNoLabelText	{ set {barcodeNoLabel.Text = value;} }
		public string ContainerTypeLabelText	{ set {containerTypeLabel.Text = value;} }

		public string ProductNoLabelText	{ set {productNoLabel.Text = value;} }
		public string ProductLabelText	{ set {productLabel.Text = value;} }
		/// <summary>
		/// OwnerLabelText sets the caption in front of the TextOnCyl value, and
		/// ContainerNumbLabelText sets the caption in front of the ContainerNumb value.
		/// </summary>
		public string OwnerLabelText	{ set {textOnCylLabel.Text = value;} }
		public string CustomerNoLabelText	{ set {customerNoLabel.Text = value;} }
		public string ContainerNumbLabelText	{ set {ownerNoLabel.Text = value;} }
		public string ManufacturerLabelText	{ set {manufacturerLabel.Text = value;} }
		public string ManufacturerNoLabelText	{ set {manufacturerNoLabel.Text = value;} }
		public string StampedForLabelText	{ set {stampedForLabel.Text = value;} }
		public string FillingPressureLabelText	{ set {fillingPressureLabel.Text = value;} }
		public string RealVolumeLabelText	{ set {realVolumeLabel.Text = value;} }
		public string WeightLabelText	{ set {weightLabel.Text = value;} }
		public string TareLabelText	{ set {tareLabel.Text = value;} }
		public string ManufacturerDateLabelText	{ set {manufacturerDateLabel.Text = value;} }
		public string TestDateLabelText	{ set {testDateLabel.Text = value;} }

		/// <summary>
		/// The first three bottom buttons are 41 px wide, changeDataButton is 96 px and the message
		/// button is 63 px, which limits the room for these captions.
		/// </summary>
		public string OkButtonText	{ set {okButton.Text = value;} }
		public string WorkInfoButtonText	{ set {workInfoButton.Text = value;} }
		public string ChangeBarcodeButtonText	{ set {changeBarcodeButton.Text = value;} }
		public string ChangeDataButtonText	{ set {changeDataButton.Text = value;} }
		public string MessageButtonText {set{maintainMessagebutton.Text = value;}}

		/// <summary>
		/// The getter returns whatever text was last set, or the designer's sample text if nothing
		/// has been set yet, such as "1234567890123456789" for the barcode.
		/// </summary>
		public string Barcode
		{
			get { return barcodeNoValueLabel.Text; }
			set { barcodeNoValueLabel.Text = value; }
		}

		/// <summary>
		/// ContainerStatus and ContainerDescription share the row at y=16, with the description
		/// label spanning x 114 to 163 and the status label x 164 to 233.
		/// </summary>
		public string ContainerStatus
		{
			get { return containerStatusValueLabel.Text; }
			set { containerStatusValueLabel.Text = value; }
		}
		public string ContainerDescription
		{
			get { return containerTypeDescrValueLabel.Text; }
			set { containerTypeDescrValueLabel.Text = value; }
		}

		public string MaterialNumber
		{
			get { return materialNumberValueLabel.Text; }
			set { materialNumberValueLabel.Text = value; }
		}
		public string ProductDescription
		{
			get { return productDescriptionValueLabel.Text; }
			set { productDescriptionValueLabel.Text = value; }
		}
		public string TextOnCyl
		{
			get { return textOnCyl.Text; }
			set { textOnCyl.Text = value; }
		}
		public string CustomerNumber
		{
			get { return customerNoValueLabel.Text; }
			set { customerNoValueLabel.Text = value; }
		}
		public string ContainerNumb
		{
			get { return ownerNoValueLabel.Text; }
			set { ownerNoValueLabel.Text = value; }
		}
		public string Manufacturer
		{
			get { return manufacturerLabel.Text; }
			set { manufacturerLabel.Text = value; }
		}

		/// <summary>
		/// ManfacturerName and ManufacturerId share the row at y=105, where the 24 px id label at
		/// x=114 is followed by the name at x=138.
		/// </summary>
		public string ManfacturerName
		{
			get { return manufacturerDescrValueLabel.Text; }
			set { manufacturerDescrValueLabel.Text = value; }
		}
		/// <summary>
		/// Gets/sets manufacturer id
		/// </summary>
		public string ManufacturerId
		{
			get { return manufacturerValueLabel.Text; }
			set { manufacturerValueLabel.Text = value; }
		}
		public string ManufCylNr
		{
			get { return manufacturerNoValueLabel.Text; }
			set { manufacturerNoValueLabel.Text = value; }
		}
		public string StampedFor
		{
			get { return stampedForValueLabel.Text; }
			set { stampedForValueLabel.Text = value; }
		}
		/// <summary>
		/// WorkingPressure fills the row captioned by FillingPressureLabelText, and WaterCapa fills
		/// the row captioned by RealVolumeLabelText.
		/// </summary>
		public string WorkingPressure
		{
			get { return workingPressureValueLabel.Text; }
			set { workingPressureValueLabel.Text = value; }
		}
		public string WaterCapa
		{
			get { return waterCapaValueLabel.Text; }
			set { waterCapaValueLabel.Text = value; }
		}
		public string Weight
		{
			get { return weightValueLabel.Text; }
			set { weightValueLabel.Text = value; }
		}
		public string ActualTare
		{
			get { return tareValueLabel.Text; }
			set { tareValueLabel.Text = value; }
		}
		public string ManufDate
		{
			get { return manufacturerDateValueLabel.Text; }
			set { manufacturerDateValueLabel.Text = value; }
		}
		/// <summary>
		/// NextImpDate fills the row captioned by TestDateLabelText, and both date value labels are
		/// only 55 px wide, which leaves room for the message button on their right.
		/// </summary>
		public string NextImpDate
		{
			get { return testDateValueLabel.Text; }
			set { testDateValueLabel.Text = value; }
		}

		/// <summary>
		/// The setter is write-only, and its chained assignment sets Enabled first and then Visible
		/// to the same value, so a hidden button is never left enabled.
		/// </summary>
		public bool ChangeBarcodeVisible
		{
			set { changeBarcodeButton.Visible = changeBarcodeButton.Enabled = value;}
		}

		/// <summary>
		/// Besides hiding the button, this sets the Enabled flag that SetInputFocus reads, so
		/// setting it after SetInputFocus leaves focus chosen from the old state.
		/// </summary>
		public bool ChangeDataVisible
		{
			set {changeDataButton.Visible = changeDataButton.Enabled = value;}
		}
		/// <summary>
		/// Sets Control2Focus based on current UI-settings
		/// </summary>
		public void SetInputFocus()
		{
			// For example, after ChangeDataVisible = false the Enabled flag is false, so okButton
			// becomes Control2Focus. With true, the change-data button is chosen. Only
			// Control2Focus is assigned here, and no control's focus is changed directly.
			if(changeDataButton.Enabled){
				Control2Focus = changeDataButton;
			}else{
				Control2Focus = okButton;
			}
		}

		#region non vs
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true. InitializeComponent
			// here never assigns components, so it stays null and the guard skips it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class's Dispose runs for both values of disposing, after this class's own
			// cleanup.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.barcodeNoLabel = new System.Windows.Forms.Label();
			this.containerTypeLabel = new System.Windows.Forms.Label();
			this.productNoLabel = new System.Windows.Forms.Label();
			this.productLabel = new System.Windows.Forms.Label();
			this.textOnCylLabel = new System.Windows.Forms.Label();
			this.customerNoLabel = new System.Windows.Forms.Label();
			this.ownerNoLabel = new System.Windows.Forms.Label();
			this.manufacturerLabel = new System.Windows.Forms.Label();
			this.manufacturerNoLabel = new System.Windows.Forms.Label();
			this.stampedForLabel = new System.Windows.Forms.Label();
			this.fillingPressureLabel = new System.Windows.Forms.Label();
			this.realVolumeLabel = new System.Windows.Forms.Label();
			this.weightLabel = new System.Windows.Forms.Label();
			this.tareLabel = new System.Windows.Forms.Label();
			this.manufacturerDateLabel = new System.Windows.Forms.Label();
			this.testDateLabel = new System.Windows.Forms.Label();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.workInfoButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.changeBarcodeButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.changeDataButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.barcodeNoValueLabel = new System.Windows.Forms.Label();
			this.containerStatusValueLabel = new System.Windows.Forms.Label();
			this.materialNumberValueLabel = new System.Windows.Forms.Label();
			this.productDescriptionValueLabel = new System.Windows.Forms.Label();
			this.textOnCyl = new System.Windows.Forms.Label();
			this.customerNoValueLabel = new System.Windows.Forms.Label();
			this.ownerNoValueLabel = new System.Windows.Forms.Label();
			this.manufacturerValueLabel = new System.Windows.Forms.Label();
			this.manufacturerNoValueLabel = new System.Windows.Forms.Label();
			this.stampedForValueLabel = new System.Windows.Forms.Label();
			this.workingPressureValueLabel = new System.Windows.Forms.Label();
			this.waterCapaValueLabel = new System.Windows.Forms.Label();
			this.weightValueLabel = new System.Windows.Forms.Label();
			this.tareValueLabel = new System.Windows.Forms.Label();
			this.manufacturerDateValueLabel = new System.Windows.Forms.Label();
			this.testDateValueLabel = new System.Windows.Forms.Label();
			this.manufacturerDescrValueLabel = new System.Windows.Forms.Label();
			this.containerTypeDescrValueLabel = new System.Windows.Forms.Label();
			this.maintainMessagebutton = new Vallalor.Babel.CustomControls.BabelButton();
			this.SuspendLayout();
			// 
			// barcodeNoLabel
			// 
			this.barcodeNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.barcodeNoLabel.Location = new System.Drawing.Point(3, 3);
			this.barcodeNoLabel.Name = "barcodeNoLabel";
			this.barcodeNoLabel.Size = new System.Drawing.Size(109, 13);
			this.barcodeNoLabel.Text = "barcode no.";
			// 
			// containerTypeLabel
			// 
			this.containerTypeLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.containerTypeLabel.Location = new System.Drawing.Point(3, 16);
			this.containerTypeLabel.Name = "containerTypeLabel";
			this.containerTypeLabel.Size = new System.Drawing.Size(109, 13);
			this.containerTypeLabel.Text = "containertype";
			// 
			// productNoLabel
			// 
			this.productNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.productNoLabel.Location = new System.Drawing.Point(3, 29);
			this.productNoLabel.Name = "productNoLabel";
			this.productNoLabel.Size = new System.Drawing.Size(109, 13);
			this.productNoLabel.Text = "product-no.";
			// 
			// productLabel
			// 
			this.productLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.productLabel.Location = new System.Drawing.Point(3, 42);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(109, 13);
			this.productLabel.Text = "product";
			// 
			// textOnCylLabel
			// 
			this.textOnCylLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.textOnCylLabel.Location = new System.Drawing.Point(3, 66);
			this.textOnCylLabel.Name = "textOnCylLabel";
			this.textOnCylLabel.Size = new System.Drawing.Size(109, 13);
			this.textOnCylLabel.Text = "owner";
			// 
			// customerNoLabel
			// 
			this.customerNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.customerNoLabel.Location = new System.Drawing.Point(3, 79);
			this.customerNoLabel.Name = "customerNoLabel";
			this.customerNoLabel.Size = new System.Drawing.Size(109, 13);
			this.customerNoLabel.Text = "customer-no.";
			// 
			// ownerNoLabel
			// 
			this.ownerNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ownerNoLabel.Location = new System.Drawing.Point(3, 92);
			this.ownerNoLabel.Name = "ownerNoLabel";
			this.ownerNoLabel.Size = new System.Drawing.Size(109, 13);
			this.ownerNoLabel.Text = "owner-no.";
			// 
			// manufacturerLabel
			// 
			this.manufacturerLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.manufacturerLabel.Location = new System.Drawing.Point(3, 105);
			this.manufacturerLabel.Name = "manufacturerLabel";
			this.manufacturerLabel.Size = new System.Drawing.Size(109, 13);
			this.manufacturerLabel.Text = "manufacturer";
			// 
			// manufacturerNoLabel
			// 
			this.manufacturerNoLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.manufacturerNoLabel.Location = new System.Drawing.Point(3, 118);
			this.manufacturerNoLabel.Name = "manufacturerNoLabel";
			this.manufacturerNoLabel.Size = new System.Drawing.Size(109, 13);
			this.manufacturerNoLabel.Text = "manufacturer-no.";
			// 
			// stampedForLabel
			// 
			this.stampedForLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.stampedForLabel.Location = new System.Drawing.Point(3, 131);
			this.stampedForLabel.Name = "stampedForLabel";
			this.stampedForLabel.Size = new System.Drawing.Size(109, 13);
			this.stampedForLabel.Text = "stamped for";
			// 
			// fillingPressureLabel
			// 
			this.fillingPressureLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.fillingPressureLabel.Location = new System.Drawing.Point(3, 146);
			this.fillingPressureLabel.Name = "fillingPressureLabel";
			this.fillingPressureLabel.Size = new System.Drawing.Size(109, 13);
			this.fillingPressureLabel.Text = "filling pressure";
			// 
			// realVolumeLabel
			// 
			this.realVolumeLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.realVolumeLabel.Location = new System.Drawing.Point(3, 159);
			this.realVolumeLabel.Name = "realVolumeLabel";
			this.realVolumeLabel.Size = new System.Drawing.Size(109, 13);
			this.realVolumeLabel.Text = "real vol.";
			// 
			// weightLabel
			// 
			this.weightLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.weightLabel.Location = new System.Drawing.Point(3, 172);
			this.weightLabel.Name = "weightLabel";
			this.weightLabel.Size = new System.Drawing.Size(109, 13);
			this.weightLabel.Text = "weight";
			// 
			// tareLabel
			// 
			this.tareLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.tareLabel.Location = new System.Drawing.Point(3, 185);
			this.tareLabel.Name = "tareLabel";
			this.tareLabel.Size = new System.Drawing.Size(109, 13);
			this.tareLabel.Text = "tare";
			// 
			// manufacturerDateLabel
			// 
			this.manufacturerDateLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.manufacturerDateLabel.Location = new System.Drawing.Point(3, 200);
			this.manufacturerDateLabel.Name = "manufacturerDateLabel";
			this.manufacturerDateLabel.Size = new System.Drawing.Size(109, 13);
			this.manufacturerDateLabel.Text = "manufacturer date";
			// 
			// testDateLabel
			// 
			this.testDateLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.testDateLabel.Location = new System.Drawing.Point(3, 213);
			this.testDateLabel.Name = "testDateLabel";
			this.testDateLabel.Size = new System.Drawing.Size(109, 13);
			this.testDateLabel.Text = "test date";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(0, 228);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(41, 20);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// workInfoButton
			// 
			this.workInfoButton.Location = new System.Drawing.Point(46, 228);
			this.workInfoButton.Name = "workInfoButton";
			this.workInfoButton.Size = new System.Drawing.Size(41, 20);
			this.workInfoButton.TabIndex = 1;
			this.workInfoButton.Text = "BH";
			this.workInfoButton.Click += new System.EventHandler(this.workInfoButton_Click);
			// 
			// changeBarcodeButton
			// 
			this.changeBarcodeButton.Location = new System.Drawing.Point(92, 228);
			this.changeBarcodeButton.Name = "changeBarcodeButton";
			this.changeBarcodeButton.Size = new System.Drawing.Size(41, 20);
			this.changeBarcodeButton.TabIndex = 2;
			this.changeBarcodeButton.Text = "CB";
			this.changeBarcodeButton.Click += new System.EventHandler(this.changeBarcodeButton_Click);
			// 
			// changeDataButton
			// 
			this.changeDataButton.Location = new System.Drawing.Point(138, 228);
			this.changeDataButton.Name = "changeDataButton";
			this.changeDataButton.Size = new System.Drawing.Size(96, 20);
			this.changeDataButton.TabIndex = 3;
			this.changeDataButton.Text = "change data";
			this.changeDataButton.Click += new System.EventHandler(this.changeDataButton_Click);
			// 
			// barcodeNoValueLabel
			// 
			this.barcodeNoValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.barcodeNoValueLabel.Location = new System.Drawing.Point(114, 3);
			this.barcodeNoValueLabel.Name = "barcodeNoValueLabel";
			this.barcodeNoValueLabel.Size = new System.Drawing.Size(120, 13);
			this.barcodeNoValueLabel.Text = "1234567890123456789";
			// 
			// containerStatusValueLabel
			// 
			this.containerStatusValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.containerStatusValueLabel.Location = new System.Drawing.Point(164, 16);
			this.containerStatusValueLabel.Name = "containerStatusValueLabel";
			this.containerStatusValueLabel.Size = new System.Drawing.Size(70, 13);
			this.containerStatusValueLabel.Text = "?";
			// 
			// materialNumberValueLabel
			// 
			this.materialNumberValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.materialNumberValueLabel.Location = new System.Drawing.Point(114, 29);
			this.materialNumberValueLabel.Name = "materialNumberValueLabel";
			this.materialNumberValueLabel.Size = new System.Drawing.Size(120, 13);
			this.materialNumberValueLabel.Text = "4711";
			// 
			// productDescriptionValueLabel
			// 
			this.productDescriptionValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.productDescriptionValueLabel.Location = new System.Drawing.Point(114, 42);
			this.productDescriptionValueLabel.Name = "productDescriptionValueLabel";
			this.productDescriptionValueLabel.Size = new System.Drawing.Size(120, 22);
			this.productDescriptionValueLabel.Text = "Sauerstoff med. Gasco F50 P200";
			// 
			// textOnCyl
			// 
			this.textOnCyl.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.textOnCyl.Location = new System.Drawing.Point(114, 66);
			this.textOnCyl.Name = "textOnCyl";
			this.textOnCyl.Size = new System.Drawing.Size(120, 13);
			this.textOnCyl.Text = "GASCO";
			// 
			// customerNoValueLabel
			// 
			this.customerNoValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.customerNoValueLabel.Location = new System.Drawing.Point(114, 79);
			this.customerNoValueLabel.Name = "customerNoValueLabel";
			this.customerNoValueLabel.Size = new System.Drawing.Size(120, 13);
			this.customerNoValueLabel.Text = "1234";
			// 
			// ownerNoValueLabel
			// 
			this.ownerNoValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.ownerNoValueLabel.Location = new System.Drawing.Point(114, 92);
			this.ownerNoValueLabel.Name = "ownerNoValueLabel";
			this.ownerNoValueLabel.Size = new System.Drawing.Size(120, 13);
			this.ownerNoValueLabel.Text = "4712";
			// 
			// manufacturerValueLabel
			// 
			this.manufacturerValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.manufacturerValueLabel.Location = new System.Drawing.Point(114, 105);
			this.manufacturerValueLabel.Name = "manufacturerValueLabel";
			this.manufacturerValueLabel.Size = new System.Drawing.Size(24, 13);
			this.manufacturerValueLabel.Text = "02";
			// 
			// manufacturerNoValueLabel
			// 
			this.manufacturerNoValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.manufacturerNoValueLabel.Location = new System.Drawing.Point(114, 118);
			this.manufacturerNoValueLabel.Name = "manufacturerNoValueLabel";
			this.manufacturerNoValueLabel.Size = new System.Drawing.Size(120, 13);
			this.manufacturerNoValueLabel.Text = "2222";
			// 
			// stampedForValueLabel
			// 
			this.stampedForValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.stampedForValueLabel.Location = new System.Drawing.Point(114, 131);
			this.stampedForValueLabel.Name = "stampedForValueLabel";
			this.stampedForValueLabel.Size = new System.Drawing.Size(120, 13);
			// 
			// workingPressureValueLabel
			// 
			this.workingPressureValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.workingPressureValueLabel.Location = new System.Drawing.Point(114, 146);
			this.workingPressureValueLabel.Name = "workingPressureValueLabel";
			this.workingPressureValueLabel.Size = new System.Drawing.Size(120, 13);
			this.workingPressureValueLabel.Text = "200.00";
			// 
			// waterCapaValueLabel
			// 
			this.waterCapaValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.waterCapaValueLabel.Location = new System.Drawing.Point(114, 159);
			this.waterCapaValueLabel.Name = "waterCapaValueLabel";
			this.waterCapaValueLabel.Size = new System.Drawing.Size(120, 13);
			this.waterCapaValueLabel.Text = "50.400";
			// 
			// weightValueLabel
			// 
			this.weightValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.weightValueLabel.Location = new System.Drawing.Point(114, 172);
			this.weightValueLabel.Name = "weightValueLabel";
			this.weightValueLabel.Size = new System.Drawing.Size(120, 13);
			this.weightValueLabel.Text = "56.900";
			// 
			// tareValueLabel
			// 
			this.tareValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.tareValueLabel.Location = new System.Drawing.Point(114, 185);
			this.tareValueLabel.Name = "tareValueLabel";
			this.tareValueLabel.Size = new System.Drawing.Size(120, 13);
			this.tareValueLabel.Text = "0.000";
			// 
			// manufacturerDateValueLabel
			// 
			this.manufacturerDateValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.manufacturerDateValueLabel.Location = new System.Drawing.Point(114, 200);
			this.manufacturerDateValueLabel.Name = "manufacturerDateValueLabel";
			this.manufacturerDateValueLabel.Size = new System.Drawing.Size(55, 13);
			this.manufacturerDateValueLabel.Text = "20.01.1999";
			// 
			// testDateValueLabel
			// 
			this.testDateValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.testDateValueLabel.Location = new System.Drawing.Point(114, 213);
			this.testDateValueLabel.Name = "testDateValueLabel";
			this.testDateValueLabel.Size = new System.Drawing.Size(55, 13);
			this.testDateValueLabel.Text = "20.01.1999";
			// 
			// manufacturerDescrValueLabel
			// 
			this.manufacturerDescrValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.manufacturerDescrValueLabel.Location = new System.Drawing.Point(138, 105);
			this.manufacturerDescrValueLabel.Name = "manufacturerDescrValueLabel";
			this.manufacturerDescrValueLabel.Size = new System.Drawing.Size(96, 13);
			this.manufacturerDescrValueLabel.Text = "Heiser";
			// 
			// containerTypeDescrValueLabel
			// 
			this.containerTypeDescrValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.containerTypeDescrValueLabel.Location = new System.Drawing.Point(114, 16);
			this.containerTypeDescrValueLabel.Name = "containerTypeDescrValueLabel";
			this.containerTypeDescrValueLabel.Size = new System.Drawing.Size(50, 13);
			this.containerTypeDescrValueLabel.Text = "bottle";
			// 
			// maintainMessagebutton
			// 
			this.maintainMessagebutton.Location = new System.Drawing.Point(171, 202);
			this.maintainMessagebutton.Name = "maintainMessagebutton";
			this.maintainMessagebutton.Size = new System.Drawing.Size(63, 20);
			this.maintainMessagebutton.TabIndex = 4;
			this.maintainMessagebutton.Text = "Msg";
			this.maintainMessagebutton.Click += new System.EventHandler(this.maintainMessagebutton_Click);
			// 
			// MdmShowCylinderDataView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.maintainMessagebutton);
			this.Controls.Add(this.containerTypeDescrValueLabel);
			this.Controls.Add(this.manufacturerDescrValueLabel);
			this.Controls.Add(this.testDateValueLabel);
			this.Controls.Add(this.manufacturerDateValueLabel);
			this.Controls.Add(this.tareValueLabel);
			this.Controls.Add(this.weightValueLabel);
			this.Controls.Add(this.waterCapaValueLabel);
			this.Controls.Add(this.workingPressureValueLabel);
			this.Controls.Add(this.stampedForValueLabel);
			this.Controls.Add(this.manufacturerNoValueLabel);
			this.Controls.Add(this.manufacturerValueLabel);
			this.Controls.Add(this.ownerNoValueLabel);
			this.Controls.Add(this.customerNoValueLabel);
			this.Controls.Add(this.textOnCyl);
			this.Controls.Add(this.productDescriptionValueLabel);
			this.Controls.Add(this.materialNumberValueLabel);
			this.Controls.Add(this.containerStatusValueLabel);
			this.Controls.Add(this.barcodeNoValueLabel);
			this.Controls.Add(this.changeDataButton);
			this.Controls.Add(this.changeBarcodeButton);
			this.Controls.Add(this.workInfoButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.testDateLabel);
			this.Controls.Add(this.manufacturerDateLabel);
			this.Controls.Add(this.tareLabel);
			this.Controls.Add(this.weightLabel);
			this.Controls.Add(this.realVolumeLabel);
			this.Controls.Add(this.fillingPressureLabel);
			this.Controls.Add(this.stampedForLabel);
			this.Controls.Add(this.manufacturerNoLabel);
			this.Controls.Add(this.manufacturerLabel);
			this.Controls.Add(this.ownerNoLabel);
			this.Controls.Add(this.customerNoLabel);
			this.Controls.Add(this.textOnCylLabel);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.productNoLabel);
			this.Controls.Add(this.containerTypeLabel);
			this.Controls.Add(this.barcodeNoLabel);
			this.Name = "MdmShowCylinderDataView";
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
		#endregion non vs

	}
}
