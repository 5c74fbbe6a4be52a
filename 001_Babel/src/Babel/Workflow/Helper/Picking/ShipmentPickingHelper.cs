/*
 * Decides whether a scanned container, pallet or ice bin is needed for a shipment, books it as
 * picked or as extra load, or removes it again. When the shipment has an open P2P delivery at
 * construction, the needed check and the adds go to an inner picking helper built for that
 * delivery; otherwise the shipment's item collection is asked directly. The extraload list is
 * passed to each Needs call and read back by the not-needed dialogs and by
 * AllowsContainerAsExtraLoad. Adding works from the item collection's changed items.
 */
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.Picking {
    public class ShipmentPickingHelper : APickingHelper {

        private Shipment shipment;
        private Delivery p2pDelivery;
        /// <summary>
        /// Set once in the constructor; null when the shipment had no open P2P delivery then.
        /// </summary>
        private IPickingHelper innerPickingHelper;
        private List<IContainer> extraload = new List<IContainer>();

        internal ShipmentPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container) {
            // shipment must already hold the deliverable here; within this class it is only
            // assigned through the Deliverable setter.
            p2pDelivery = shipment.GetFirstOpenP2P();
            if (p2pDelivery == null) {
                innerPickingHelper = null;
            } else {
                innerPickingHelper = PickingHelperFactory.GetInstance(p2pDelivery, Container);
            }
        }

        public override IDeliverable Deliverable {
            get {
                return this.shipment;
            }
            set {
                // A deliverable that is not a Shipment leaves shipment null, because the as cast
                // yields null.
                this.shipment = value as Shipment;
            }
        }

        /// <summary>
        /// A pallet counts as picked if the pallet itself or any one of its cylinders is already
        /// picked for the shipment; other containers are checked on their own.
        /// </summary>
        public override bool ContainerIsAlreadyPicked() {
            if (pallet != null) {
                if (shipment.ContainerIsAlreadyPicked(pallet)) {
                    return true;
                }
                foreach (Cylinder cyl in pallet.Cylinder) {
                    if (shipment.ContainerIsAlreadyPicked(cyl)) {
                        return true;
                    }
                }
            } else {
                return shipment.ContainerIsAlreadyPicked(container);
            }
            return false;
        }

        public override bool ContainerNeeded() {
            if (p2pDelivery == null) {
                if (pallet != null) {
                    return shipment.ItemCollection.Needs(pallet, extraload);
                } else {
                    // A full ice bin is only needed if the shipment needs the bin and a picking
                    // helper built for its content with type "02" still reports untracked quantity
                    // as needed.
                    if (container is IceBin && container.IsFull) {
                        return shipment.ItemCollection.Needs(container, extraload) &&
                            PickingHelperFactory.GetInstance(shipment, (container as IceBin).Content, "02").UntrackedNeeded();
                    } else {
                        return shipment.ItemCollection.Needs(container, extraload);
                    }
                }
            } else {
                return innerPickingHelper.ContainerNeeded();
            }
        }

        public override void AddContainer() {
            if (p2pDelivery == null) {
                AddAssignedContainer();
            } else {
                innerPickingHelper.AddContainer();
            }
        }

        /// <summary>
        /// Changed items missing from Items are copied in first; then each container assigned to a
        /// changed item raises its Actual by one and is recorded as picked, so an item with three
        /// containers gains three. A full ice bin also adds its content as picked untracked
        /// quantity.
        /// </summary>
        private void AddAssignedContainer() {
            foreach (DictionaryEntry entry in shipment.ItemCollection.ChangedItems) {
				if (!shipment.ItemCollection.Items.ContainsKey(entry.Key)) {
					shipment.ItemCollection.Items.Add(entry.Key, entry.Value);
				}
                QuantityCacheItem item = entry.Value as QuantityCacheItem;
                foreach (IContainer container in item.Container) {
                    item.Actual++;
                    shipment.AddPickedContainer(container);
                    if (container is IceBin && container.IsFull) {
                        shipment.AddPickedUntracked((container as IceBin).Content);
                    }
                }
            }
            shipment.ItemCollection.ResetAssignment();
        }

        public override void AddContainerAsExtraload() {
            Delivery p2pDelivery = shipment.GetFirstOpenP2P();
            if (p2pDelivery == null) {
                // Availability of the changed items is checked with the session before they are
                // booked, which AddContainer does not do.
                session.CheckAvailability(shipment.ItemCollection.ChangedItems.Values);
                AddAssignedContainer();
            } else {
                innerPickingHelper.AddContainerAsExtraload();
            }
        }

        /// <summary>
        /// A pallet is removed together with each of its cylinders. For an ice bin, a MassProduct
        /// of the same product and batch with negated quantity is added, so content of 5 adds -5 to
        /// offset it.
        /// </summary>
        public override void RemovePickedContainer() {
            if (pallet != null) {
                shipment.RemovePickedContainer(pallet);
                foreach (Cylinder cyl in pallet.Cylinder) {
                    shipment.RemovePickedContainer(cyl);
                }
            } else {
                shipment.RemovePickedContainer(container);
                if (container is IceBin) {
                    IUntracked massproduct = new MassProduct((container as IceBin).Content.Product, (container as IceBin).Content.BatchNumber);
                    massproduct.Quantity = -(container as IceBin).Content.Quantity;
                    shipment.AddPickedUntracked(massproduct);
                }
            }
        }

        public override DialogResult ShowNotNeededDialog() {
            return base.ShowNotNeededDialog(extraload);
        }

        public override DialogResult ShowNotNeededInformation() {
            return base.ShowNotNeededInformation(extraload);
        }

        /// <summary>
        /// Any full container in extraload whose full product is configurable rules out extra load;
        /// otherwise the base rule decides.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad() {
            foreach (IContainer cont in extraload) {
                if (cont.IsFull) {
                    if (cont.FullProduct.IsConfigurable) return false;
                }
            }
            return base.AllowsContainerAsExtraLoad();
        }

        /// <summary>
        /// With PICK_PALLET_NO_DIALOG active, an empty pallet or one not yet picked presets
        /// session.PalletProcessingMode to TakePallet before the base processing; an already picked
        /// pallet with cylinders keeps the current mode.
        /// </summary>
        public override Workflow.WorkflowController ProcessPallet(IContainerAction containerAction) {
            if (container is Pallet && session.User.ParameterActive("PICK_PALLET_NO_DIALOG")) {
                if ((container as Pallet).Cylinder.Count == 0 || !ContainerIsAlreadyPicked()) {
                    session.PalletProcessingMode = PalletDialogResult.TakePallet;
                }
            }
            return base.ProcessPallet(containerAction);
        }
    }
}
