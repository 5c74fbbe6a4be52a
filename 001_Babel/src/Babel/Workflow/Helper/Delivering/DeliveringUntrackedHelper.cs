/*
 * Decides whether an untracked (quantity-based) product scanned against a delivery is needed,
 * whether it may be booked as extra load, and books it onto the delivery items. Need and booking
 * both look only at items of the constructor's item type with the same material number that are
 * not tracked. AddUntracked spreads a positive quantity over those items, or takes a negative
 * quantity back, and then drops extra-load items that end up empty. Before booking,
 * CheckAvailability checks stock online through the session, or offline against picked quantities,
 * and throws InsufficientStockException on a shortfall. AddUntracked changes untracked.Quantity
 * while it splits the quantity.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    public class DeliveringUntrackedHelper : AUntrackedHelper
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;

        private BabelSession session = BabelSession.Instance;

        private Delivery delivery;

        private IUntracked untracked;

        private DeliveryItemType deliveryItemType;

        public DeliveringUntrackedHelper(DeliveryItemType deliveryItemType, Delivery delivery, IUntracked untracked)
        {
            this.delivery = delivery;
            this.untracked = untracked;
            this.deliveryItemType = deliveryItemType;
        }

        #region AUntrackedHelper Members

        public override IDeliverable Deliverable
        {
            get { return this.delivery; }
        }

        public override IUntracked Untracked
        {
            get { return this.untracked; }
        }

        /// <summary>
        /// A zero or negative quantity always counts as needed, because it is a take-back.
        /// Otherwise it sums NeededQty over the matching items. Example: items needing 3 and 2
        /// against a quantity of 4 give 5 &gt;= 4, so true; a quantity of 6 gives false.
        /// </summary>
        public override bool UntrackedNeeded()
        {
            if (this.untracked.Quantity <= 0)
            {
                return true;
            }
            decimal neededQty = 0;
            foreach (DeliveryItem item in this.delivery.Items)
            {
                if (item.IsFittingItemType(this.deliveryItemType) &&
                    item.MatNr.Equals(this.untracked.ProductNumber) && !item.IsTracked)
                {
                    neededQty += item.NeededQty;
                }
            }
            if (neededQty >= this.untracked.Quantity)
            {
                return true;
            }
            return false;
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            // Configurables always have a reference to an order item
            // OutboundFragment are only allowed for an extraloads
            if (this.untracked.Product.IsConfigurable && this.untracked.Product.IsFull)
            {
                return false;
            }

            // New returns shouldn't have any full products as extra load
            if (this.delivery.IsNew)
            {
                // For a new delivery only the item type matters: returns accept only non-full
                // products, and every other type is allowed.
                switch (this.deliveryItemType)
                {
                    case DeliveryItemType.AnyReturn:
                        return !this.untracked.Product.IsFull;
                    default:
                        return true;
                }
            }

            // Allow Wild Return like regular return.
            else
            {
                // Regular Deliver could include extralods. Wild deliver only the extra products
                // Wildreturn and regular return are same for return action.
                if (this.deliveryItemType.Equals(DeliveryItemType.AnyDeliver) || this.deliveryItemType.Equals(DeliveryItemType.Service))
                {
                    // Deliver and service types need the ExtraLoad transaction in the user's
                    // credentials; without it nothing is accepted as extra load.
                    if (!session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad))
                    {
                        return false;
                    }

                }

                // Component and ReturnsPO only allow empty Pallets and IceBins as ExtraLoads
                if (this.delivery.IsComponent || this.delivery.IsReturnsPO)
                {
                    // Components and returns POs accept only empty pallets or empty ice bins; a
                    // full one, or any other product, is rejected.
                    if (!(this.untracked.Product.IsPallet || this.untracked.Product.IsIceBin) || !this.untracked.Product.IsEmpty)
                    {
                        return false;
                    }
                }
                // StockCC and Stock are different in that aspect, that StockCC does not allow any ExtraLoads.
                // Substitutions and FreeGoods are allowed.
                if (this.delivery.IsStock || this.delivery.IsStockCC)
                {
                    // For stock deliveries, the Stock item type is rejected only while offline;
                    // other item types pass this rule.
                    if (this.deliveryItemType.Equals(DeliveryItemType.Stock) && !session.BabelIsOnline)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override void AddUntrackedAsExtraload()
        {
            // Availability is checked here for everything except service-offline products, returns
            // and claims. AddUntracked may then check a second time under its own narrower
            // conditions.
            if (!this.untracked.Product.IsServiceOffline && 
                !this.deliveryItemType.Equals(DeliveryItemType.AnyReturn) &&
                !this.deliveryItemType.Equals(DeliveryItemType.Claim))
            {
                CheckAvailability();
            }
            AddUntracked();
        }

        public override void AddUntracked()
        {
            List<DeliveryItem> delItemList = new List<DeliveryItem>();
            List<DeliveryItem> delItemToBeRemoved = new List<DeliveryItem>();
            
            // comparer for sorting
            IComparer<DeliveryItem> comparer = null;
            IUntracked remainingUntracked = null;

            // Check availablity only for extraloads
            if (this.untracked.Quantity > 0 && !this.untracked.Product.IsServiceOffline && !untracked.Product.IsConfigurable && 
                (!this.deliveryItemType.Equals(DeliveryItemType.AnyReturn) 
                && !deliveryItemType.Equals(DeliveryItemType.Claim)))
            {
                if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_UNTRACKED") || this.untracked.Product.IsAlwaysBatched || !session.BabelIsOnline)
                {
                    CheckAvailability();
                }
            }

            // Same candidate filter as UntrackedNeeded, so the need check and the booking see the
            // same items.
            foreach (DeliveryItem item in this.delivery.Items)
            {
                if (item.IsFittingItemType(this.deliveryItemType) &&
                    item.MatNr.Equals(this.untracked.ProductNumber) && !item.IsTracked)
                {
                    delItemList.Add(item);
                }
            }

            if (this.untracked.Quantity > 0)
            {
                // Create new Item with untracked Item and return
                if (delItemList.Count == 0)
                {
                    DeliveryItemCreator deliveryItemCreator = new DeliveryItemCreator(this.delivery, this.deliveryItemType);
                    string movementType = string.Empty;
                    switch (deliveryItemType)
                    {
                        case DeliveryItemType.AnyReturn:
                            movementType = "01";
                            break;
                        default:
                            movementType = (this.untracked.Product.IsEmpty) ? "01" : "02";
                            break;
                    }
                    deliveryItemCreator.CreateDeliveryItem(this.untracked, movementType);
                    return;
                }
                // The comparer is chosen by the sign of the quantity:
                // ExtraloadLastDeliveryComparer for adding, ExtraloadFirstDeliveryComparer for
                // taking back. A negative quantity with no candidates reaches the loop with an
                // empty list and books nothing.
                comparer = new ExtraloadLastDeliveryComparer();
            }
            else
            {
                comparer = new ExtraloadFirstDeliveryComparer();
            }
            delItemList.Sort(comparer);
            
            for (int i = 0; i < delItemList.Count; i++)
            {
                DeliveryItem delItem = delItemList[i];
                if (this.untracked.Quantity > 0)
                {
                    // last item add untracked to existing items
                    if (i == delItemList.Count - 1)
                    {
                        delItem.AddDeliveredUntracked(this.untracked);
                        break;
                    }

                    // Order item with same materialnumber as untracked are sorted by section
                    // or date and stored in delItemList. Find the right item to start with by
                    // count quantity needed until untracked.Quantity met condition ...
                    if (this.untracked.Quantity <= delItem.NeededQty)
                    {
                        delItem.AddDeliveredUntracked(this.untracked);
                        break;
                    }
                    // If Product is Extraload add all untrackends to extraload.
                    if (delItem.IsExtraLoad)
                    {
                        delItem.AddDeliveredUntracked(this.untracked);
                        break;
                    }
                    // Clone untracked, part for current item and reduce the untracked orginial.
                    // Otherwise you may add not the full amount of this untracked proviede to this
                    // function.
                    if (delItem.NeededQty > 0)
                    {
                        // A clone carries the item's share so the original untracked can keep the
                        // remainder for the next items.
                        remainingUntracked = this.untracked.Clone() as IUntracked;
                        remainingUntracked.Quantity = delItem.NeededQty;
                        untracked.Quantity -= delItem.NeededQty;
                        delItem.AddDeliveredUntracked(remainingUntracked);
                    }
                }
                else
                {
                    // Negative case: qty is what this item already holds of the untracked.
                    // Example: quantity -5 and the item holds 3. Since 3 <= 5, a clone of -3
                    // empties the item and the remainder becomes -2 for the next item.
                    decimal qty = delItem.DeliveredUntrackedQty(this.untracked);
                    if (i == delItemList.Count - 1)
                    {
                        // last item add untracked to existing items
                        delItem.AddDeliveredUntracked(this.untracked);
                        // The last item absorbs the rest of the take-back and is dropped only if
                        // it is an extra-load item with nothing delivered left.
                        if (delItem.IsExtraLoad && delItem.QuantityDelivered == 0)
                        {
                            delItemToBeRemoved.Add(delItem);
                        }
                        break;
                    }
                    if (qty <= this.untracked.Quantity * -1)
                    {
                        remainingUntracked = this.untracked.Clone() as IUntracked;
                        remainingUntracked.Quantity = qty * -1;
                        untracked.Quantity += qty;
                        delItem.AddDeliveredUntracked(remainingUntracked);
                        if (delItem.IsExtraLoad)
                        {
                            delItemToBeRemoved.Add(delItem);
                        }
                    }
                    else
                    {
                        // Otherwise the whole remaining negative quantity goes to this item and
                        // the loop ends. The item is listed for removal only when it is extra load
                        // and qty equals the remaining quantity.
                        if (qty == untracked.Quantity)
                        {
                            delItem.AddDeliveredUntracked(untracked);
                            if (delItem.IsExtraLoad)
                            {
                                delItemToBeRemoved.Add(delItem);
                            }
                            break;
                        }
                        else
                        {
                            delItem.AddDeliveredUntracked(untracked);
                            break;
                        }
                    }
                }
            }
            // All Untrackends are mapped to item, ribs are deleted.
            foreach (DeliveryItem delItem in delItemToBeRemoved)
            {
                this.delivery.Items.Remove(delItem);
            }
        }
        #endregion

        public override DialogResult ShowNotNeededDialog()
        {
            // Inbounddeliveries includes Free Products and subtituion products. These are defined as extraload
            // or set as extraload because of needed amount is lower then real (configurable stocks and extraloads)
            if (this.delivery.IsNew || this.deliveryItemType.Equals(DeliveryItemType.AnyReturn))
            {
                return DialogResult.Yes;
            }
            return base.ShowNotNeededDialog();
        }

        // Check availability
        private void CheckAvailability()
        {
            // Compares the quantity already delivered on this delivery plus the new quantity
            // against what is available.
            decimal deliveredQty = delivery.DeliveredUntrackedQty(untracked);
            decimal availableQty = 0;
            bool checkAvailableQty = false;

            // Online, the session checks the total in the unit the delivery uses for this product,
            // and no offline calculation follows.
            if (session.BabelIsOnline)
            {
                string unit = this.delivery.GetItemUnit(this.untracked.Product);
                session.CheckAvailability(this.untracked, deliveredQty + this.untracked.Quantity, unit);
                return;
            }

            decimal availableStock = this.delivery.PickedUntrackedQty(this.untracked);
            // Offline, the picked quantity not yet delivered is the local reserve, floored at 0.
            // Example: picked 10 and delivered 8 give 2.
            decimal availableQtyDevelivery = (availableStock > deliveredQty) ? availableStock - deliveredQty : 0;

            if (deliveredQty + this.untracked.Quantity > availableStock)
            {
                // When the local reserve is too small and the delivery belongs to the scanned
                // offline ticket's shipment (stock kinds excluded), the shipment's picked quantity
                // may cover the rest. Any delivery that has delivered more than it picked reduces
                // that quantity.
                if (session.ScannedOfflineTicket.Shipment != null && 
                    this.delivery.ShipmentNumber.Equals(session.ScannedOfflineTicket.Shipment.Number) &&
                    !this.delivery.IsStock && !this.delivery.IsStockCC)
                {
                    availableQty = session.ScannedOfflineTicket.Shipment.PickedUntrackedQty(this.untracked);
                    foreach (Delivery deli in session.ScannedOfflineTicket.Shipment.Deliveries)
                    {
                        decimal deliPicked = deli.PickedUntrackedQty(this.untracked);
                        decimal deliDeli = deli.DeliveredUntrackedQty(this.untracked);
                        decimal deliDiff = deliDeli - deliPicked;
                        if (deliDiff > 0)
                        {
                            availableQty -= deliDiff;
                        }
                    }
                    // Example: new quantity 5 with a reserve of 2 needs 3 from the shipment. A
                    // shipment availability of 2 fails, and 3 or more passes.
                    if (availableQty < (this.untracked.Quantity - availableQtyDevelivery))
                    {
                        checkAvailableQty = true;
                    }
                }
                else
                {
                    checkAvailableQty = true;
                }

                if (checkAvailableQty)
                {
                    // The exception reports the local reserve plus the shipment availability (0
                    // when the shipment was not used), together with the requested quantity and
                    // the batch.
                    throw new InsufficientStockException(this.untracked.Product, availableQtyDevelivery + availableQty, this.untracked.Quantity, this.untracked.BatchNumber);
                }    
            }
        }
    }
}
