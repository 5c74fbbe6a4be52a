#region

using System;
using System.Collections.Generic;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;

#endregion

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Represents an item within a delivery in the system.
    /// Corresponds to data of the web service object
    /// <see cref="Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM"/>.
    /// </summary>
    public class DeliveryItem : AItem, IItem, IProductItem, IUndoObject
    {
        /// <summary>
        /// SAP item type codes. Every predicate below compares ITEM_TYPE to these exactly and
        /// case-sensitively, so a code added here must also go into each group it belongs to.
        /// </summary>
        private const string claim = "REN";
        private const string claimNonChargeable = "RENN";
        private const string claimNonChargeableIt = "ZITR";
        private const string claimConfigurable = "YREC";
        private const string claimConfigurableText = "REX";
        private const string claimConsignmentPickup = "KAN";
        private const string deliver = "TAN";
        private const string deliverCash = "BVN";
        private const string deliverCashExchange = "ZZBV";
        private const string deliverCashNonChargeable = "BVNN";
        private const string deliverCashNonChargeableIt = "ZITB";
        private const string deliverConfigurable = "TAC";
        private const string deliverConfigurableExport = "ZXAC";
        private const string deliverExchange = "ZZTA";
        private const string deliverExport = "ZTAN";
        private const string deliverPackage = "TAL";
        private const string deliverPackageChargeable = "ZTAL";
        private const string deliverNonChargeable = "KLN";
        private const string deliverNonChargeablePos = "TANN";
        private const string deliverNonChargeablePosIt = "ZITT";
        private const string deliverNonChargeableConf = "ZZTC";
        private const string deliverNonChargeableExport = "ZTNN";
        private const string deliverNonChargeablePosHu = "ZZKL";
        private const string deliverConsignmentFillUp = "KBN";
        private const string deliverReturnsPurchaseOrder = "RLN";
        private const string deliverZztl = "ZZTL";
        private const string returns = "LAN";
        private const string returnsDeposit = "ZDEP";
        private const string returnsExchange = "ZZLA";
        private const string component = "LBN";
        private const string stock = "NLN";
        private const string stockCC = "NLC";
        private const string service = "TAD";
        private const string serviceCashSales = "ZTAD";
        private const string stockReturn = "ZNLR";
        private const string individualPO = "TAB";

        #region Private Members

        private ZMCT_S_DELIVERYITEM deliveryItem;
        private Product product;
        private decimal quantityDelivered;
        private List<IContainer> undoContainer;
        private List<IUntracked> undoUntracked;
        private decimal undoQuantityActual;
        private decimal undoQuantityDelivered;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        #endregion

        #region IMaterial

        /// <summary>
        /// A reference to the actually delivered items.
        /// </summary>
        private List<IContainer> deliveredContainer = new List<IContainer>();
        private List<IUntracked> untracked = new List<IUntracked>();

        #endregion

        /// <summary>
        /// Constructor with data.
        /// </summary>
        /// <param name="deliveryItem">Data to use.</param>
        public DeliveryItem(ZMCT_S_DELIVERYITEM deliveryItem)
        {
            // Copies field by field into a new data object, so setters on this item never write
            // into the caller's object. A field not listed here is lost, so extend this list when
            // the data object gains a field.
            this.deliveryItem = new ZMCT_S_DELIVERYITEM();
            this.deliveryItem.BUKRS = deliveryItem.BUKRS;
            this.deliveryItem.CHARG = deliveryItem.CHARG;
            this.deliveryItem.CONTAINERSTATUS = deliveryItem.CONTAINERSTATUS;
            this.deliveryItem.DELIVERY_NUMBER = deliveryItem.DELIVERY_NUMBER;
            this.deliveryItem.ITEM_NUMBER = deliveryItem.ITEM_NUMBER;
            this.deliveryItem.ITEM_TYPE = deliveryItem.ITEM_TYPE;
            this.deliveryItem.LGORT = deliveryItem.LGORT;
            this.deliveryItem.MATNR = deliveryItem.MATNR;
            this.deliveryItem.QUANTITY_ACTUAL = deliveryItem.QUANTITY_ACTUAL;
            this.deliveryItem.QUANTITY_ORDERED = deliveryItem.QUANTITY_ORDERED;
            this.deliveryItem.RECEIVING_PLANT = deliveryItem.RECEIVING_PLANT;
            this.deliveryItem.RECEIVING_STORLOC = deliveryItem.RECEIVING_STORLOC;
            this.deliveryItem.TRACKED = deliveryItem.TRACKED;
            this.deliveryItem.UEPOS = deliveryItem.UEPOS;
            this.deliveryItem.UNIT = deliveryItem.UNIT;
            this.deliveryItem.UPDATEFLAG = deliveryItem.UPDATEFLAG;
            this.deliveryItem.VGBEL = deliveryItem.VGBEL;
            this.deliveryItem.VGBEL_ACCOUNT = deliveryItem.VGBEL_ACCOUNT;
            this.deliveryItem.VGPOS = deliveryItem.VGPOS;
            this.deliveryItem.VGPOS_ACCOUNT = deliveryItem.VGPOS_ACCOUNT;
            this.deliveryItem.WERKS = deliveryItem.WERKS;
            this.deliveryItem.CONTAINERTYPE = deliveryItem.CONTAINERTYPE;
        }

        /// <summary>
        /// Empty Constructor, mainly to be used by the service agent.
        /// </summary>
        public DeliveryItem()
        {
            // All string fields start empty so the Equals calls on ItemType, UpdateFlag and
            // TRACKED do not meet null; the quantities stay at zero.
            deliveryItem = new ZMCT_S_DELIVERYITEM();

            deliveryItem.BUKRS = string.Empty;
            deliveryItem.CHARG = string.Empty;
            deliveryItem.CONTAINERSTATUS = string.Empty;
            deliveryItem.DELIVERY_NUMBER = string.Empty;
            deliveryItem.ITEM_NUMBER = string.Empty;
            deliveryItem.ITEM_TYPE = string.Empty;
            deliveryItem.LGORT = string.Empty;
            deliveryItem.MATNR = string.Empty;
            deliveryItem.RECEIVING_PLANT = string.Empty;
            deliveryItem.RECEIVING_STORLOC = string.Empty;
            deliveryItem.TRACKED = string.Empty;
            deliveryItem.UEPOS = string.Empty;
            deliveryItem.UNIT = string.Empty;
            deliveryItem.UPDATEFLAG = string.Empty;
            deliveryItem.VGBEL = string.Empty;
            deliveryItem.VGPOS = string.Empty;
            deliveryItem.WERKS = string.Empty;
            deliveryItem.CONTAINERTYPE = string.Empty;
            deliveryItem.VGBEL_ACCOUNT = string.Empty;
            deliveryItem.VGPOS_ACCOUNT = string.Empty;
        }

        /// <summary>
        /// Provides the delivery item's oid.
        /// </summary>
        public string Oid
        {
            // For example, delivery "80001234" and item "10" give "80001234#10". This key is
            // written into delivered containers and untracked entries and is used for undo
            // registration, so changing either number afterwards breaks those links.
            get { return DeliveryNumber + "#" + ItemNumber; }
        }

        /// <summary>
        /// Provides the data object.
        /// </summary>
        public ZMCT_S_DELIVERYITEM DeliveryItemData
        {
            get { return deliveryItem; }
        }

        /// <summary>
        /// Gets or sets the BukRs of the delivery item.
        /// </summary>
        public string BuKrs
        {
            get { return deliveryItem.BUKRS; }
            set { deliveryItem.BUKRS = value; }
        }

        /// <summary>
        /// Gets or sets the Charge of the delivery item.
        /// </summary>
        public string Charge
        {
            get { return deliveryItem.CHARG; }
            set { deliveryItem.CHARG = value; }
        }

        /// <summary>
        /// Gets or sets the DeliveryNumber of the delivery item.
        /// </summary>
        public string DeliveryNumber
        {
            get { return deliveryItem.DELIVERY_NUMBER; }
            set { deliveryItem.DELIVERY_NUMBER = value; }
        }

        /// <summary>
        /// Gets or sets the item's number. In offline activities this is not the SAP item number.
        /// </summary>
        public string ItemNumber
        {
            get { return deliveryItem.ITEM_NUMBER; }
            set { deliveryItem.ITEM_NUMBER = value; }
        }

        /// <summary>
        /// Gets or sets the item's type.
        /// </summary>
        public string ItemType
        {
            get { return deliveryItem.ITEM_TYPE; }
            set { deliveryItem.ITEM_TYPE = value; }
        }

        /// <summary>
        /// Gets or sets the item's storage location.
        /// </summary>
        public string LgOrt
        {
            get { return deliveryItem.LGORT; }
            set { deliveryItem.LGORT = value; }
        }

        /// <summary>
        /// Gets or sets the item's material number.
        /// </summary>
        public string MatNr
        {
            get { return deliveryItem.MATNR; }
            set { deliveryItem.MATNR = value; }
        }

        /// <summary>
        /// Gets the product's oid.
        /// </summary>
        public string ProductOid
        {
            get { return BuKrs + "#" + MatNr; }
        }

        /// <summary>
        /// Gets or sets the quantity actual of the delivery item (in containers).
        /// </summary>
        public decimal QuantityActual
        {
            get { return deliveryItem.QUANTITY_ACTUAL; }
            set
            {
                // Registration must come before the change, because putting the instance under
                // undo control snapshots the current values.
                Add2UndoTransaction();
                deliveryItem.QUANTITY_ACTUAL = value;
            }
        }

        /// <summary>
        /// Gets or sets the quantity ordered (target picking quantity) of the delivery item.
        /// </summary>
        public decimal QuantityOrdered
        {
            get { return deliveryItem.QUANTITY_ORDERED; }
            set { deliveryItem.QUANTITY_ORDERED = value; }
        }

        /// <summary>
        /// Gets or sets the quantity already processed/delivered.
        /// </summary>
        public decimal QuantityDelivered
        {
            get { return quantityDelivered; }
            set
            {
                Add2UndoTransaction();

                quantityDelivered = value;
            }
        }

        /// <summary>
        /// Gets the number of "really" delivered containers, that are known in the local
        /// database. This is usually only possible within claims and returns.
        /// </summary>
        public decimal QuantityKnownDelivered
        {
            get
            {
                // In returns and claims, only delivered containers whose barcode the session finds
                // offline are counted. Other item types return the stored counter.
                if (IsAnyReturn || IsClaim)
                {
                    decimal result = 0;
                    foreach (IContainer container in deliveredContainer)
                    {
                        if (session.GetOfflineContainer(container.Barcode) != null)
                        {
                            result++;
                        }
                    }

                    return result;
                }
                else
                {
                    return quantityDelivered;
                }
            }
        }

        /// <summary>
        /// Gets or sets the iTem's hierarchy.
        /// </summary>
        public string UePos
        {
            get { return deliveryItem.UEPOS; }
            set { deliveryItem.UEPOS = value; }
        }

        /// <summary>
        /// Gets or sets the quantity's unit of measurement (in containers!).
        /// </summary>
        public string Unit
        {
            get { return deliveryItem.UNIT; }
            set { deliveryItem.UNIT = value; }
        }

        /// <summary>
        /// Gets or sets the update flag of the delivery item.
        /// </summary>
        public string UpdateFlag
        {
            get { return deliveryItem.UPDATEFLAG; }
            set { deliveryItem.UPDATEFLAG = value; }
        }

        /// <summary>
        /// Gets or sets the predecessor document number (delivery number or sales order number)
        /// of the delivery item.
        /// </summary>
        public string VgBel
        {
            get { return deliveryItem.VGBEL; }
            set { deliveryItem.VGBEL = value; }
        }

        /// <summary>
        /// Gets or sets the predecessor item number of the delivery item.
        /// </summary>
        public string VgPos
        {
            get { return deliveryItem.VGPOS; }
            set { deliveryItem.VGPOS = value; }
        }

        /// <summary>
        /// Gets or sets the end-location (plant) of the delivery item.
        /// </summary>
        public string Werks
        {
            get { return deliveryItem.WERKS; }
            set { deliveryItem.WERKS = value; }
        }

        /// <summary>
        /// Gets or sets the recieving plant.
        /// </summary>
        public string ReceivingPlant
        {
            get { return deliveryItem.RECEIVING_PLANT; }
            set { deliveryItem.RECEIVING_PLANT = value; }
        }

        /// <summary>
        /// Gets or sets the receiving storage location.
        /// </summary>
        public string ReceivingStorLoc
        {
            get { return deliveryItem.RECEIVING_STORLOC; }
            set { deliveryItem.RECEIVING_STORLOC = value; }
        }

        /// <summary>
        /// Gets or sets the status for the container in this delivery item.
        /// </summary>
        public string Status
        {
            get { return deliveryItem.CONTAINERSTATUS; }
            set { deliveryItem.CONTAINERSTATUS = value; }
        }

        /// <summary>
        /// Gets or sets the attribute which tells whether the customer wants to have tracked
        /// or untracked products/containers (e.g. when making an offer to a customer).
        /// </summary>
        public string Tracked
        {
            get { return deliveryItem.TRACKED; }
            set { deliveryItem.TRACKED = value; }
        }

        /// <summary>
        /// Gets or sets the VgBel from Account (if any).
        /// Account here is the SAP Customer/Account.
        /// </summary>
        public string VgBelAcc
        {
            get { return deliveryItem.VGBEL_ACCOUNT; }
            set { deliveryItem.VGBEL_ACCOUNT = value; }
        }

        /// <summary>
        /// Gets or sets the VgPos from Account(if any).
        /// Account here is the SAP Customer/Account.
        /// </summary>
        public string VgPosAcc
        {
            get { return deliveryItem.VGPOS_ACCOUNT; }
            set { deliveryItem.VGPOS_ACCOUNT = value; }
        }

        /// <summary>
        /// Gets the product for the delivery item.
        /// </summary>
        public Product Product
        {
            get
            {
                // This getter has a side effect. With no product but a container type, it
                // substitutes the unknown product for that type and overwrites MatNr with that
                // product's number.
                if (product == null && !ContainerType.Equals(string.Empty))
                {
                    product = Product.getUnknownProduct(ContainerType);
                    if (product != null)
                    {
                        MatNr = product.ProductNumber;
                    }
                }

                return product;
            }
            set
            {
                // An unknown product pushes its container type into the data. Ice bin content
                // forces Tracked to "02", which makes IsTracked false.
                product = value;

                if (product != null)
                {
                    if (product.IsUnknownProduct)
                    {
                        deliveryItem.CONTAINERTYPE = product.ContainerTypeUnknownProduct;
                    }

                    if (product.IsIceBinContent)
                    {
                        Tracked = "02";
                    }
                }
            }
        }

        /// <summary>
        /// Gets the product's description, localized to the current culture.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                // Assumes Product is not null; unlike DisplayedDescription, there is no fallback
                // to MatNr.
                ProductDescription description =
                    this.Product.GetProductDescription(
                        Navigator.CultureInfo.TwoLetterISOLanguageName);

                if (description != null)
                {
                    return description.Description;
                }
                else
                {
                    return this.Product.ProductNumber;
                }
            }
        }

        /// <summary>
        /// Gets a list of delivered items.
        /// </summary>
        public List<IContainer> DeliveredContainer
        {
            get { return deliveredContainer; }
        }

        /// <summary>
        /// Gets the items to be picked for this delivery item.
        /// </summary>
        public List<IContainer> AffectedContainers
        {
            get
            {
                // Picked containers come first, then delivered ones not already in the list.
                // Duplicates are detected through the containers' own equality.
                List<IContainer> containerList = new List<IContainer>();
                foreach (IContainer container in PickedContainer)
                {
                    containerList.Add(container);
                }

                foreach (IContainer container in DeliveredContainer)
                {
                    if (!containerList.Contains(container))
                    {
                        containerList.Add(container);
                    }
                }

                return containerList;
            }
        }

        /// <summary>
        /// Gets the items to be picked untracked for this delivery item.
        /// </summary>
        public List<IUntracked> Untracked
        {
            get { return untracked; }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a return.
        /// </summary>
        public bool IsReturn
        {
            get { return ItemType.Equals(returns); }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a claim.
        /// </summary>
        public bool IsClaim
        {
            get
            {
                // IsAnyReturn does not count the claim codes, and IsClaim does not count the
                // return codes, so each test covers its own group only.
                return ItemType.Equals(claim) || ItemType.Equals(claimNonChargeable)
                       || ItemType.Equals(claimNonChargeableIt) || ItemType.Equals(claimConfigurableText)
                       || ItemType.Equals(claimConfigurable) || ItemType.Equals(claimConsignmentPickup);
            }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a delivery.
        /// </summary>
        public bool IsDeliver
        {
            get { return ItemType.Equals(deliver); }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a cash delivery.
        /// </summary>
        public bool IsDeliverCash
        {
            get { return ItemType.Equals(deliverCash); }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a delivery to deliver returns
        /// purchase order.
        /// </summary>
        public bool IsDeliverReturnsPo
        {
            get { return ItemType.Equals(deliverReturnsPurchaseOrder); }
        }

        /// <summary>
        /// Gets a value, which tells whether the item is a deliver item.
        /// </summary>
        public bool IsAnyDeliver
        {
            get
            {
                // Same codes as IsOutbound minus stock, stock CC and component; the service codes
                // belong to neither.
                return ItemType.Equals(deliver) || ItemType.Equals(deliverCash)
                       || ItemType.Equals(deliverCashExchange) || ItemType.Equals(deliverCashNonChargeable)
                       || ItemType.Equals(deliverCashNonChargeableIt) || ItemType.Equals(deliverConfigurable)
                       || ItemType.Equals(deliverConfigurableExport) || ItemType.Equals(deliverExchange)
                       || ItemType.Equals(deliverExport) || ItemType.Equals(deliverPackage)
                       || ItemType.Equals(deliverPackageChargeable) || ItemType.Equals(deliverNonChargeable)
                       || ItemType.Equals(deliverNonChargeablePos) || ItemType.Equals(deliverNonChargeablePosIt)
                       || ItemType.Equals(deliverNonChargeablePosHu) || ItemType.Equals(deliverNonChargeableConf)
                       || ItemType.Equals(deliverNonChargeableExport) || ItemType.Equals(deliverConsignmentFillUp)
                       || ItemType.Equals(deliverReturnsPurchaseOrder) || ItemType.Equals(deliverZztl)
                       || ItemType.Equals(individualPO);
            }
        }

        /// <summary>
        /// Gets a value which tells whether the item is outbound (this information is needed for
        /// filtering products to pick for the item).
        /// </summary>
        public bool IsOutbound
        {
            get
            {
                return ItemType.Equals(deliver)
                       || ItemType.Equals(deliverConfigurable) || ItemType.Equals(deliverConfigurableExport)
                       || ItemType.Equals(deliverExchange) || ItemType.Equals(deliverExport)
                       || ItemType.Equals(deliverPackage) || ItemType.Equals(deliverPackageChargeable)
                       || ItemType.Equals(deliverNonChargeable) || ItemType.Equals(deliverNonChargeablePos)
                       || ItemType.Equals(deliverNonChargeablePosIt) || ItemType.Equals(deliverNonChargeablePosHu)
                       || ItemType.Equals(deliverNonChargeableConf) || ItemType.Equals(deliverNonChargeableExport)
                       || ItemType.Equals(deliverReturnsPurchaseOrder) ||
                       ItemType.Equals(deliverCash) || ItemType.Equals(deliverCashExchange)
                       || ItemType.Equals(deliverCashNonChargeable) || ItemType.Equals(deliverCashNonChargeableIt)
                       || ItemType.Equals(deliverZztl) || ItemType.Equals(stock) || ItemType.Equals(stockCC)
                       || ItemType.Equals(component) || ItemType.Equals(deliverConsignmentFillUp)
                       || ItemType.Equals(individualPO);
            }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a return.
        /// </summary>
        public bool IsAnyReturn
        {
            get
            {
                return ItemType.Equals(returns) || ItemType.Equals(stockReturn) || ItemType.Equals(returnsDeposit)
                       || ItemType.Equals(returnsExchange);
            }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a stock.
        /// </summary>
        public bool IsStock
        {
            get { return ItemType.Equals(stock) || ItemType.Equals(stockCC); }
        }

        /// <summary>
        /// Gets a value which tells whether the item is a component pickup.
        /// </summary>
        public bool IsComponent
        {
            get { return ItemType.Equals(component); }
        }

        /// <summary>
        /// Gets a value which tells whether the item belongs to a service.
        /// </summary>
        public bool IsService
        {
            // Reads the field, not the Product property, so it never triggers the unknown-product
            // substitution; it is false until a product is assigned.
            get { return product != null && (product.IsServiceOffline || product.IsServiceOnline); }
        }

        /// <summary>
        /// Gets a value which tells whether the item will integrate a customer owned
        /// container into the SAP Service System.
        /// </summary>
        public bool IsForCustomerOwnedContainers
        {
            get { return product != null && product.IsCustomerOwned; }
        }

        /// <summary>
        /// Gets a bool value which tells whether the delivery item is an extraload.
        /// </summary>
        public bool IsExtraLoad
        {
            get { return UpdateFlag.Equals("I"); }
        }

        /// <summary>
        /// Gets a bool value which tells whether the delivery item needs to be tracked.
        /// </summary>
        public bool IsTracked
        {
            get { return deliveryItem.TRACKED.Equals("01"); }
        }

        /// <summary>
        /// Gets the quantity which is still to be delivered.
        /// </summary>
        public decimal NeededQty
        {
            // Goes negative when more was delivered than ordered.
            get { return QuantityOrdered - QuantityDelivered; }
        }

        /// <summary>
        /// Gets the quantity which is still to be picked (untracked or unknown products).
        /// </summary>
        public decimal NeededUntrackedPickingQty
        {
            get
            {
                // Subtracts the picked quantities (Quantity), not the delivered ones; the result
                // can be negative.
                decimal untrackPickingQty = QuantityOrdered;

                foreach (IUntracked unt in Untracked)
                {
                    untrackPickingQty -= unt.Quantity;
                }

                return untrackPickingQty;
            }
        }

        /// <summary>
        /// Gets the container type for the delivery item.
        /// </summary>
        public string ContainerType
        {
            get { return deliveryItem.CONTAINERTYPE; }
            set { deliveryItem.CONTAINERTYPE = value; }
        }

        /// <summary>
        /// Adds a picked container to the item.
        /// </summary>
        /// <param name="container">Container to add.</param>
        public override void AddPickedContainer(IContainer container)
        {
            base.AddPickedContainer(container);
            // QuantityActual is derived from the picked count after the base class changes it. The
            // setter records undo, so the order matters.
            QuantityActual = PickedContainerCount;
        }

        /// <summary>
        /// Removes a picked container from the item.
        /// </summary>
        /// <param name="container">Container to remove.</param>
        public override void RemovePickedContainer(IContainer container)
        {
            base.RemovePickedContainer(container);
            QuantityActual = PickedContainerCount;
        }

        /// <summary>
        /// Adds a delivered untracked product to this delivery item.
        /// </summary>
        /// <param name="untrackedObj">to add.</param>
        public void AddDeliveredUntracked(IUntracked untrackedObj)
        {
            // Entries match on product number and batch together. A negative quantity is clamped
            // so the delivered amount never drops below zero: delivered 3 and quantity -5 becomes
            // -3. The clamp changes the argument's Quantity.
            Add2UndoTransaction();

            bool found = false;

            // increase quantity in existing untracked
            foreach (IUntracked unt in untracked)
            {
                if (unt.ProductNumber.Equals(untrackedObj.ProductNumber) &&
                    unt.BatchNumber.Equals(untrackedObj.BatchNumber))
                {
                    found = true;

                    if (untrackedObj.Quantity < 0 && -untrackedObj.Quantity > unt.QuantityDelivered)
                    {
                        untrackedObj.Quantity = -unt.QuantityDelivered;
                    }

                    unt.Add2UndoTransaction();
                    unt.QuantityDelivered += untrackedObj.Quantity;
                    QuantityDelivered += untrackedObj.Quantity;
                    break;
                }
            }

            // An unmatched quantity of zero or less changes nothing. A new entry stores the passed
            // object itself, moves its Quantity into QuantityDelivered and leaves Quantity at
            // zero.
            if (!found && untrackedObj.Quantity > 0)
            {
                untrackedObj.PickingNumber = Oid;
                untrackedObj.Add2UndoTransaction();
                untrackedObj.QuantityDelivered = untrackedObj.Quantity;
                untrackedObj.Quantity = 0;
                Untracked.Add(untrackedObj);
                untrackedObj.PickingNumber = Oid;
                QuantityDelivered += untrackedObj.QuantityDelivered;
            }
        }

        /// <summary>
        /// Adds untracked products to this delivery item.
        /// </summary>
        /// <param name="untrackedObj">to add.</param>
        public void AddPickedUntracked(IUntracked untrackedObj)
        {
            // Works on a clone, so the clamping and storing below leave the caller's object alone.
            IUntracked newUntracked = (IUntracked) untrackedObj.Clone();

            IUntracked removeUt = null;
            bool found = false;

            // increase quantity in existing untracked
            foreach (IUntracked unt in Untracked)
            {
                if (unt.ProductNumber.Equals(newUntracked.ProductNumber) &&
                    unt.BatchNumber.Equals(newUntracked.BatchNumber))
                {
                    found = true;

                    // The picked quantity is clamped at zero: picked 2 and quantity -5 becomes -2,
                    // so QuantityActual drops by exactly 2.
                    if (newUntracked.Quantity < 0 && -newUntracked.Quantity > unt.Quantity)
                    {
                        newUntracked.Quantity = -unt.Quantity;
                    }

                    unt.Quantity += newUntracked.Quantity;
                    if (unt.Quantity == 0)
                    {
                        removeUt = unt;
                    }

                    QuantityActual += newUntracked.Quantity;
                    break;
                }
            }

            // Removal happens after the loop, because removing inside the foreach would invalidate
            // the enumerator.
            if (removeUt != null)
            {
                Untracked.Remove(removeUt);
            }

            if (!found && newUntracked.Quantity > 0)
            {
                Untracked.Add(newUntracked);
                QuantityActual += newUntracked.Quantity;
            }
        }

        /// <summary>
        /// Removes all picked items from this delivery item.
        /// </summary>
        public override void ClearPickedItems()
        {
            base.ClearPickedItems();
            // Also drops untracked entries that carry delivered quantities; QuantityDelivered is
            // left as it is.
            untracked.Clear();
            QuantityActual = 0;
        }

        /// <summary>
        /// Adds a delivered container to the delivery item.
        /// </summary>
        /// <param name="container">Container to add.</param>
        public void AddDeliveredContainer(IContainer container)
        {
            // A duplicate is rejected before undo registration, so a failed call leaves nothing
            // under undo control.
            if (deliveredContainer.Contains(container))
            {
                throw new ContainerAlreadyDeliveredException();
            }

            Add2UndoTransaction();

            deliveredContainer.Add(container);
            QuantityDelivered++;
            // The container is linked to this item's Oid, not to the bare delivery number.
            container.DeliveryNumber = Oid;
        }

        /// <summary>
        /// Removes a delivered container from the delivery item.
        /// </summary>
        /// <param name="container">Container to remove.</param>
        public void RemoveDeliveredContainer(IContainer container)
        {
            // Takes the stored instance when an equal one is held, so DeliveryNumber is cleared on
            // the object in the list.
            IContainer cont = GetDeliveredInstance(container);

            Add2UndoTransaction();

            deliveredContainer.Remove(cont);
            cont.DeliveryNumber = string.Empty;

            QuantityDelivered--;
        }

        /// <summary>
        /// Get a delivered container at the desired index.
        /// </summary>
        /// <param name="index">the index of the object to return.</param>
        /// <returns>object at index position.</returns>
        public IContainer GetDeliveredContainer(int index)
        {
            // Any out-of-range index, including the -1 from IndexOf, yields null;
            // GetDeliveredInstance relies on this.
            if (deliveredContainer.Count > index && index > -1)
            {
                return deliveredContainer[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the number of delivered containers of the delivery item.
        /// </summary>
        public int DeliveredContainerCount
        {
            get { return deliveredContainer.Count; }
        }

        /// <summary>
        /// Gets the instance of a container which is under control of this
        /// delivery item.
        /// </summary>
        /// <param name="container">to look for.</param>
        /// <returns>the instance.</returns>
        public IContainer GetDeliveredInstance(
            IContainer container)
        {
            IContainer returnCont = GetDeliveredContainer(
                deliveredContainer.IndexOf(container));

            if (returnCont == null)
            {
                return container;
            }
            else
            {
                return returnCont;
            }
        }

        /// <summary>
        /// Determines whether the container is already delivered/added to this
        /// delivery item.
        /// </summary>
        /// <param name="container">Container in question.</param>
        /// <returns>A Boolean value telling if the container is already delivered.</returns>
        public bool ContainerIsAlreadyDelivered(IContainer container)
        {
            return deliveredContainer.Contains(container);
        }

        /// <summary>
        /// Determines whether the requested delivery item type fits to the current
        /// delivery item.
        /// </summary>
        /// <param name="deliveryItemType">the type to check.</param>
        /// <returns>true, if the delivery item fits to the type.</returns>
        public bool IsFittingItemType(DeliveryItemType deliveryItemType)
        {
            // Types not handled here are never fitting.
            switch (deliveryItemType)
            {
                case DeliveryItemType.Outbound:
                    return IsOutbound;
                case DeliveryItemType.AnyDeliver:
                    return IsAnyDeliver;
                case DeliveryItemType.Component:
                    return IsComponent;
                case DeliveryItemType.DeliverReturnsPo:
                    return IsDeliverReturnsPo;
                case DeliveryItemType.AnyReturn:
                    return IsAnyReturn;
                case DeliveryItemType.Return:
                    return IsReturn;
                case DeliveryItemType.Stock:
                    return IsStock;
                case DeliveryItemType.Claim:
                    return IsClaim;
                case DeliveryItemType.Service:
                    return IsService;
            }

            return false;
        }

        /// <summary>
        /// Maps a DeliveryItemType to SAP's ItemType representation.
        /// </summary>
        /// <param name="deliveryItemType">item type to map.</param>
        /// <returns>SAP ItemType representation.</returns>
        private static string MapItemType2String(DeliveryItemType deliveryItemType)
        {
            switch (deliveryItemType)
            {
                // Grouping types cover several SAP codes, so there is no single code and the
                // result is empty.
                case DeliveryItemType.Outbound:
                case DeliveryItemType.AnyDeliver:
                    return string.Empty;
                case DeliveryItemType.AnyReturn:
                    return string.Empty;
                case DeliveryItemType.Component:
                    return component;
                case DeliveryItemType.DeliverReturnsPo:
                    return deliverReturnsPurchaseOrder;
                case DeliveryItemType.Return:
                    return returns;
                case DeliveryItemType.Stock:
                    return stock;
                case DeliveryItemType.Claim:
                    return claim;
                case DeliveryItemType.Service:
                    return service;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps the type, status and delivery type of a product group to the SAP
        /// ItemType representation.
        /// </summary>
        /// <param name="deliveryItemType">type to map.</param>
        /// <param name="status">status to map.</param>
        /// <param name="deliverytype">delivery type of material group.</param>
        /// <param name="isConfigurable">determines whether the system configuration for the
        /// material group is marked as configurable.</param>
        /// <param name="isFreeOfCharge">determines whether the delivery item is free of charge.</param>
        /// <returns>SAP ItemType.</returns>
        public static string MapItemType2String(
            DeliveryItemType deliveryItemType,
            string status,
            string deliverytype,
            bool isConfigurable, bool isFreeOfCharge)
        {
            // Status "02" is the value DisplayedStatus shows as full. isFreeOfCharge only matters
            // for the first group of delivery types, and isConfigurable only in the claim
            // branches. Unlisted delivery types give an empty string.
            switch (deliveryItemType)
            {
                case DeliveryItemType.Outbound:
                case DeliveryItemType.AnyDeliver:

                    switch (deliverytype)
                    {
                        case "01":
                        case "05":
                        case "08":

                            if (status.Equals("02"))
                            {
                                if (isFreeOfCharge)
                                {
                                    return deliverNonChargeablePos;
                                }
                                else
                                {
                                    return deliver;
                                }
                            }
                            else
                            {
                                return deliverPackage;
                            }

                        case "02":

                            // Same decision as the Claim case below; keep the two in sync.
                            if (status.Equals("01"))
                            {
                                return returns;
                            }
                            else if (!isConfigurable)
                            {
                                return claim;
                            }
                            else
                            {
                                return claimConfigurable;
                            }

                        case "03":
                        case "07":

                            return stock;
                        case "04":

                            return component;
                        case "06":
                            if (status.Equals("02"))
                            {
                                return deliverCash;
                            }
                            else
                            {
                                return deliverPackage;
                            }

                        case "12":

                            return deliverReturnsPurchaseOrder;
                        default:
                            return string.Empty;
                    }

                case DeliveryItemType.AnyReturn:

                    switch (deliverytype)
                    {
                        case "01":
                        case "06":
                        case "02":
                        case "05":
                        case "08":
                        case "11":

                            return returns;
                        case "03":
                        case "07":

                            return stockReturn;
                        default:
                            return string.Empty;
                    }

                case DeliveryItemType.Claim:

                    if (status.Equals("01"))
                    {
                        return returns;
                    }
                    else if (!isConfigurable)
                    {
                        return claim;
                    }
                    else
                    {
                        return claimConfigurable;
                    }

                case DeliveryItemType.Service:

                    switch (deliverytype)
                    {
                        case "06":

                        // "06" falls through to "66"; both give the cash sales service code.
                        case "66":

                            return serviceCashSales;
                        default:

                            return service;
                    }

                default:
                    // Component, Return, Stock and similar types ignore status, delivery type and
                    // flags.
                    return MapItemType2String(deliveryItemType);
            }
        }

        /// <summary>
        /// Gets the quantity of an untracked product which is already delivered.
        /// </summary>
        /// <param name="ut">to count.</param>
        /// <returns>the counted quantity of this untracked product.</returns>
        public decimal DeliveredUntrackedQty(IUntracked ut)
        {
            decimal result = 0;

            foreach (IUntracked unt in Untracked)
            {
                // Matches on batch number only, not product number, and stops at the first hit; no
                // match gives 0.
                if (unt.BatchNumber.Equals(ut.BatchNumber))
                {
                    result += unt.QuantityDelivered;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the quantity of an untracked product which is still to be picked.
        /// </summary>
        /// <param name="ut">to count.</param>
        /// <returns>the counted quantity of this untracked product.</returns>
        public decimal PickedUntrackedQty(IUntracked ut)
        {
            decimal result = 0;

            foreach (IUntracked unt in Untracked)
            {
                if (unt.BatchNumber.Equals(ut.BatchNumber))
                {
                    result += unt.Quantity;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the item type depending on the material group delivery type given.
        /// </summary>
        /// <param name="value">new value to set.</param>
        internal void UpdateItemType(string value)
        {
            // Switches an item between its cash and non-cash variant. Other values, and items that
            // are neither plain deliveries nor services, keep their type.
            switch (value)
            {
                case "01":
                    if (IsDeliverCash)
                    {
                        ItemType = deliver;
                    }
                    else if (IsService)
                    {
                        ItemType = service;
                    }
                    break;
                case "06":

                    if (IsDeliver)
                    {
                        ItemType = deliverCash;
                    }
                    else if (IsService)
                    {
                        ItemType = serviceCashSales;
                    }
                    break;
            }
        }

        #region IMaterial Members

        /// <summary>
        /// Gets the object identifier for the current data object instance.
        /// </summary>
        /// <returns>the object identifier.</returns>
        public override object GetIdentifier()
        {
            // The type name prefix keeps this key apart from other objects that share the same
            // Oid.
            return GetType().ToString() + "#" + Oid;
        }

        #endregion

        #region IDisplayable Members

        public DisplayType DisplayType
        {
            get { return DisplayType.ItemToContainer; }
        }

        public string DisplayedDescription
        {
            get
            {
                if (this.Product != null)
                {
                    ProductDescription pd = this.Product.GetProductDescription();
                    if (pd != null)
                    {
                        return pd.Description;
                    }
                    else
                    {
                        return this.Product.ProductNumber;
                    }
                }
                else
                {
                    return MatNr;
                }
            }
        }

        public string DisplayedMaterialNumber
        {
            get { return MatNr; }
        }

        public decimal DisplayedQuantityActual
        {
            get
            {
                // Delivery transactions show the delivered quantity; every other transaction shows
                // the picked one. decimal.Truncate drops trailing zeros from whole values (3.000
                // shows as 3), while 2.5 is returned unchanged.
                switch (session.Transaction.Transaction)
                {
                    case Transaction.Transactions.OnlineDelivery:
                    case Transaction.Transactions.OnlineDeliveryReturn:
                    case Transaction.Transactions.OnlineDeliveryClaim:
                    case Transaction.Transactions.OfflineDelivery:
                    case Transaction.Transactions.OfflineDeliveryReturn:
                    case Transaction.Transactions.OfflineDeliveryClaim:

                        if (QuantityDelivered != decimal.Truncate(QuantityDelivered))
                        {
                            return QuantityDelivered;
                        }
                        else
                        {
                            return decimal.Truncate(QuantityDelivered);
                        }
                    default:
                        if (QuantityActual != decimal.Truncate(QuantityActual))
                        {
                            return QuantityActual;
                        }
                        else
                        {
                            return decimal.Truncate(QuantityActual);
                        }
                }
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get
            {
                if (QuantityOrdered != decimal.Truncate(QuantityOrdered))
                {
                    return QuantityOrdered;
                }
                else
                {
                    return decimal.Truncate(QuantityOrdered);
                }
            }
        }

        public string DisplayedSalesUnit
        {
            get
            {
                if (this.Product != null)
                {
                    return this.Product.SalesUnit;
                }
                else
                {
                    return this.Unit;
                }
            }
        }

        public string DisplayedStatus
        {
            get
            {
                if (this.Product != null)
                {
                    if (this.Product.IsFull)
                    {
                        return manager.GetString("FULL");
                    }
                    else
                    {
                        return manager.GetString("EMPTY");
                    }
                }
                else
                {
                    // Without a product the raw status decides: "02" shows as full, anything else,
                    // including empty, shows as empty.
                    if (Status == "02")
                    {
                        return manager.GetString("FULL");
                    }
                    else
                    {
                        return manager.GetString("EMPTY");
                    }
                }
            }
        }

        public string DisplayedVolume
        {
            get { return this.Product != null ? this.Product.Volum.ToString() : string.Empty; }
        }

        public string DisplayedVolumeUnit
        {
            get { return this.Product != null ? this.Product.VolEh : string.Empty; }
        }

        public bool IsCustomerOwned
        {
            get { return this.Product != null && this.Product.IsCustomerOwned; }
        }

        public bool IsError
        {
            get { return false; }
        }

        public bool Modified
        {
            get { return true; }
            set { }
        }

        public string DisplayedItemType
        {
            get { return this.ItemType; }
        }

        public string DisplayedStockType
        {
            get { return string.Empty; }
        }

        public string DisplayedStorageLocation
        {
            get { return this.LgOrt; }
        }

        public string DisplayedContainerType
        {
            get { return this.Product != null ? this.Product.ContainerType : ContainerType; }
        }

        #endregion


        #region IUndoObject Members

        /// <summary>
        /// Adds this instance into the undo transaction objects list.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void Add2UndoTransaction()
        {
            // Outside a running undo transaction this does nothing. Inside one, the item is
            // registered under its current Oid.
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, Oid);
            }
        }


        /// <summary>
        /// Clones the undo relevant data. This method is always executed when
        /// the instance is put under undo control.
        /// </summary>
        public void CloneUndoData()
        {
            // The copy is shallow: the lists hold the same container and untracked instances, so
            // their own fields are not restored here. Untracked entries register themselves for
            // undo.
            undoContainer = new List<IContainer>();
            foreach (IContainer cont in deliveredContainer)
            {
                undoContainer.Add(cont);
            }

            undoUntracked = new List<IUntracked>();
            foreach (IUntracked unt in untracked)
            {
                undoUntracked.Add(unt);
            }

            undoQuantityActual = QuantityActual;
            undoQuantityDelivered = QuantityDelivered;
        }

        /// <summary>
        /// Deletes the previously cloned undo data. This method is executed when
        /// the instance is hold under undo control and the undo transaction
        /// is finished (closed / committed).
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void DeleteUndoData()
        {
            undoContainer = null;
            undoUntracked = null;
            undoQuantityActual = 0;
            undoQuantityDelivered = 0;
        }

        /// <summary>
        /// Performs an undo of the data during an undo transaction.
        /// </summary>
        public void PerformUndo()
        {
            // Must follow CloneUndoData; after DeleteUndoData the snapshot lists are null. The
            // quantities are restored through their setters, which call Add2UndoTransaction again.
            deliveredContainer.Clear();
            foreach (IContainer cont in undoContainer)
            {
                deliveredContainer.Add(cont);
            }

            untracked.Clear();
            foreach (IUntracked unt in undoUntracked)
            {
                untracked.Add(unt);
            }

            QuantityActual = undoQuantityActual;
            QuantityDelivered = undoQuantityDelivered;
        }

        private object undoIdentifier = new object();

        /// <summary>
        /// Gets an identifier which uniquely identifies an undo-able object.
        /// </summary>
        public int UndoIdentifier
        {
            // Based on a private per-instance object, so the value stays the same when
            // DeliveryNumber or ItemNumber change.
            get { return undoIdentifier.GetHashCode(); }
        }

        #endregion
    }
}
