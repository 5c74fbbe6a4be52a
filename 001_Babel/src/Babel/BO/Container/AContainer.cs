/*
 * Holds one container as its own copy of a SAP container record and exposes each record field as a
 * string property. Each such setter turns null into an empty string and sets PropertyChanged
 * whenever the new value is null or differs from the stored one. Alongside the record the class
 * keeps values that are not part of it: empty and full products (with the product held before the
 * latest change), a check result, messages, and picking and delivery numbers. Identity, equality
 * and hash code all derive from the barcode, which is also the key used to register with a running
 * undo transaction. Undo here covers only the delivery number: CloneUndoData snapshots it,
 * PerformUndo writes it back, and DeleteUndoData drops the snapshot.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Descrizione per AContainer.
	/// </summary>
	public abstract class AContainer : IContainer, IPersistentObject, IUndoObject
	{
		#region Constants
		/// <summary>
		/// Two-character type codes that TypeOfContainer matches against the ContainerType field.
		/// </summary>
		public const String ContainerTypeBundle    = "02";
		public const String ContainerTypeCylinder  = "01";
		public const String ContainerTypeIceBin    = "04";
		public const String ContainerTypePallet    = "03";
		public const String ContainerTypeGeneric   = "05";
		public const String ContainerTypeUntracked = "99";
		
		/// <summary>
		/// Status codes written to the STATUS field by IsFull and compared by GetStatusString.
		/// </summary>
		public const String Full  = "02";
		public const String Empty = "01";
		
		public const String LockTypeCustomer = "01";
		public const String LockTypeVendor   = "02";
		public const String LockTypeSep      = "03"; 
		#endregion
		
		#region Fields
		/// <summary>
		/// Every mapped property reads and writes this record directly, so changes made through the
		/// ContainerData getter bypass the null handling and the PropertyChanged flag.
		/// </summary>
		private    SapWas.ZMCT_CONTAINDATA		   containerData;
		
		private    Product		 				   emptyProduct;
		private    Product		 				   fullProduct;
		
		private    CheckResult					   checkResult;
		private    List<ContainerMessage>			   messages;

		private    ContainerMovement				   lastMovement;

		/// <summary>
		/// Within this class the flag is only ever set to true, by setters that store a different
		/// value; it is not cleared here.
		/// </summary>
		private	   bool							   propertyChanged = false;
		private    bool							   bookSapGoodsReceipt = false;
        
        private    BabelResourceManager				   manager = BabelResourceManager.Instance;
		private    BabelSession						   session = BabelSession.Instance;
        private static readonly ILogger log = LogManager.GetLogger(); 
        private    String							   pickingNumber = String.Empty;
        private    String							   deliveryNumber = String.Empty;
        private    String							   itemNumber = String.Empty;
        /// <summary>
        /// An empty string means no unknown product is flagged; any other value is passed to
        /// Product.getUnknownProduct when EmptyProduct is read.
        /// </summary>
        private    String							   hasUnknownProduct = String.Empty;
		/// <summary>
		/// The product held just before the most recent change through the EmptyProduct or
		/// FullProduct setter; it stays null until such a change happens.
		/// </summary>
		private	   Product							   initialEmptyProduct;
		private	   Product							   initialFullProduct;
        
        /// <summary>
        /// A private object whose hash code serves as UndoIdentifier, so each instance gets its own
        /// identifier regardless of its barcode.
        /// </summary>
        private    Object							   undoIdentifier = new Object();
        private    String							   undoDeliveryNumber;
        #endregion
		
		#region Constructors
        /// <summary>
        /// Copies each field into a fresh record instead of keeping the passed one, so later
        /// setters never write into the caller's object. Values are taken as given, without the
        /// null-to-empty conversion that the setters apply, and PropertyChanged stays false.
        /// </summary>
        public AContainer (SapWas.ZMCT_CONTAINDATA containerData)
        {
            this.containerData = new SapWas.ZMCT_CONTAINDATA();
            this.checkResult = new CheckResult();
            this.containerData.MANDT = containerData.MANDT;
            this.containerData.CONTAINERID = containerData.CONTAINERID;
            this.containerData.BARCODE = containerData.BARCODE;
            this.containerData.CONTAINERNUMB = containerData.CONTAINERNUMB;
            this.containerData.MATNR_EMPTY = containerData.MATNR_EMPTY;
            this.containerData.MATNR_FULL = containerData.MATNR_FULL;
            this.containerData.COMPANYCODE = containerData.COMPANYCODE;
            this.containerData.CUSTOMERNUMBER = containerData.CUSTOMERNUMBER;
            this.containerData.STATUS = containerData.STATUS;
            this.containerData.PLANT = containerData.PLANT;
            this.containerData.STORAGELOC = containerData.STORAGELOC;
            this.containerData.STOCKTYPE = containerData.STOCKTYPE;
            this.containerData.LABELDATE = containerData.LABELDATE;
            this.containerData.LABELNUMBER = containerData.LABELNUMBER;
            this.containerData.ERNAM = containerData.ERNAM;
            this.containerData.ERTYPE = containerData.ERTYPE;
            this.containerData.ERDAT = containerData.ERDAT;
            this.containerData.AEDAT = containerData.AEDAT;
            this.containerData.AENAM = containerData.AENAM;
            this.containerData.AETYPE = containerData.AETYPE;
            this.containerData.DELETIONFLAG = containerData.DELETIONFLAG;
            this.containerData.LOCKUSER = containerData.LOCKUSER;
            this.containerData.LOCKUSERTYPE = containerData.LOCKUSERTYPE;
            this.containerData.LOCKNUMBER = containerData.LOCKNUMBER;
            this.containerData.LOCKTYPE = containerData.LOCKTYPE;
            this.containerData.AUFNR = containerData.AUFNR;
            this.containerData.POSNR = containerData.POSNR;
            this.containerData.INVENTORYMISSED = containerData.INVENTORYMISSED;
            this.containerData.ORIGINCODE = containerData.ORIGINCODE;
            this.containerData.CUSTDEPTID = containerData.CUSTDEPTID;
            this.containerData.LASTMOVEMENTNR = containerData.LASTMOVEMENTNR;
            this.containerData.CONTAINERTYPE = containerData.CONTAINERTYPE;
            this.checkResult = new CheckResult();
            this.messages = new List<ContainerMessage>();
        }

		/// <summary>
		/// Routes every field through its setter so each field ends up as an empty string.
		/// ContainerType is not among them, and subclasses such as Pallet set it themselves.
		/// </summary>
		public AContainer()
		{
			this.checkResult = new CheckResult();
			
			this.containerData = new SapWas.ZMCT_CONTAINDATA();
			this.messages = new List<ContainerMessage>();
			
			Mandt = String.Empty;
			ContainerId = String.Empty;
			Barcode = String.Empty;
			ContainerNumb = String.Empty;
			MatNrEmpty = String.Empty;
			MatNrFull = String.Empty;
			CompanyCode = String.Empty;
			CustomerNumber = String.Empty;
			Status = String.Empty;
			Plant = String.Empty;
			StorageLoc = String.Empty;
			StockType = String.Empty;
			LabelDate = String.Empty;
			LabelNumber = String.Empty;
			ErNam = String.Empty;
			ErType = String.Empty;
			ErDat = String.Empty;
			AeDat = String.Empty;
			AeNam = String.Empty;
			AeType = String.Empty;
			DeletionFlag = String.Empty;
			LockUser = String.Empty;
			LockUserType = String.Empty;
			LockNumber = String.Empty;
			LockType = String.Empty;
			AufNr = String.Empty;
			PosNr = String.Empty;
			InventoryMissed = String.Empty;
			OriginCode = String.Empty;
			CustDeptId = String.Empty;
			LastMovementNr = String.Empty;
		} 
		#endregion
		
		#region Utils
		/// <summary>
		/// Any status other than the Full code, including an empty or unexpected one, is reported
		/// with the EMPTY text.
		/// </summary>
		public String GetStatusString()
		{
			if (Status.Equals(Full))
			{
				return manager.GetString("FULL");
			}
            else
            {
				return manager.GetString("EMPTY");
            }

		}
		
		/// <summary>
		/// Returns the Name of a container localized
		/// </summary>
		/// <returns></returns>
		public String GetNameString()
		{
			if (this.GetType() == typeof (Bundle))
			{
				return manager.GetString ("BUNDLE");
			} 
			else if (this.GetType() == typeof (Cylinder))
			{
				return manager.GetString ("CYLINDER");
			}
			else if (this.GetType() == typeof (Pallet))
			{
				return manager.GetString ("PALLET");
			}	
			else if (this.GetType() == typeof(IceBin))
			{
				return manager.GetString("ICEBIN");
			}
			else if (this.GetType() == typeof (GenericContainer))
			{
				return manager.GetString("GENERIC_CONTAINER");
			}
			return base.ToString();
		}
			
		public void AddMessage(ContainerMessage message)
		{
			Messages.Add (message);
		}
		
		/// <summary>
		/// Scans the messages in order and stops at the first one flagged as an error; with no
		/// messages it returns false.
		/// </summary>
		public bool HasErrorMessage()
		{
			foreach (ContainerMessage message in Messages)
			{
				if (message.IsError)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		#region Properties
		public SapWas.ZMCT_CONTAINDATA ContainerData
		{
			get { return containerData;}
		}
		public String Mandt
		{
			get { return containerData.MANDT; }
			set 
            {
                if (value == null || !value.Equals(containerData.MANDT))
                {
				    containerData.MANDT = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String ContainerId
		{
			get { return containerData.CONTAINERID; }
			set 
            {
                if (value == null || !value.Equals(containerData.CONTAINERID))
                {
				    containerData.CONTAINERID = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String Barcode
		{
			get { return containerData.BARCODE; }
			set 
            {
                if (value == null || !value.Equals(containerData.BARCODE))
                {
				    containerData.BARCODE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String ContainerNumb
		{
			get { return containerData.CONTAINERNUMB; }
			set 
            {
                if (value == null || !value.Equals(containerData.CONTAINERNUMB))
                {
				    containerData.CONTAINERNUMB = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String MatNrEmpty
		{
			get
			{
				// When an unknown product is flagged but no empty material is set, reading
				// EmptyProduct loads that product and writes its number back through the setter.
				// The getter can therefore return a filled-in value and mark the container as
				// changed.
				if (HasUnknownProductBool && containerData.MATNR_EMPTY.Equals(String.Empty))
				{
					Product p = this.EmptyProduct;
				}
				return containerData.MATNR_EMPTY;
			}
			set 
            {
                if (value == null || !value.Equals(containerData.MATNR_EMPTY))
                {
				    containerData.MATNR_EMPTY = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String MatNrFull
		{
			get { return containerData.MATNR_FULL; }
			set 
            {
                if (value == null || !value.Equals(containerData.MATNR_FULL))
                {
				    containerData.MATNR_FULL = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		/// <summary>
		/// Combines company code and empty material, for example "1000" and "ABC" give "1000#ABC".
		/// Reading it goes through MatNrEmpty, so it can trigger the unknown-product lookup.
		/// </summary>
		public String MatNrEmptyOid
		{
			get {return CompanyCode + "#" + MatNrEmpty;}
		}
		
		public String MatNrFullOid
		{
			get {return CompanyCode + "#" + MatNrFull;}
		}
		
		public String CompanyCode
		{
			get { return containerData.COMPANYCODE; }
			set 
            {
                if (value == null || !value.Equals(containerData.COMPANYCODE))
                {
				    containerData.COMPANYCODE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		
		public String ContainerType
		{
			get { return containerData.CONTAINERTYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.CONTAINERTYPE))
                {
				    containerData.CONTAINERTYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		
		public String CustomerNumber
		{
			get { return containerData.CUSTOMERNUMBER; }
			set 
			{
                if (value == null || !value.Equals(containerData.CUSTOMERNUMBER))
                {
				    containerData.CUSTOMERNUMBER = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                    // Changing the customer clears the invalid-customer flag, so an earlier check
                    // result does not stay attached to the new customer.
                    this.checkResult.InvalidCustomerFlag = String.Empty;
                }
			}
		}
		
		public String Status
		{
			get { return containerData.STATUS; }
			set 
			{	
                if (value == null || !value.Equals(containerData.STATUS))
				{
                    this.containerData.STATUS = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
				}
			}
		}
		public String Plant
		{
			get { return containerData.PLANT; }
			set 
            {
                if (value == null || !value.Equals(containerData.PLANT))
                {
				    containerData.PLANT = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String StorageLoc
		{
			get { return containerData.STORAGELOC; }
			set 
            {
                if (value == null || !value.Equals(containerData.STORAGELOC))
                {
				    containerData.STORAGELOC = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String StockType
		{
			get { return containerData.STOCKTYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.STOCKTYPE))
                {
				    containerData.STOCKTYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		
		public String LabelDate
		{
			get { return containerData.LABELDATE; }
			set 
            {
                if (value == null || !value.Equals(containerData.LABELDATE))
                {
				    containerData.LABELDATE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String LabelNumber
		{
			get { return containerData.LABELNUMBER; }
			set 
            {
                if (value == null || !value.Equals(containerData.LABELNUMBER))
                {
				    containerData.LABELNUMBER = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String ErNam
		{
			get { return containerData.ERNAM; }
			set 
            {
                if (value == null || !value.Equals(containerData.ERNAM))
                {
				    containerData.ERNAM = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String ErType
		{
			get { return containerData.ERTYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.ERTYPE))
                {
				    containerData.ERTYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
			    }
            }
		}
		public String ErDat
		{
			get { return containerData.ERDAT; }
			set 
            {
                if (value == null || !value.Equals(containerData.ERDAT))
                {
				    containerData.ERDAT = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}

		public String AeNam
		{
			get { return containerData.AENAM; }
			set 
            {
                if (value == null || !value.Equals(containerData.AENAM))
                {
				    containerData.AENAM = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
			    }
            }
		}
		public String AeType
		{
			get { return containerData.AETYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.AETYPE))
                {
				    containerData.AETYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String AeDat
		{
			get { return containerData.AEDAT; }
			set 
            {
                if (value == null || !value.Equals(containerData.AEDAT))
                {
				    containerData.AEDAT = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String DeletionFlag
		{
			get { return containerData.DELETIONFLAG; }
			set 
            {
                if (value == null || !value.Equals(containerData.DELETIONFLAG))
                {
				    containerData.DELETIONFLAG = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String LockUser
		{
			get { return containerData.LOCKUSER; }
			set 
            {
                if (value == null || !value.Equals(containerData.LOCKUSER))
                {
				    containerData.LOCKUSER = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String LockUserType
		{
			get { return containerData.LOCKUSERTYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.LOCKUSERTYPE))
                {
				    containerData.LOCKUSERTYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String LockType
		{
			get { return containerData.LOCKTYPE; }
			set 
            {
                if (value == null || !value.Equals(containerData.LOCKTYPE))
                {
				    containerData.LOCKTYPE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String LockNumber
		{
			get { return containerData.LOCKNUMBER; }
			set 
            {
                if (value == null || !value.Equals(containerData.LOCKNUMBER))
                {
				    containerData.LOCKNUMBER = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String AufNr
		{
			get { return containerData.AUFNR; }
			set 
            {
                if (value == null || !value.Equals(containerData.AUFNR))
                {
				    containerData.AUFNR = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String PosNr
		{
			get { return containerData.POSNR; }
			set 
            {
                if (value == null || !value.Equals(containerData.POSNR))
                {
				    containerData.POSNR = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String InventoryMissed
		{
			get { return containerData.INVENTORYMISSED; }
			set 
            {
                if (value == null || !value.Equals(containerData.INVENTORYMISSED))
                {
				    containerData.INVENTORYMISSED = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String OriginCode
		{
			get { return containerData.ORIGINCODE; }
			set 
            {
                if (value == null || !value.Equals(containerData.ORIGINCODE))
                {
				    containerData.ORIGINCODE = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		public String CustDeptId
		{
			get { return containerData.CUSTDEPTID; }
			set 
            {
                if (value == null || !value.Equals(containerData.CUSTDEPTID))
                {
				    containerData.CUSTDEPTID = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}

		public String LastMovementNr 
		{
			get { return this.containerData.LASTMOVEMENTNR; }
			set 
            {
                if (value == null || !value.Equals(containerData.LASTMOVEMENTNR))
                {
				    containerData.LASTMOVEMENTNR = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		
		/// <summary>
		/// Not stored in the record, but a change still sets PropertyChanged like the record fields
		/// do.
		/// </summary>
		public String PickingNumber
		{
			get 
			{
				return pickingNumber;
			}
			
			set
			{
				 
				if (value == null || !value.Equals(pickingNumber))
				{
					pickingNumber = (value != null ? value : String.Empty);
					this.PropertyChanged = true;
				}
			}
		}
		
		public String DeliveryNumber
		{
			get 
			{
				return deliveryNumber;
			}
			
			set
			{
				
				if (value == null || !value.Equals(deliveryNumber))
				{
					// Registration with a running undo transaction happens before the new number
					// is stored, while the container still holds the old one.
					Add2UndoTransaction();
					deliveryNumber = (value != null ? value : String.Empty);
					this.PropertyChanged = true;
				}
			}
		}
		
		public Product FullProduct
		{
			get
			{
				return this.fullProduct;
			}
			// A null value clears the full material number and the product but leaves
			// initialFullProduct untouched. A different product first saves the current one as
			// initial, then stores the new one and copies its number into MatNrFull, which sets
			// PropertyChanged. An equal product changes nothing.
			set
			{
				if (value == null)
				{
					MatNrFull = String.Empty;
					this.fullProduct = value;
				}
				else if (!value.Equals(fullProduct))
				{
					this.initialFullProduct = this.fullProduct;
					this.fullProduct = value;
					this.MatNrFull = this.fullProduct.ProductNumber;
				}
			}
		}	
		
		public Product EmptyProduct
		{
			get
			{
				// Lazy lookup: only when an unknown product is flagged and no product has been set
				// is one requested by container type and flag. If the lookup returns null, it is
				// requested again on the next read.
				if (HasUnknownProductBool && this.emptyProduct == null)
				{
					this.emptyProduct = Product.getUnknownProduct(this.containerData.CONTAINERTYPE, hasUnknownProduct);
					if (this.emptyProduct != null)
					{
						MatNrEmpty = this.emptyProduct.ProductNumber;
					}
				}
				return this.emptyProduct;
			}
			set
			{
				if (value == null)
				{
					MatNrEmpty = String.Empty;
					this.emptyProduct = value;
				}
				else if (!value.Equals(emptyProduct))
				{
					// Same order as FullProduct: keep the previous product, then store the new one
					// and its number. The product's unknown-product flag is copied straight into
					// the field, bypassing HasUnknownProduct, so this step alone does not set
					// PropertyChanged.
					this.initialEmptyProduct = this.emptyProduct;

					this.emptyProduct = value;
					this.MatNrEmpty = this.emptyProduct.ProductNumber;
					hasUnknownProduct = value.UnknownProductFlag;
				}
			}
		}	
		
		public CheckResult CheckResult
		{
			get
			{
				return this.checkResult;
			}
			set
			{
				this.checkResult = value;
			}
		}
		
		public bool PropertyChanged
		{
			get             { return propertyChanged; }
			set             { propertyChanged = value; }
		}
		
		/// <summary>
		/// True for any non-empty delivery number; the setter converts null to empty, so the field
		/// is never null here.
		/// </summary>
		public bool Delivered
		{
			get
			{
				return !deliveryNumber.Equals(String.Empty);
			}
		}
		
		public virtual bool IsFull
		{
			get { return this.containerData.STATUS.Equals(AContainer.Full); }
			// Writes STATUS directly and sets PropertyChanged only when switching between the two
			// known codes. For example, with STATUS empty, setting true stores the Full code but
			// leaves the flag unchanged.
			set
			{
				if (value)
				{
					if (this.containerData.STATUS == AContainer.Empty)
					{
						this.PropertyChanged = true;
					}
					this.containerData.STATUS = AContainer.Full;
				}
				else
				{
                    if (this.containerData.STATUS == AContainer.Full)
                    {
					    this.PropertyChanged = true;
					}
					this.containerData.STATUS = AContainer.Empty;
				}
			}
		}
        
        /// <summary>
        /// Pure negation of IsFull, so any status other than the Full code, including an empty one,
        /// counts as empty.
        /// </summary>
        public virtual bool IsEmpty
        {
            get { return !this.IsFull; }
            set { this.IsFull = !value; }
        }
		
		public bool IsCustomerOwned
		{
			get { return !this.CustomerNumber.Equals(String.Empty); }
		}
		
		public bool IsTempCont
		{
            // Only the exact value "X" in the check result's TempContFlag counts as true.
            get { return (this.checkResult.TempContFlag.Equals("X")); }
		}
		
		public List<ContainerMessage> Messages
		{
			get         { return messages; }
		}
		
		public ContainerType TypeOfContainer
		{
			get
			{
				// Maps the stored type code to the enum; for example "03" gives Pallet, and an
				// empty or unknown code gives None.
				switch (this.ContainerType)
				{
					case AContainer.ContainerTypeCylinder:
						return Vallalor.Babel.BO.ContainerType.Cylinder;
					case AContainer.ContainerTypeBundle:
						return Vallalor.Babel.BO.ContainerType.Bundle;
					case AContainer.ContainerTypePallet:
						return Vallalor.Babel.BO.ContainerType.Pallet;
					case AContainer.ContainerTypeIceBin:
						return Vallalor.Babel.BO.ContainerType.IceBin;
					case AContainer.ContainerTypeGeneric:
						return Vallalor.Babel.BO.ContainerType.Generic;
					default:
						return Vallalor.Babel.BO.ContainerType.None;
				}
			}
		}
		
		public String HasUnknownProduct
		{
			get
			{
				return hasUnknownProduct;
			}
			// Unlike the record setters, this one calls Equals on the incoming value, so it
			// expects a non-null string.
			set
			{
				if (!value.Equals(hasUnknownProduct))
				{
					hasUnknownProduct = value;
					this.PropertyChanged = true;
				}
			}
		}

        private bool HasUnknownProductBool
        {
            get
            {
                return !hasUnknownProduct.Equals(String.Empty);
            }
        }

		public bool BookSapGoodsReceipt
		{
			get { return bookSapGoodsReceipt; }
			set { bookSapGoodsReceipt = value;}
		}
		
		public Product InitialFullProduct
		{
			get 
			{
				// Before any product change this falls back to the current product, so both
				// properties return the same object until a setter replaces it.
				if (initialFullProduct != null)
				{
					return initialFullProduct;
				}
				else
				{
					return FullProduct;
				}
			}
		}
		
		public Product InitialEmptyProduct
		{
			get 
			{
				if (initialEmptyProduct != null)
				{
					return initialEmptyProduct;
				}
				else
				{
					// Falls back to the EmptyProduct getter, which may load the unknown product
					// first.
					return EmptyProduct;
				}
			}
		}
		
		public ContainerMovement LastMovement
		{
			get
			{
				// When no movement is set, each read returns a new empty ContainerMovement that is
				// not stored, so changes made to it are not kept.
				if (this.lastMovement == null)
				{
					return new ContainerMovement();
				}
				return lastMovement;
			}
			set
			{
				lastMovement = value;
			}
		}
		
		#endregion
		#region IPersistentObject Members

        /// <summary>
        /// Equals and GetHashCode both rely on this value, so changing Barcode while the container
        /// sits in a hashed collection changes its hash code.
        /// </summary>
        public Object GetIdentifier()
        {
            return this.Barcode;
        }

        #endregion

		public override bool Equals(object obj)
		{
			// Any two AContainer instances with the same barcode are equal, even if their concrete
			// types differ.
			if (obj == null || !(obj is AContainer))
			{
				return false;
			}
			return this.GetIdentifier().Equals(((AContainer)obj).GetIdentifier());

		}
		
		public override int GetHashCode()
		{
			return this.GetIdentifier().GetHashCode();
		}

		#region IUndoObject Members

		public void Add2UndoTransaction()
		{
            // Outside a running undo transaction this does nothing; inside one the container is
            // registered under its barcode.
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, this.Barcode);
            }
		}

        public virtual void CloneUndoData()
        {
            undoDeliveryNumber = DeliveryNumber;
        }

        public virtual void DeleteUndoData()
        {
            undoDeliveryNumber = null;
        }

        /// <summary>
        /// Restores through the DeliveryNumber setter, which registers again if a transaction is
        /// running and sets PropertyChanged. A null snapshot is stored as an empty string.
        /// </summary>
        public virtual void PerformUndo()
        {
            DeliveryNumber = undoDeliveryNumber;
        }

        public int UndoIdentifier
        {
            get 
            {
                return undoIdentifier.GetHashCode();
            }
        }
        #endregion
    }
}
