/*
 * Holds one delivery as a business object built around a ZMCT_S_DELIVERY record. Most string
 * properties read and write that record's fields directly, while customers, claims, cost center,
 * amounts and flags live in fields of this class. The type code decides which Is* checks and
 * Allows* rules apply, and the status code decides the picked, loaded and updated states.
 * Item-level queries walk the Items collection from the base class and filter by direction and
 * material number, while MovePicked2Delivered and ClearPicking move quantities between picked and
 * delivered. SetNewNumber and ResetNewNumber switch a new delivery's number between empty and a
 * placeholder, and the undo members snapshot and restore the item and claim lists.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Printing;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.BO
{
	public class Delivery : ADeliverable, IPrintableContent, IUndoObject
	{
		
		private static readonly ILogger log = LogManager.GetLogger();

		#region member

        /// <summary>
        /// The wrapped record. Both constructors create a fresh instance, and most string
        /// properties below read and write its fields directly.
        /// </summary>
        private SapWas.ZMCT_S_DELIVERY delivery;
        private string shipmentNumber = string.Empty;
        private string offlineTicketNumber = string.Empty;
        private Customer shipToCustomer = null;
        private Customer soldToCustomer = null;        
        private Boolean pickingProcess = false;        
        /// <summary>
        /// Claim deliveries attached to this one. The read-only Claims property exposes this list,
        /// so callers change it in place, and the undo snapshot copies its membership.
        /// </summary>
        private List<Delivery> claims = new List<Delivery>();
        private Costcenter costcenter = null;
        private ProductionOrder productionOrder = null;
        private string parentNumber = string.Empty;
        /// <summary>
        /// Plain stored amounts that callers set; no code in this class derives them from the
        /// items.
        /// </summary>
        private decimal netValue;
        private decimal grossValue;
        private decimal taxValue;
        private string pricingUnit;
        private string orderNumber = string.Empty;
        private bool isBlankVoucher;
        /// <summary>
        /// Starts true for every new instance; only the IsOpen setter changes it.
        /// </summary>
        private bool open = true;
        private string creationNumber = string.Empty;
        private bool isEmptiesStock;
        private bool emptiesStockConfirmStatusChange;
        private List<CServiceItemContainer> cServiceItemContainer = new List<CServiceItemContainer>();
        private bool isFreeOfCharge;
        #endregion

        #region constants
        /// <summary>
        /// Type codes that the Is* properties compare with DELIVERY_TYPE. DeliveryType holds the
        /// code as a plain string, so a value outside this list makes every type check false.
        /// </summary>
        public const string LfArtSdo = "01";
        public const string LfArtClaim = "02";
        public const string LfArtStock = "03";
        public const string LfArtComponent = "04";
        public const string LfArtCostcenter = "05";
        public const string LfArtCashSales = "06";
        public const string LfArtStockCC = "07";
        public const string LfArtProductionOrder = "08";
        public const string LfArtBlankVoucher = "09";
        public const string LfArtCashSalesEC = "66";
        public const string LfArtReturnEmpties = "11";
        public const string LfArtReturnsPo = "12";
		public const string LfArtSdoFreeOfCharge = "13";

		/// <summary>
		/// Placeholder number for a delivery the backend has not numbered yet. IsNew treats any
		/// number starting with it as new, and ResetNewNumber writes it back.
		/// </summary>
		public const string NewNumber = ".";
        #endregion

        /// <summary>
        /// Copies the listed fields one by one into a freshly created record instead of keeping the
        /// passed one, so setters on this delivery change only its own record. Fields not listed
        /// here are not carried over.
        /// </summary>
        public Delivery(SapWas.ZMCT_S_DELIVERY delivery)        
		{
			this.delivery = new SapWas.ZMCT_S_DELIVERY();
			this.delivery.BSTDK = delivery.BSTDK;
			this.delivery.BSTKD = delivery.BSTKD;
			this.delivery.BUKRS = delivery.BUKRS;
			this.delivery.DELIVERY_DATE = delivery.DELIVERY_DATE;
			this.delivery.DELIVERY_NUMBER = delivery.DELIVERY_NUMBER;
			this.delivery.DELIVERY_TYPE = delivery.DELIVERY_TYPE;
			this.delivery.MAX_ITEM_NUMBER = delivery.MAX_ITEM_NUMBER;
			this.delivery.ORDER_REASON = delivery.ORDER_REASON;
			this.delivery.SHIPTO_PARTY = delivery.SHIPTO_PARTY;
			this.delivery.SOLDTO_PARTY = delivery.SOLDTO_PARTY;
			this.delivery.SPART = delivery.SPART;
			this.delivery.STATUS = delivery.STATUS;
			this.delivery.UPDATEFLAG = delivery.UPDATEFLAG;
			this.delivery.VKBUR = delivery.VKBUR;
			this.delivery.VKORG = delivery.VKORG;
			this.delivery.VSTEL = delivery.VSTEL;
			this.delivery.VTWEG = delivery.VTWEG;
			this.delivery.EKGRP = delivery.EKGRP;
            this.delivery.STO2STEP = delivery.STO2STEP;
            this.delivery.DEPALLET_STO = delivery.DEPALLET_STO;
		}

        /// <summary>
        /// Sets the string fields used by the Is* checks and setters to empty, so Equals calls on
        /// DELIVERY_TYPE, STATUS, STO2STEP and DEPALLET_STO work on a blank delivery, where IsNew
        /// and IsInitial are both true. MAX_ITEM_NUMBER is left unset; MaxItemNumber falls back to
        /// 0 when parsing it fails.
        /// </summary>
        public Delivery()
        {
            this.delivery = new SapWas.ZMCT_S_DELIVERY();
            this.delivery.BSTDK = string.Empty;
            this.delivery.BSTKD = string.Empty;
            this.delivery.BUKRS = string.Empty;
            this.delivery.DELIVERY_DATE = string.Empty;
            this.delivery.DELIVERY_NUMBER = string.Empty;
            this.delivery.DELIVERY_TYPE = string.Empty;
            this.delivery.EKGRP = string.Empty;
            this.delivery.ORDER_REASON = string.Empty;
            this.delivery.SHIPTO_PARTY = string.Empty;
            this.delivery.SOLDTO_PARTY = string.Empty;
            this.delivery.SPART = string.Empty;
            this.delivery.STATUS = string.Empty;
            this.delivery.UPDATEFLAG = string.Empty;
            this.delivery.VKBUR = string.Empty;
            this.delivery.VKORG = string.Empty;
            this.delivery.VSTEL = string.Empty;
            this.delivery.VTWEG = string.Empty;
            this.delivery.STO2STEP = string.Empty;
            this.delivery.DEPALLET_STO = string.Empty;
        }

        #region properties

        public bool PickingProcess
        {
            get{ return this.pickingProcess; }
            set{ this.pickingProcess = value; }
        }

        /// <summary>
        /// gets a bool value if any item has been picked
        /// </summary>
        public bool HasAnythingPicked
        {
            get
            {
                foreach (DeliveryItem delItem in Items)
                {
                    if (delItem.QuantityActual > 0) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// gets a bool value if any item has been scanned
        /// </summary>
        public bool HasAnythingScanned
        {
            get
            {
                foreach (DeliveryItem delItem in Items)
                {
                    if (delItem.AffectedContainers.Count > 0 || delItem.Untracked.Count > 0) return true;
                }

                return false;
            }
        }

        public bool AllowsDeliver
        {
            get
            {
                return (!IsReturnEmpties && !IsClaim);
            }
        }

        public bool AllowsReturns
        {
            get
            {
                // A claim allows returns only while it has no parent number, and a stock delivery
                // only once it is no longer new. For example, a delivery of type "03" numbered
                // ".1" is new, so this is false.
                return (!IsComponent) && (!IsReturnsPO) && (!IsClaim || this.ParentNumber.Equals(String.Empty)) && (!IsStock || !IsNew);
            }
        }

        public bool AllowsClaims
        {
            get
            {
                // Applies the same stock rule as AllowsReturns. Claims themselves are not excluded
                // here, unlike in AllowsExtraServices.
                return !IsComponent && !IsCashSalesEc && !IsReturnEmpties && !IsReturnsPO && (!IsStock || !IsNew);
            }
        }

        public bool AllowsExtraServices
        {
            get
            {
                return (!IsComponent && !IsReturnsPO && !IsClaim && !IsReturnEmpties && !IsCostCenter && !IsProductionOrder && (!IsStock || !IsNew));
            }
        }

        public SapWas.ZMCT_S_DELIVERY DeliveryData
        {
            // Writes the computed MaxItemNumber into the record before returning it, so reading
            // this property changes the record. For example, MAX_ITEM_NUMBER "000020" with items
            // "000010" and "000030" becomes "30", with the leading zeros dropped.
            get { this.delivery.MAX_ITEM_NUMBER = this.MaxItemNumber; return this.delivery; }
        }

        public string BuKrs
        {
            get { return this.delivery.BUKRS; }
            set { this.delivery.BUKRS = value; }
        }

        public string DeliveryDate
        {
            get { return this.delivery.DELIVERY_DATE; }
            set { this.delivery.DELIVERY_DATE = value; }
        }

        public override string Number
        {
            get { return this.delivery.DELIVERY_NUMBER; }
            set { this.delivery.DELIVERY_NUMBER = value; }
        }

        public string ShipmentNumber
        {
            get { return this.shipmentNumber; }
            set { this.shipmentNumber = value; }
        }

        public string OfflineTicketNumber
        {
            get { return this.offlineTicketNumber; }
            set { this.offlineTicketNumber = value; }
        }

        public string OrderReason
        {
            get { return this.delivery.ORDER_REASON; }
            set { this.delivery.ORDER_REASON = value; }
        }        

        public string DeliveryType
        {
            get 
            { 
                return this.delivery.DELIVERY_TYPE;             
            }
            // Calls UpdateItemType on each item currently in Items; items added later are not
            // updated by this setter.
            set
            {
                this.delivery.DELIVERY_TYPE = value;
                foreach (DeliveryItem itm in this.Items)
                {
                    itm.UpdateItemType(value);
                }
                
            }
        }

        /// <summary>
        /// Changes only the party code in the record; ShipToCustomer is a separate field and is not
        /// updated here.
        /// </summary>
        public string ShipToParty
        {
            get { return this.delivery.SHIPTO_PARTY; }
            set 
            {
                this.delivery.SHIPTO_PARTY = value; 
            }
        }

        public string SoldToParty
        {
            get { return this.delivery.SOLDTO_PARTY; }
            set { this.delivery.SOLDTO_PARTY = value; }
        }

        public string Spart
        {
            get { return this.delivery.SPART; }
            set { this.delivery.SPART = value; }
        }

        public string Status
        {
            get { return this.delivery.STATUS; }
            set { this.delivery.STATUS = value; }
        }

        public string UpdateFlag
        {
            get { return this.delivery.UPDATEFLAG; }
            set { this.delivery.UPDATEFLAG = value; }
        }

        public string VkBur
        {
            get { return this.delivery.VKBUR; }
            set { this.delivery.VKBUR = value; }
        }

        public string VkOrg
        {
            get { return this.delivery.VKORG; }
            set { this.delivery.VKORG = value; }
        }

        public string VStel
        {
            get { return this.delivery.VSTEL; }
            set { this.delivery.VSTEL = value; }
        }

        public string VtWeg
        {
            get { return this.delivery.VTWEG; }
            set { this.delivery.VTWEG = value; }
        }


        public string EkGrp
        {
            get { return this.delivery.EKGRP; }
            set { this.delivery.EKGRP = value; }
        }

        public string Sto2Step
        {
            get { return this.delivery.STO2STEP; }
            set { this.delivery.STO2STEP = value; }
        }

        /// <summary>
        /// Raw record value as stored. It is merged with the item numbers only when DeliveryData is
        /// read.
        /// </summary>
        public string SapMaxItemNumber
        {
            get { return this.delivery.MAX_ITEM_NUMBER; }
            set { this.delivery.MAX_ITEM_NUMBER = value; }
        }

        public string DePalletSto
        {
            get { return this.delivery.DEPALLET_STO; }
            set { this.delivery.DEPALLET_STO = value; }
        }
        
        /// <summary>
        /// Returns the larger of the record's MAX_ITEM_NUMBER and every item number, each parsed as
        /// int. A value that fails to parse (empty, null or non-numeric) is ignored and the
        /// starting value is 0, so a delivery with no parsable numbers yields "0".
        /// </summary>
        public override string MaxItemNumber
        {
            get
            {
                int sapMax = 0;
                int itemMax = 0;

                // try to parse real number out of sap max item number
                try 

                {
                    sapMax = int.Parse(this.delivery.MAX_ITEM_NUMBER);
                }
                catch 
                {

                }

                // get current max number from items
                foreach (DeliveryItem itm in Items)
                {
                    try
                    {
                        itemMax = int.Parse(itm.ItemNumber);
                        if (itemMax > sapMax) sapMax = itemMax;
                    }
                    catch
                    {

                    }

                }


                return sapMax.ToString();
            }
        }

        public string OrderNumber
        {
            get {return this.orderNumber;}
            set {this.orderNumber = value;}
        }

        public Customer SoldToCustomer
        {
            get { return this.soldToCustomer; }
            set { this.soldToCustomer = value; }
        }

        public Customer ShipToCustomer
        {
            get
            { 
                return this.shipToCustomer; 
            }

            set
            { 
                this.shipToCustomer = value; 
            }
        }

        /// <summary>
        /// Prefers the first contact that is IsWe and has KunNr2 equal to ShipToParty, and stops
        /// there. Otherwise it keeps the last IsAg contact with that KunNr2 as a fallback, and
        /// returns null when neither exists. ShipToCustomer must be set first, because its Contacts
        /// are read without a null check.
        /// </summary>
        public CustomerContact ShipToCustomerContact
        {
            get
            {
                CustomerContact ctc = null;
                foreach (CustomerContact c in this.ShipToCustomer.Contacts)
                {
                    if (!c.IsWe || !c.KunNr2.Equals(this.ShipToParty))
                    {
                        if (c.IsAg && c.KunNr2.Equals(this.ShipToParty))
                            ctc = c;
                    }
                    else
                    {
                        ctc = c;
                        break;
                    }
                }

                return ctc;
            }
        }

        public Boolean IsSdo
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(LfArtSdo); }
        }

        public bool IsStock
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(LfArtStock); }
        }

        public bool IsStockCC
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(LfArtStockCC); }
        }

        public Boolean IsNew
        {
            get
            {
                // A delivery counts as new when its number is empty or starts with NewNumber, or
                // when it is a blank voucher, whatever its number.
                return (this.Number.StartsWith(Delivery.NewNumber) || this.Number.Equals(String.Empty) || this.IsBlankVoucher);
            }
        }

        public bool IsComponent
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtComponent); }
        }

        public bool IsClaim
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtClaim); }
        }

        public bool IsReturnEmpties
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtReturnEmpties); }
        }
         
        public bool IsReturnsPO
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtReturnsPo); }
        }

        public bool IsCashSales
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtCashSales); }
        }

        public bool IsCashSalesEc
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtCashSalesEC); }
        }

        public bool IsCostCenter
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtCostcenter); }
        }

        public bool IsProductionOrder
        {
            get { return this.delivery.DELIVERY_TYPE.Equals(Delivery.LfArtProductionOrder); }
        }

        public bool IsGmDelivery
        {
            get { return this.IsCostCenter || this.IsProductionOrder; }
        }


        public bool IsBlankVoucher
        {
            get { return this.isBlankVoucher; }
            set { this.isBlankVoucher = value; }
        }

        public bool IsOpen
        {
            get { return this.open; }
            set { this.open = value; }
        }
		
		public override bool IsPicked
		{
			// IsPicked, IsPicked4Shipment, IsLoaded and IsUpdated all compare the same status
			// string, so at most one of them is true. Setting either picked flag to false clears
			// the status to empty, which also clears the other flag and makes IsInitial true.
			get{ return this.delivery.STATUS.Equals("01");}
			set{this.Status = (value)?"01":string.Empty;}
		}

        public bool IsPicked4Shipment
        {
            get{ return this.delivery.STATUS.Equals("02");}
			set{this.Status = (value)?"02":string.Empty;}
        }
		
		public bool IsInitial
		{
			get{ return this.delivery.STATUS.Equals(string.Empty);}
		}

        public bool IsUpdated
        {
            // Reads through DeliveryData rather than the field, so this check also refreshes
            // MAX_ITEM_NUMBER in the record.
            get { return DeliveryData.STATUS.Equals("06"); }
        }

        public override bool IsLoaded
        {
            get { return this.delivery.STATUS.Equals("03"); }
        }

        /// <summary>
        /// This flag and IsStoDepalletised treat any non-empty value in their record field as set,
        /// without looking at the content.
        /// </summary>
        public bool IsSto2Step
        {
            get { return !this.delivery.STO2STEP.Equals(string.Empty); }
        }

        public bool IsStoDepalletised
        {
            get { return !this.delivery.DEPALLET_STO.Equals(string.Empty); }
        }
		

	    public List<Delivery> Claims
        {
		    get{return this.claims;}
	    }

        public Costcenter Costcenter
        {
            get { return this.costcenter; }
            set { this.costcenter = value; }
        }

        public ProductionOrder ProductionOrder
        {
            get { return this.productionOrder; }
            set { this.productionOrder = value; }
        }

        public string ParentNumber
        {
            get { return this.parentNumber; }
            set { this.parentNumber = value; }
        }

        public bool HasConfigurable
        {
            get
            {
                foreach (DeliveryItem di in Items)
                {
                    if (di.Product.IsConfigurable) return true;
                }
                return false;
            }
        }

        public bool HasInboundContainers
        {
            get
            {
                // Only return and claim items count, and only when QuantityDelivered is above 0.
                foreach (DeliveryItem di in Items)
                {
                    if (di.IsAnyReturn || di.IsClaim)
                    {
                        if (di.QuantityDelivered > 0) return true;
                    }
                }
                return false;
            }
        }

        public bool HasDeliveredServices
        {
            get
            {
                foreach (DeliveryItem di in Items)
                {
                    if (di.IsService && di.QuantityDelivered > 0) return true;
                }
                return false;
            }
        }

        public decimal TaxValue
        {
            get { return this.taxValue; }
            set { this.taxValue = value; }
        }

        public decimal GrossValue
        {
            get { return this.grossValue; }
            set { this.grossValue = value; }
        }

        public decimal NetValue
        {
            get { return this.netValue; }
            set { this.netValue = value; }
        }

        public string PricingUnit
        {
            get { return this.pricingUnit; }
            set { this.pricingUnit = value; }
        }

        public string CustomerOrderNumber
        {
            get { return this.delivery.BSTKD; }
            set { this.delivery.BSTKD = value; }
        }

        public string CustomerOrderDate
        {
            get { return this.delivery.BSTDK; }
            set { this.delivery.BSTDK = value; }
        }

        public string CreationNumber
        {
            // Once the delivery has a real number, that number is returned; the stored value is
            // returned only while the delivery is new, which for blank vouchers is always.
            get
            {
                if (!IsNew)
                {
                    return Number;
                }
                return this.creationNumber;
            } 
            set { this.creationNumber = value; }
        }

        public bool IsEmptiesStock
        {
            get
            {
                return isEmptiesStock;
            }
            set
            {
                isEmptiesStock = value;
            }
        }


        public bool EmptiesStockConfirmStatusChange
        {
            get
            {
                return emptiesStockConfirmStatusChange;
            }
            set
            {
                emptiesStockConfirmStatusChange = value;
            }
        }

        public List<CServiceItemContainer> CServiceItemContainer
        {
            get { return this.cServiceItemContainer; }
            set { this.cServiceItemContainer = value; }
        }

        public bool IsFreeOfCharge
        {
            get { return this.isFreeOfCharge; }
            set { this.isFreeOfCharge = value; }
        }

        #endregion

        #region overridden methods

		public bool IsNumber(string number)
		{
			// Both numbers go through the same FillLeadingZeros call with width 10 before the
			// comparison, so values the helper turns into the same form compare equal.
			number = StringUtil.FillLeadingZeros(number,10);
			string actNumber   = StringUtil.FillLeadingZeros(this.Number,10);

			return number.Equals(actNumber);
		}

		
		public void SetPicked()
		{
			// Same effect as setting IsPicked to true.
			this.Status = "01";
		}

        public void SetLoaded()
        {
            // IsLoaded has no setter, so this is the way to reach that status.
            this.Status = "03";
        }

		#endregion

        #region functions

        /// <summary>
        /// Runs ClearPickedItems on every item, then drops the items whose QuantityOrdered is 0.
        /// Afterwards only items with an ordered quantity remain.
        /// </summary>
        public void ClearPicking()
        {
            // clear the picked items

            List<DeliveryItem> removeList = new List<DeliveryItem>();

            foreach (DeliveryItem item in this.Items)
            {
                item.ClearPickedItems();
                if (item.QuantityOrdered.Equals(0)) removeList.Add(item);
            }

            // finally remove the items not in sdo from the list, this cannot be done above, 
            // because it causes side effects

            foreach (DeliveryItem item in removeList)
            {
                this.Items.Remove(item);
            }
        }

        /// <summary>
        /// For container products, every picked container is added as delivered. For other
        /// products, QuantityActual is copied to QuantityDelivered, and each untracked entry's
        /// Quantity is copied to its QuantityDelivered. Because these values are overwritten,
        /// repeating the call gives the same quantities for non-container items.
        /// </summary>
        public void MovePicked2Delivered()
        {
            foreach (DeliveryItem item in Items)
            {

                if (item.Product.IsContainerProduct)
                {
                    foreach (IContainer cont in item.PickedContainer)
                    {
                        item.AddDeliveredContainer(cont);
                    }
                }
                else
                {
                    item.QuantityDelivered = item.QuantityActual;
                    foreach (IUntracked actUt in item.Untracked)
                    {
                        actUt.QuantityDelivered = actUt.Quantity;
                    }
                }
            }   
        }

        /// <summary>
        /// Uses one filter per call, chosen by the requested type. An item that matches several
        /// flags is still added at most once, and a DeliveryItemType value not tested here returns
        /// an empty list. The list is new, but its items are the same objects as in Items.
        /// </summary>
        public List<DeliveryItem> GetDeliveryItems(DeliveryItemType deliveryItemType)
        {
            List<DeliveryItem> returnedItems = new List<DeliveryItem>();

            foreach (DeliveryItem item in this.Items)
            {
                if (deliveryItemType == DeliveryItemType.Outbound && item.IsOutbound) returnedItems.Add(item);
                else if (deliveryItemType == DeliveryItemType.AnyDeliver && item.IsAnyDeliver) returnedItems.Add(item);
                else if (deliveryItemType == DeliveryItemType.AnyReturn && item.IsAnyReturn) returnedItems.Add(item);
                else if (deliveryItemType == DeliveryItemType.Service && item.IsService) returnedItems.Add(item);
                else if (deliveryItemType == DeliveryItemType.Claim && item.IsClaim) returnedItems.Add(item);
            }

            return returnedItems;
        }

        /// <summary>
        /// Sums only outbound items whose MatNr equals the untracked entry's ProductNumber.
        /// PickedUntrackedQty below counts items of any direction, and NeededUntrackedPickingQty
        /// also skips tracked items.
        /// </summary>
        public decimal DeliveredUntrackedQty(IUntracked ut)
        {
            decimal qty = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (item.MatNr.Equals(ut.ProductNumber) && item.IsOutbound)
                {
                    qty += item.DeliveredUntrackedQty(ut);
                }
            }

            return qty;
        }

        public decimal PickedUntrackedQty(IUntracked ut)
        {
            decimal qty = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (item.MatNr.Equals(ut.ProductNumber))
                {
                    qty += item.PickedUntrackedQty(ut);
                }
            }

            return qty;
        }

        public decimal NeededUntrackedPickingQty(IUntracked ut)
        {
            decimal qty = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (!item.IsTracked && item.MatNr.Equals(ut.ProductNumber) && item.IsOutbound)
                {
                    qty += item.NeededUntrackedPickingQty;
                }
            }

            return qty;
        }

        /// <summary>
        /// Collects customer-owned containers from every item's AffectedContainers without removing
        /// duplicates, so a container listed under two items appears twice.
        /// </summary>
        public List<IContainer> GetCustomerContainers()
        {
            List<IContainer> cont = new List<IContainer>();

            foreach (DeliveryItem dli in this.Items)
            {
                foreach (IContainer ic in dli.AffectedContainers)
                {
                    if (ic.IsCustomerOwned) cont.Add(ic);
                }
            }

            return cont;
        }

        /// <summary>
        /// Sums QuantityDelivered over items of the given kind whose Product equals the argument.
        /// When no such item exists it throws ProductNotFoundException, so a found item with
        /// nothing delivered returns 0 while a missing one throws.
        /// </summary>
        public decimal DeliveredQuantity(Product product, DeliveryItemType deliveryItemType)
        {
            decimal qty = 0;
            bool found = false;

            // get the needed delivery items
            List<DeliveryItem> delItems = this.GetDeliveryItems(deliveryItemType);

            // iterate through the affected delivery items
            foreach (DeliveryItem item in delItems)
            {
                if (item.Product.Equals(product))
                {
                    qty += item.QuantityDelivered;
                    found = true;
                }
            }

            if (!found) throw new ProductNotFoundException(product.ProductNumber, string.Empty);

            return qty;
        }

        /// <summary>
        /// Works like the overload above but matches on Product.ContainerType. The exception
        /// carries empty strings because there is no single product number to report.
        /// </summary>
        public decimal DeliveredQuantity(string containerType, DeliveryItemType deliveryItemType)
        {
            decimal qty = 0;
            bool found = false;

            // get the needed delivery items
            List<DeliveryItem> delItems = this.GetDeliveryItems(deliveryItemType);

            // iterate through the affected delivery items
            foreach (DeliveryItem item in delItems)
            {
                if (item.Product.ContainerType.Equals(containerType))
                {
                    qty += item.QuantityDelivered;
                    found = true;
                }
            }

            if (!found) throw new ProductNotFoundException(string.Empty, string.Empty);

            return qty;
        }

        /// <summary>
        /// Returns the Unit of the first item with this material number, or the product's SalesUnit
        /// when no item has it.
        /// </summary>
        public string GetItemUnit(Product product)
        {
            string unit = product.SalesUnit;

            foreach (DeliveryItem di in Items)
            {
                if (di.MatNr.Equals(product.ProductNumber))
                {
                    unit = di.Unit;
                    break;
                }
            }

            return unit;
        }

        /// <summary>
        /// Sets the New Number - so that the backend creates a new number
        /// this is applied for new SDO's
        /// </summary>
        internal void SetNewNumber()
        {
            // Blank vouchers keep their number, since IsNew is always true for them. Afterwards
            // Number is empty, so IsNew still holds and ResetNewNumber can restore the placeholder
            // on the delivery and its items.
            if (IsNew && !IsBlankVoucher)
            {
                Number = string.Empty;
                foreach (DeliveryItem itm in Items)
                {
                    itm.DeliveryNumber = string.Empty;
                }
            }
        }

        internal void ResetNewNumber()
        {
            // Reverses SetNewNumber under the same condition (new and not a blank voucher),
            // writing NewNumber to the delivery and to each current item.
            if (IsNew && !IsBlankVoucher)
            {
                Number = NewNumber;
                foreach (DeliveryItem itm in Items)
                {
                    itm.DeliveryNumber = NewNumber;
                }
            }
        }

        #endregion

        #region undo interface
        
        /// <summary>
        /// Snapshots of which items and claims the lists held. CloneUndoData sets them and
        /// DeleteUndoData clears them; PerformUndo needs them set.
        /// </summary>
        private List<DeliveryItem> undoItems;
        private List<Delivery> undoClaims;


        public void Add2UndoTransaction()
        {
            // Registers this delivery under its Number only while an undo transaction is running;
            // otherwise the call does nothing.
            if (PersistenceConnection.Instance.UndoTransactionRunning) PersistenceConnection.Instance.AddUndoObject(this, this.Number);
        }

        /// <summary>
        /// Copies list membership only. The snapshot holds the same item and claim objects, so
        /// later changes made to those objects are not reverted by PerformUndo.
        /// </summary>
        public void CloneUndoData()
        {
            undoItems = new List<DeliveryItem>();
            foreach (DeliveryItem itm in this.Items)
            {
                undoItems.Add(itm);
            }

            undoClaims = new List<Delivery>();
            foreach (Delivery del in this.Claims)
            {
                undoClaims.Add(del);
            }
        }

        public void DeleteUndoData()
        {
            undoItems = null;
            undoClaims = null;
        }

        /// <summary>
        /// Replaces the contents of Items and Claims with the snapshot while keeping the same list
        /// objects. It must run after CloneUndoData and before DeleteUndoData, because a foreach
        /// over a null snapshot throws.
        /// </summary>
        public void PerformUndo()
        {
            Items.Clear();
            foreach (DeliveryItem itm in undoItems)
            {
                Items.Add(itm);
            }

            Claims.Clear();
            foreach (Delivery del in undoClaims)
            {
                Claims.Add(del);
            }
        }

        /// <summary>
        /// A private object for each instance whose hash code serves as UndoIdentifier. It stays
        /// the same for the delivery's lifetime and does not change with Number or with the
        /// contents.
        /// </summary>
        private object undoIdentifier = new object();

        public int UndoIdentifier
        {
            get { return undoIdentifier.GetHashCode(); }
        }

        #endregion
    }
}
