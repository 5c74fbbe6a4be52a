/*
 * Handles picking of untracked, quantity-based products for a shipment or a single delivery.
 * UntrackedNeeded compares the scanned quantity with what is still open.
 * AllowsUntrackedAsExtraLoad checks the user's rights and the delivery kind.
 * AddUntrackedAsExtraload checks availability and then calls AddUntracked. AddUntracked books the
 * quantity onto matching delivery items: positive amounts are split across items, negative amounts
 * are taken back from items that picked that batch, and extra-load items that become empty are
 * deleted.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Helper.Picking;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class UntrackedPickingHelper : AUntrackedHelper
    {
        /// <summary>
        /// Set once by the constructor; status is passed on only when AddUntracked has to create a
        /// new delivery item.
        /// </summary>
        private BO.IDeliverable deliverable;
        private BO.IUntracked untracked;
        private string status;

        private Session.BabelSession session = Session.BabelSession.Instance;
        private Resources.BabelResourceManager manager = Resources.BabelResourceManager.Instance;

        public UntrackedPickingHelper(BO.IDeliverable deliverable, BO.IUntracked untracked, string status)
        {
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.status = status;
        }

        public override BO.IDeliverable Deliverable
        {
            get { return deliverable; }
        }

        public override BO.IUntracked Untracked
        {
            get { return untracked; }
        }

        public override bool UntrackedNeeded()
        {
            //Exception case: Minus-Quantitys are always okay
            if (untracked.Quantity < 0)
                return true;

            // For a shipment, the needed quantity is the sum of the open quantities of unpicked
            // deliveries minus what the shipment already picked of the same product number. For
            // example, deliveries needing 10 and 5 with 8 already picked give 7, so a scan of 7
            // passes and 8 fails.
            decimal qtyNeeded = 0;
            if (deliverable is BO.Shipment)
            {
                foreach (BO.Delivery tmpdel in ((BO.Shipment)deliverable).Deliveries)
                {
                    if (!tmpdel.IsPicked)
                        qtyNeeded += tmpdel.NeededUntrackedPickingQty(untracked);
                }

                foreach (BO.IUntracked tmpuntr in ((BO.Shipment)deliverable).PickedUntracked)
                {
                    if (tmpuntr.ProductNumber.Equals(untracked.ProductNumber))
                        qtyNeeded -= tmpuntr.Quantity;
                }
            }
            else if (deliverable is BO.Delivery)
            {
                qtyNeeded = ((BO.Delivery)deliverable).NeededUntrackedPickingQty(untracked);
            }

            // For a deliverable that is neither a shipment nor a delivery, qtyNeeded stays 0, so
            // only a zero quantity passes; negative quantities already returned true above.
            if (qtyNeeded >= untracked.Quantity)
                return true;

            return false;
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            // Without the extra-load transaction right, extra load is refused before anything else
            // is checked.
            if (!session.User.Credentials.IsValidTransaction(Transaction.Transactions.ExtraLoad))
                return false;

            if (deliverable is BO.Delivery)
            {
                // Component and returns-PO deliveries accept extra load only for a product that is
                // at once a pallet, an ice bin and empty; shipments and other deliveries are
                // always allowed.
                if (((BO.Delivery)deliverable).IsComponent || ((BO.Delivery)deliverable).IsReturnsPO)
                {
                    if (!(untracked.Product.IsPallet && untracked.Product.IsIceBin && untracked.Product.IsEmpty))
                        return false;
                }
            }
            
            return true;
        }

        //decreases the quantity of an existing outboundDeliveryItem or adds a new amount
        //method decreases the amount of quantities, if there's an existing and unpicked extraloadoutboundDelivery
        public override void AddUntrackedAsExtraload()
        {
            // Availability is checked for the already-picked quantity plus the new one, so 4
            // picked plus 3 scanned checks 7. For a delivery the unit is the delivery's item unit,
            // otherwise the product's sales unit; other deliverable types check only the new
            // quantity.
            decimal maxRetAmt = 0;
            string unit = untracked.Product.SalesUnit;
            if (deliverable is BO.Shipment)
            {
                maxRetAmt = ((BO.Shipment)deliverable).PickedUntrackedQty(untracked);
            }
            else if (deliverable is BO.Delivery)
            {
                maxRetAmt = ((BO.Delivery)deliverable).PickedUntrackedQty(untracked);
                unit = ((BO.Delivery)deliverable).GetItemUnit(untracked.Product);
            }

            session.CheckAvailability(untracked, maxRetAmt + untracked.Quantity, unit);
            
            AddUntracked();
        }

        public override void AddUntracked()
        {
            BO.Product product = untracked.Product;
            
            BO.IUntracked newUntracked = null;

            // Candidate items matching the product, and extra-load items to delete once all
            // booking has finished.
            List<BO.DeliveryItem> deliverableItems_Unsorted = new List<BO.DeliveryItem>();

            List<BO.DeliveryItem> deliverableItems_ExtraLoadToRemove = new List<BO.DeliveryItem>();
         

            //If product not available, do nothing
            if (product == null)
                return;

            // A shipment receives the whole untracked entry at once, without splitting.
            if (deliverable is BO.Shipment)
            {
                ((BO.Shipment)deliverable).AddPickedUntracked(untracked);
            }
            else if (deliverable is BO.Delivery)
            {
                IComparer<BO.DeliveryItem> comparer = null;

                // For a positive quantity the candidates are all untracked items with the same
                // material number, sorted by the extra-load-last comparer.
                if (untracked.Quantity > 0)
                {
                    comparer = new BO.ExtraloadLastPickingComparer();

                    //get all unpicked extraload deliveryitems of the same untracked product
                    foreach (BO.DeliveryItem tmpUnsortDv in ((BO.Delivery)deliverable).Items)
                    {
                        if ((!tmpUnsortDv.IsTracked) && tmpUnsortDv.MatNr.Equals(untracked.ProductNumber))
                        {
                            deliverableItems_Unsorted.Add(tmpUnsortDv);
                        }
                    }

                    //create a new DeliveryItemOutbound for each DeliveryDocument if no one exists
                    if (deliverableItems_Unsorted.Count == 0)
                    {
                        // When no item matches, a new outbound item is created from the untracked
                        // entry and the given status, and nothing more is done.
                        BO.Util.DeliveryItemCreator dic = new BO.Util.DeliveryItemCreator((BO.Delivery)deliverable, BO.DeliveryItemType.Outbound);
                        dic.CreateDeliveryItem(untracked, status);

                        return;
                    }
                }
                else
                {
                    // For a zero or negative quantity the candidates are untracked items with the
                    // same material number that already hold an entry of the same batch. If none
                    // match, the loop below books nothing.
                    comparer = new BO.ExtraloadFirstPickingComparer();

                    //get all unpicked extraload deliveryitems of the same untracked product
                    foreach (BO.DeliveryItem tmpUnsortDv in ((BO.Delivery)deliverable).Items)
                    {
                        if ((!tmpUnsortDv.IsTracked) && tmpUnsortDv.MatNr.Equals(untracked.ProductNumber))
                        {
                            foreach (BO.IUntracked tmpUn in tmpUnsortDv.Untracked)
                            {
                                if (tmpUn.BatchNumber.Equals(untracked.BatchNumber))
                                {
                                    deliverableItems_Unsorted.Add(tmpUnsortDv);
                                }
                            }
                        }

                    }
                }

                //sort deliveryItems by EL-Date
                deliverableItems_Unsorted.Sort(comparer);

                for (int j = 0; j < deliverableItems_Unsorted.Count; j++)
                {
                    BO.DeliveryItem tmpDv = deliverableItems_Unsorted[j];

                    //check if DeliveryItemOutbound is picked and 
                    //if the now created one is bigger or equal than the uncompleted transaction
                    //then add change or create DV transaction otherwise
                    if (untracked.Quantity > 0)
                    {
                        //CASE: If we are in the last deliveryitem add the untracked independently from the above statement
                        if (j == (deliverableItems_Unsorted.Count - 1))
                        {
                            tmpDv.AddPickedUntracked(untracked);
                            break;
                        }

                        // Before the last candidate, an item takes everything when its
                        // still-needed quantity covers the amount, and an extra-load item takes
                        // everything regardless. Otherwise it gets a clone with exactly its needed
                        // quantity and the rest moves on, while items needing 0 get nothing. For
                        // example, 10 scanned against items needing 4 and 3: the first gets 4, and
                        // the last takes the remaining 6.
                        decimal tmpqty = tmpDv.NeededUntrackedPickingQty;
                        if (untracked.Quantity <= tmpqty)
                        {
                            tmpDv.AddPickedUntracked(untracked);
                            break;
                        }
                        else
                        {
                            if (tmpDv.IsExtraLoad)
                            {
                                tmpDv.AddPickedUntracked(untracked);
                                break;
                            }
                                
                            if (tmpqty > 0)
                            {
                                newUntracked = (BO.IUntracked)untracked.Clone();
                                newUntracked.Quantity = tmpqty;

                                untracked.Quantity -= tmpqty;

                                tmpDv.AddPickedUntracked(newUntracked);
                            }
                        }
                    }
                    else
                    {
                        // Amount of this batch the item has picked so far, compared against the
                        // amount still to be taken back.
                        decimal tmpPicked = tmpDv.PickedUntrackedQty(untracked);

                        if (j == (deliverableItems_Unsorted.Count - 1))
                        {
                            tmpDv.AddPickedUntracked(untracked);

                            // The last candidate takes the whole remaining negative amount, and an
                            // extra-load item whose actual quantity is then 0 is marked for
                            // removal.
                            if (tmpDv.QuantityActual == 0 && tmpDv.IsExtraLoad)
                                deliverableItems_ExtraLoadToRemove.Add(tmpDv);

                            break;
                        }

                        ///else if quantity of remaining deliveryitem == amount of picked items == -0
                        if (tmpPicked <= -untracked.Quantity)
                        {
                            //this is our deliveryitem
                            //create new untracked with new quantity
                            newUntracked = (BO.IUntracked)untracked.Clone();
                            newUntracked.Quantity = -tmpPicked;

                            //reduce quantity of untracked that remains to be added
                            untracked.Quantity += tmpPicked;

                            tmpDv.AddPickedUntracked(newUntracked);

                            if (tmpDv.IsExtraLoad)
                                deliverableItems_ExtraLoadToRemove.Add(tmpDv);
                        }
                        else
                        {
                            //CASE: If we completely fit into the remaining deliveryitem, add untracked with passed quantity
                            if (tmpPicked == untracked.Quantity)
                            {
                                tmpDv.AddPickedUntracked(untracked);

                                if (tmpDv.IsExtraLoad)
                                    deliverableItems_ExtraLoadToRemove.Add(tmpDv);

                                break;
                            }
                            else //CASE: If we add more than fits into remaining deliveryitem do it to the last one
                            {
                                // Here the item picked more than the amount still to be taken
                                // back, so it takes the whole remaining negative amount and the
                                // loop ends. For example, -2 against 5 picked leaves 3 on that
                                // item.
                                tmpDv.AddPickedUntracked(untracked);

                                break;
                            }
                        }
                    }
                }

                //remove the extraloads that suhold be removed because picked quantity is zero
                foreach (BO.DeliveryItem tmpDel in deliverableItems_ExtraLoadToRemove)
                {
                    ((BO.Delivery)deliverable).Items.Remove(tmpDel);
                }
            }
        }
    }
}
