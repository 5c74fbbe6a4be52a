/*
 * Picking helper for deliveries. It checks a scanned container, or a pallet with its cylinders,
 * against the delivery's division and customer, maps containers onto outbound delivery items,
 * books them (also as extra load), and reverses picks. ContainerNeeded builds the
 * container-to-item mapping and keeps it in containerItemMapping; AddContainer,
 * AddContainerAsExtraload, AllowsContainerAsExtraLoad and the dialog methods read that field, so
 * ContainerNeeded has to run before them. Each check rebuilds the containers list from the pallet
 * and its cylinders, or from the single container. The untracked content of full ice bins is
 * passed to PickingHelperFactory helpers created with "02".
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class DeliveryPickingHelper : APickingHelper
    {
        private static BabelSession session = BabelSession.Instance;

        private Delivery delivery;
        
        private ContainerItemMapping containerItemMapping;

        private List<IContainer> containers = new List<IContainer>();
        
        #region Constructors
        internal DeliveryPickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container)
        {
        }
        #endregion

        public override IDeliverable Deliverable
        {
            get { return this.delivery; }
            // The setter casts with as, so a deliverable that is not a Delivery leaves delivery
            // null.
            set { this.delivery = value as Delivery; }
        }

        public override bool IsCorrectDivision()
        {
            // Stock deliveries, or an inactive DELIVER_ON_SPART_LEVEL parameter, skip the division
            // check completely.
            if (this.delivery.IsStock || this.delivery.IsStockCC || !session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
            {
                return true;
            }

            // Save to list, to make it a common interface for
            // both possible container assigned to pallet
            this.containers = new List<IContainer>();
            if (pallet != null)
            {
                this.containers.Add(pallet);
                foreach (Cylinder cyl in this.pallet.Cylinder)
                {
                    this.containers.Add(cyl);
                }
            }
            else
            {
                this.containers.Add(container);
            }

            foreach (IContainer cont in this.containers)
            {
                // Containers without a full product are not checked. The first mismatch shows an
                // error naming that container and rejects the whole pick.
                if ((cont.FullProduct != null) && !cont.FullProduct.Spart.Equals(this.delivery.Spart))
                {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_WRONG_SPART"), cont.FullProduct.ProductNumber, cont.FullProduct.Spart, this.delivery.Spart), manager.GetString("CONTAINER") + " " + cont.Barcode);
                    return false;
                }
            }
            return true;
        }

        public override bool IsCorrectCustomer()
        {
            // Stock, component and returns-PO deliveries are never checked for customer ownership.
            if (this.delivery.IsStock || this.delivery.IsStockCC || this.delivery.IsComponent || this.delivery.IsReturnsPO)
            {
                return true;
            }

            // Save to list, to make it a common interface for
            // both possible container assigned to pallet
            this.containers = new List<IContainer>();
            if (pallet != null)
            {
                this.containers.Add(pallet);
                foreach (Cylinder cyl in this.pallet.Cylinder)
                {
                    this.containers.Add(cyl);
                }
            }
            else
            {
                this.containers.Add(container);
            }

            foreach (IContainer cont in this.containers)
            {
                // A customer-owned container for a different customer than the ship-to party is
                // still accepted if the sold-to customer has a contact flagged IsWe whose KunNr2
                // equals the container's customer number.
                if (cont.FullProduct.IsCustomerOwned && !cont.CustomerNumber.Equals(this.delivery.ShipToParty))
                {
                    bool allowed = false;
                    foreach (CustomerContact c in this.delivery.SoldToCustomer.Contacts)
                    {
                        if (c.IsWe && c.KunNr2.Equals(cont.CustomerNumber))
                        {
                            allowed = true;
                            break;
                        }
                    }

                    if (!allowed)
                    {
                        BabelDialog.Show(string.Format(manager.GetString("ERROR_CUSTOMEROWNED_MISMATCH"), cont.Barcode, cont.CustomerNumber, this.delivery.ShipToParty), manager.GetString("CONTAINER") + " " + cont.Barcode);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each container goes to the first matching outbound item that still has room; a container
        /// with no such item goes to extra load. The hashtable starts at each item's QuantityActual
        /// and counts up by one per mapped container, and an item has room while that count is
        /// below QuantityOrdered. Example: ordered 3, actual 1, so two more containers fit and a
        /// third falls through. Which of several matching items gets a container depends on the
        /// hashtable's enumeration order.
        /// </summary>
        public static ContainerItemMapping MapContainerList2Items(List<Delivery> deliveries, List<IContainer> list)
        {
            ContainerItemMapping map = new ContainerItemMapping();

            // Create temporary hashtable with needed quantity of items
            Hashtable quantityNeeded = new Hashtable();
            foreach (Delivery delivery in deliveries)
            {
                foreach (DeliveryItem deliveryItem in delivery.Items)
                {
                    if (deliveryItem.IsOutbound)
                    {
                        quantityNeeded.Add(deliveryItem, deliveryItem.QuantityActual);
                    }
                }
            }

            // Check itemlist against given containerlist
            foreach (IContainer container in list)
            {
                // reset mapping information
                if (container is IceBin)
                {
                    (container as IceBin).ContainerMapped = false;
                    (container as IceBin).ContentMapped = false;
                }

                bool matched = false;
                // A full container matches items by its full material number and an empty one by
                // its empty material number; the storage location must also be equal.
                string matno = ((container.IsFull) ? container.MatNrFull : container.MatNrEmpty);

                // If container is assigned as extraload it will be mapped to uneeded item
                // based on its section, that is why matched == false while
                // processing first foreach loop
                foreach (DictionaryEntry item in quantityNeeded)
                {
                    DeliveryItem deliveryItem = item.Key as DeliveryItem;
                    if (deliveryItem.MatNr.Equals(matno) && deliveryItem.LgOrt.Equals(container.StorageLoc))
                    {
                        decimal qtyPacked = Convert.ToDecimal(item.Value);
                        if (qtyPacked < deliveryItem.QuantityOrdered)
                        {
                            // check container for customer configurable product
                            if (!container.IsEmpty && container.FullProduct.IsConfigurable && session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF")
                                && ((deliveryItem.IsStock && (container.AufNr != deliveryItem.VgBelAcc || container.PosNr != deliveryItem.VgPosAcc))
                                || (!deliveryItem.IsStock && (container.AufNr != deliveryItem.VgBel || container.PosNr != deliveryItem.VgPos))))
                            {
                                // cont cont item with different references
                            }
                            else
                            {
                                // Changing a Hashtable value invalidates its enumerator, so the
                                // break after this assignment is required and not only an early
                                // exit.
                                quantityNeeded[deliveryItem] = ++qtyPacked;

                                map.Add(container, deliveryItem);
                                matched = true;

                                // A full container of type "04" is handled as an IceBin. Its
                                // content counts as mapped only when a helper for its delivery
                                // reports the untracked as needed, and it stays unmapped when that
                                // delivery is not in the list.
                                if ("04".Equals(container.ContainerType) && container.IsFull)
                                {
                                    Delivery checkDelivery = null;
                                    foreach (Delivery deliv in deliveries)
                                    {
                                        if (deliv.Number.Equals(deliveryItem.DeliveryNumber))
                                        {
                                            checkDelivery = deliv;
                                            break;
                                        }
                                    }
                                    (container as IceBin).ContainerMapped = true;
                                    bool untrackedNeeded = (checkDelivery != null) ? (PickingHelperFactory.GetInstance(checkDelivery, (container as IceBin).Content, "02").UntrackedNeeded()) : false;
                                    (container as IceBin).ContentMapped = untrackedNeeded;
                                }
                                break;
                            }
                        }
                    }
                }

                // Add container to mapping as extraload
                if (!matched)
                {
                    map.AddExtraLoad(container);
                }
            }
            return map;
        }

        /// <summary>
        /// The pick is needed only when every container in the list maps to an ordered item and
        /// none falls to extra load. The mapping is kept for the methods called afterwards.
        /// </summary>
        public override bool ContainerNeeded()
        {
            List<Delivery> deliveries = new List<Delivery>();
            deliveries.Add(this.delivery);

            this.containers = new List<IContainer>();

            // Save to list array, to make it a common interface for
            // both possible container assigned to pallet
            if (pallet != null)
            {
                containers.Add(pallet);
                foreach (Cylinder cylin in pallet.Cylinder)
                {
                    containers.Add(cylin);
                }
            }
            else
            {
                containers.Add(container);
            }

            containerItemMapping = MapContainerList2Items(deliveries, this.containers);
            return !containerItemMapping.HasExtraLoad;
        }

        public override void AddContainer()
        {
            AddMappedContainer(containerItemMapping);
        }

        public override void AddContainerAsExtraload()
        {
            // Availability for the whole mapping is checked before anything is booked; the mapped
            // containers are then added as normal.
            session.CheckAvailability(this.containerItemMapping, true);
            AddMappedContainer(containerItemMapping);

            DeliveryItem deliveryItem;
            foreach (IContainer cont in containerItemMapping.ExtraLoad)
            {
                // An extra-load container goes onto the first item with its material number when
                // that item is outbound. Otherwise a new outbound item is created with the
                // container's status.
                if (!containerItemMapping.Mapping.Contains(cont))
                {
                    deliveryItem = GetFirstItem(cont.IsFull ? cont.MatNrFull : cont.MatNrEmpty, this.delivery);
                    if (deliveryItem != null && deliveryItem.IsOutbound)
                    {
                        deliveryItem.AddPickedContainer(cont);
                    }
                    else
                    {
                        DeliveryItemCreator creator = new DeliveryItemCreator(this.delivery, DeliveryItemType.Outbound);
                        creator.CreateDeliveryItem(cont, cont.Status);
                    }

                    // Mapp Untracked to item if Container is an IceBin.
                    if (cont is IceBin && cont.IsFull && !(cont as IceBin).ContentMapped)
                    {
                        PickingHelperFactory.GetInstance(delivery, (cont as IceBin).Content, "02").AddUntrackedAsExtraload();
                    }
                }
                else if (cont is IceBin && !(cont as IceBin).ContentMapped)
                {
                    PickingHelperFactory.GetInstance(this.delivery, (cont as IceBin).Content, "02").AddUntrackedAsExtraload();
                }
            }
        }

        
        /// <summary>
        /// For components and returns POs, only containers of type "03" or "04" may be extra load,
        /// and the base rule is not consulted. For other deliveries, full configurable containers
        /// are refused before the base decides.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad()
        {
            // Check for Component or Return, only cyl on pallet are allowed
            if (this.delivery.IsComponent || this.delivery.IsReturnsPO)
            {
                foreach (IContainer cont in this.containerItemMapping.ExtraLoad)
                {
                    if (!cont.ContainerType.Equals("03") && !cont.ContainerType.Equals("04"))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                foreach (IContainer cont in this.containerItemMapping.ExtraLoad)
                {
                    if (cont.IsFull && cont.FullProduct.IsConfigurable)
                    {
                        return false;
                    }
                }
            }
            return base.AllowsContainerAsExtraLoad();
        }

        /// <summary>
        /// Returns the first item with the material number whatever its type, or null when there is
        /// none.
        /// </summary>
        private DeliveryItem GetFirstItem(string matNr, Delivery delivery)
        {
            foreach (DeliveryItem item in delivery.Items)
            {
                if (item.MatNr.Equals(matNr))
                {
                    return item;
                }
            }
            return null;
        }

        public override void RemovePickedContainer()
        {
            List<DeliveryItem> itemsToRemove = new List<DeliveryItem>();
            
            MassProduct reverseUntracked;
            foreach (DeliveryItem item in (this.Deliverable as Delivery).Items)
            {
                // if it ICEB is assigned to pallet, the cylinder assigned to it have to be removed
                if (pallet != null)
                {
                    if (item.ContainerIsAlreadyPicked(pallet))
                    {
                        item.RemovePickedContainer(pallet);
                    }
                    
                    foreach (Cylinder cylinder in pallet.Cylinder)
                    {
                        if (item.ContainerIsAlreadyPicked(cylinder))
                        {                        
                            item.RemovePickedContainer(cylinder);
                        }
                    }
                }
                else
                {
                    if (item.ContainerIsAlreadyPicked(container))
                    {
                        // Releasing a full ice bin also takes its content back: a clone with
                        // negated quantity is booked through AddUntracked, which runs its
                        // negative-quantity path.
                        if (container is IceBin && container.IsFull)
                        {
                            reverseUntracked = (MassProduct)(container as IceBin).Content.Clone();
                            reverseUntracked.Quantity = -reverseUntracked.Quantity;
                            PickingHelperFactory.GetInstance(this.Deliverable, reverseUntracked, "02").AddUntracked();
                        }
                        item.RemovePickedContainer(container);
                    }
                }

                // Container-product items with nothing ordered and nothing picked remain from
                // extra loads. They are collected here and removed after the loop, because the
                // item list is being enumerated.
                if (item.QuantityOrdered == 0 && item.PickedContainerCount == 0 && item.Product.IsContainerProduct)
                {
                    itemsToRemove.Add(item);
                }
            }
            foreach (DeliveryItem item in itemsToRemove)
            {
                this.Deliverable.Items.Remove(item);
            }
        }

        #region ShowDialogs
        public override DialogResult ShowNotNeededDialog()
        {
            return ShowNotNeededDialog((this.containerItemMapping.ExtraLoad));
        }
        public override DialogResult ShowNotNeededInformation()
        {
            // For components with ALLOW_PRODUCT_CHANGE_COMP and the master-data transaction, the
            // case where this container is the only extra load throws ContainerNotNeededException
            // instead of showing the information.
            if (this.delivery.IsComponent && session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP"))
            {
                if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
                {
                    if (this.containerItemMapping.ExtraLoad.Count == 1 && this.Container.Equals(this.containerItemMapping.ExtraLoad[0]))
                    {
                        throw new ContainerNotNeededException();
                    }
                }
            }
            return ShowNotNeededInformation(this.containerItemMapping.ExtraLoad);
        }
        #endregion ShowDialogs

        #region Pallet
        public override WorkflowController ProcessPallet(IContainerAction containerAction)
        {
            // Check Pallet in picking helper, communicate with backend is already wait,
            // and cancelation pickup dialog leads to complete cancelation of posting
            if (container is Pallet && session.User.ParameterActive("PICK_PALLET_NO_DIALOG"))
            {
                if ((container as Pallet).Cylinder.Count == 0 || !this.ContainerIsAlreadyPicked())
                {
                    session.PalletProcessingMode = PalletDialogResult.TakePallet;
                }
            }
            return base.ProcessPallet(containerAction);
        }
        #endregion
    }
}
