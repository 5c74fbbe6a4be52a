using System;
using System.Text;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Represents container movement item
	/// </summary>
	public class ContainerMovement
	{
        #region Constants

		/// <summary>
		/// MovementType Pick = "01"
		/// </summary>
		private const string MvtTypePick = "01";
		/// <summary>
		/// MovementType Deliver = "02"
		/// </summary>
        private const string MvtTypeDeliver = "02";
		/// <summary>
		/// MovementType Return = "03"
		/// </summary>
        private const string MvtTypeReturn = "03";
		/// <summary>
		/// MovementType Claim = "04"
		/// </summary>
        private const string MvtTypeClaim = "04";
		/// <summary>
		/// MovementType Scrap = "05"
		/// </summary>
        private const string MvtTypeScrap = "05";
		/// <summary>
		/// MovementType Crossborder Out = "06"
		/// </summary>
        private const string MvtTypeCrossborderOut = "06";
		/// <summary>
		/// MovementType Crossborder In = "07"
		/// </summary>
        private const string MvtTypeCrossborderIn = "07";
		/// <summary>
		/// MovementType Sort = "08"
		/// </summary>
        private const string MvtTypeSort = "08";
		/// <summary>
		/// MovementType Receive = "09"
		/// </summary>
        private const string MvtTypeReceive = "09";
		/// <summary>
		/// MovementType Fill = "10"
		/// </summary>
        private const string MvtTypeFill = "10";
		/// <summary>
		/// MovementType Inventory = "11"
		/// </summary>
        private const string MvtTypeInventory = "11";
		/// <summary>
		/// MovementType Unpick = "12"
		/// </summary>
        private const string MvtTypeUnpick = "12";
		/// <summary>
		/// MovementType Bundle = "13"
		/// </summary>
        private const string MvtTypeBundle = "13";
		/// <summary>
		/// MovementType Debundle = "14"
		/// </summary>
        private const string MvtTypeDebundle = "14";
		/// <summary>
		/// MovementType Palletise = "15"
		/// </summary>
        private const string MvtTypePalletise = "15";
		/// <summary>
		/// MovementType Depalletise = "16"
		/// </summary>
        private const string MvtTypeDepalletise = "16";
		/// <summary>
		/// MovementType Correct = "17"
		/// </summary>
        private const string MvtTypeCorrect = "17";
		/// <summary>
		/// MovementType Analysis Passed = "18"
		/// </summary>
        private const string MvtTypeAnalysisPassed = "18";
		/// <summary>
		/// MovementType Analysis Downgrade = "19"
		/// </summary>
        private const string MvtTypeAnalysisDowngrade = "19";
		/// <summary>
		/// MovementType Analyse Scrapgas = "20"
		/// </summary>
        private const string MvtTypeAnalysisScrapgas = "20";
		/// <summary>
		/// MovementType Analyse Scrapall = "21"
		/// </summary>
		private const string MvtTypeAnalysisScrapAll = "21";
		/// <summary>
		/// MovementType Test = "22"
		/// </summary>
		private const string MvtTypeTest = "22";
		/// <summary>
		/// MovementType Calibration = "23"
		/// </summary>
        private const string MvtTypeCalibration = "23";
		/// <summary>
		/// MovementType Create Order = "24"
		/// </summary>
        private const string MvtTypeCreateOrder = "24";
		/// <summary>
		/// MovementType Offline Lock Change = "25"
		/// </summary>
        private const string MvtTypeOfflineLockChange = "25";
        #endregion Constants

		private Vallalor.Babel.Resources.BabelResourceManager manager = 
			Vallalor.Babel.Resources.BabelResourceManager.Instance ;

		/// <summary>
		/// The data constructor replaces this default instance. Only the parameterless constructor
		/// fills it, so a null passed to the other constructor makes every getter throw.
		/// </summary>
		private Vallalor.Babel.SapWas.ZMCT_MOVEMENT movement = new Vallalor.Babel.SapWas.ZMCT_MOVEMENT();

		/// <summary>
		/// Initializes a new instance of the <see cref="ContainerMovement"/> class. 
		/// </summary>
		/// <param name="movement">Movement data as fetched from the web service.</param>
		public ContainerMovement(Vallalor.Babel.SapWas.ZMCT_MOVEMENT movement)
		{
			this.movement = movement;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ContainerMovement"/> class. 
		/// </summary>
        public ContainerMovement()
        {
            // Every string field starts empty rather than null, so the Equals checks on
            // MOVEMENTTYPE below do not throw.
            movement.AGGREGATIONID=string.Empty;
            movement.AMOUNT=0;
            movement.ANALYSENUMBER=string.Empty;
            movement.BARCODE=string.Empty;
            movement.BATCHNUMBER=string.Empty;
            movement.CLAIMLABEL=string.Empty;
            movement.COMPANYCODE=string.Empty;
            movement.CONTAINERID=string.Empty;
            movement.CONTENTMATNR=string.Empty;
            movement.CORRECTIONTYPE=string.Empty;
            movement.CUSTDEPTID=string.Empty;
            movement.CUSTOMERNUMBER=string.Empty;
            movement.DELIVEREDTO=string.Empty;
            movement.DELIVERYDATE=string.Empty;
            movement.DELIVERYITEM=string.Empty;
            movement.DELIVERYNUMBER=string.Empty;
            movement.ENDPLANT=string.Empty;
            movement.FILLSTATION=string.Empty;
            movement.INTERNALBATCH=string.Empty;
            movement.INVENTORYITEM=string.Empty;
            movement.INVENTORYNUMBER=string.Empty;
            movement.MANDT=string.Empty;
            movement.MATDOCNUMBER=string.Empty;
            movement.MATNR=string.Empty;
            movement.MATNR_EMPTY=string.Empty;
            movement.MATNR_FULL=string.Empty;
            movement.MOVEMENTDATE=string.Empty;
            movement.MOVEMENTNUMBER=string.Empty;
            movement.MOVEMENTSTATUS=string.Empty;
            movement.MOVEMENTTIME=string.Empty;
            movement.MOVEMENTTYPE=string.Empty;
            movement.MOVEMENTUSER=string.Empty;
            movement.MOVEMENTUSERTYPE=string.Empty;
            movement.ORDERITEM=string.Empty;
            movement.ORDERNUMBER=string.Empty;
            movement.ORDERREASON=string.Empty;
            movement.SEPITEM=string.Empty;
            movement.SEPPROCESS=string.Empty;
            movement.STARTPLANT=string.Empty;
            movement.STATUS=string.Empty;
            movement.STOCKTYPE=string.Empty;
            movement.STORAGELOCATION=string.Empty;
            movement.TOURNUMBER=string.Empty;
            movement.UNIT=string.Empty;
            movement.VENDORNUMBER=string.Empty;
        }

		/// <summary>
		/// Retrieves the movement type
		/// </summary>
		/// <value><see cref="MovementType"/></value>
		public string MovementType
		{
			get{return movement.MOVEMENTTYPE;}
		}

		/// <summary>
		/// Retieves the order number
		/// </summary>
		/// <value><see cref="OrderNumber"/></value>
		public string OrderNumber
		{
			get{return movement.ORDERNUMBER;}
		}

		/// <summary>
		/// Retrieves the movement number
		/// </summary>
		/// <value><see cref="MovementNumber"/></value>
		public string MovementNumber
		{
			get{return movement.MOVEMENTNUMBER;}
		}

		/// <summary>
		/// Retrieves the movement date
		/// </summary>
		/// <value><see cref="MovementDate"/></value>
		public string MovementDate
		{
			get{return movement.MOVEMENTDATE;}
		}

		/// <summary>
		/// Property to get indication if the movement type is receive
		/// </summary>
		/// <value>True/False if movement type = receive</value>
		public bool IsReceiveMovement
		{
			// Exact string match, so "9" is not treated as "09".
			get{return movement.MOVEMENTTYPE.Equals(MvtTypeReceive);}
		}

		/// <summary>
		/// Property to get indication if the movement type is fill
		/// </summary>
		/// <value>True/False if movement type = fill</value>
		public bool IsFillingMovement
		{
			get{return movement.MOVEMENTTYPE.Equals(MvtTypeFill);}
		}

		/// <summary>
		/// Property to get indication if the movement type is crossborder in
		/// </summary>
		/// <value>True/False if movement type = crossborder in</value>
        public bool IsCrossBorderInMovement
		{
			get{return movement.MOVEMENTTYPE.Equals(MvtTypeCrossborderIn);}
		}

		/// <summary>
		/// Property to get indication if the movement type is deliver
		/// </summary>
		/// <value>True/False if movement type = deliver</value>
		public bool IsDeliverMovement
        {
            get{return movement.MOVEMENTTYPE.Equals(MvtTypeDeliver);}
		}

		/// <summary>
		/// Retrieves the description dependent on the movement type
		/// </summary>
		/// <value><see cref="MovementTypeDescription"/></value>
		public string MovementTypeDescription
		{
			// Maps a code to localized text, for example "09" to the MOVEMENT_TYPE_RECEIVE text.
			// An unknown code such as "99", or a resource that is missing or empty, falls back to
			// the raw code.
			get
			{
				string retVal = string.Empty;

				switch (movement.MOVEMENTTYPE)
				{
					case MvtTypePick:
						retVal = manager.GetString("MOVEMENT_TYPE_PICK");
						break;
					case MvtTypeDeliver:
						retVal = manager.GetString("MOVEMENT_TYPE_DELIVER");
						break;
					case MvtTypeReturn:
						retVal = manager.GetString("MOVEMENT_TYPE_RETURN");
						break;
					case MvtTypeClaim:
						retVal = manager.GetString("MOVEMENT_TYPE_CLAIM");
						break;
					case MvtTypeScrap:
						retVal = manager.GetString("MOVEMENT_TYPE_SCRAP");
						break;
					case MvtTypeCrossborderOut:
						retVal = manager.GetString("MOVEMENT_TYPE_CROSSBORDER_OUT");
						break;
                    case MvtTypeCrossborderIn:
						retVal = manager.GetString("MOVEMENT_TYPE_CROSSBORDER_INBOUND");
						break;
					case MvtTypeSort:
						retVal = manager.GetString("MOVEMENT_TYPE_SORT");
						break;
					case MvtTypeReceive:
						retVal = manager.GetString("MOVEMENT_TYPE_RECEIVE");
						break;
					case MvtTypeFill:
						retVal = manager.GetString("MOVEMENT_TYPE_FILL");
						break;
					case MvtTypeInventory:
						retVal = manager.GetString("MOVEMENT_TYPE_INVENTORY");
						break;
					case MvtTypeUnpick:
						retVal = manager.GetString("MOVEMENT_TYPE_UNPICK");
						break;
					case MvtTypeBundle:
						retVal = manager.GetString("MOVEMENT_TYPE_BUNDLE");
						break;
					case MvtTypeDebundle:
						retVal = manager.GetString("MOVEMENT_TYPE_DEBUNDLE");
						break;
					case MvtTypePalletise:
						retVal = manager.GetString("MOVEMENT_TYPE_PALLETISE");
						break;
					case MvtTypeDepalletise:
						retVal = manager.GetString("MOVEMENT_TYPE_DEPALLETISE");
						break;
					case MvtTypeCorrect:
						retVal = manager.GetString("MOVEMENT_TYPE_CORRECT");
						break;
					case MvtTypeAnalysisPassed:
						retVal = manager.GetString("MOVEMENT_TYPE_ANALYSIS_PASSED");
						break;
					case MvtTypeAnalysisDowngrade:
						retVal = manager.GetString("MOVEMENT_TYPE_ANALYSIS_DOWNGRADE");
						break;
					case MvtTypeAnalysisScrapgas:
						retVal = manager.GetString("MOVEMENT_TYPE_ANALYSIS_SCRAP_GAS");
						break;
					case MvtTypeAnalysisScrapAll:
						retVal = manager.GetString("MOVEMENT_TYPE_ANALYSIS_SCRAP_ALL");
						break;
					case MvtTypeTest:
						retVal = manager.GetString("MOVEMENT_TYPE_TEST");
						break;
					case MvtTypeCalibration:
						retVal = manager.GetString("MOVEMENT_TYPE_CALIBRATION");
						break;
					case MvtTypeCreateOrder:
						retVal = manager.GetString("MOVEMENT_TYPE_CREATE_ORDER");
						break;
					case MvtTypeOfflineLockChange:
						retVal = manager.GetString("MOVEMENT_TYPE_OFFLINE_LOCK_CHANGE");
						break;
					default:
                        // A null MOVEMENTTYPE also lands here and is returned as null.
                        retVal = movement.MOVEMENTTYPE;
						break;
				}

                if (retVal == null || string.Empty.Equals(retVal))
                {
                    return movement.MOVEMENTTYPE;
                }
                else
                {
                    return retVal;
                }
			}
		}
	}
}
