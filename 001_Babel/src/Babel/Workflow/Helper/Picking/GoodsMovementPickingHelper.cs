/*
 * Picking helper for goods movements. It decides whether a scanned pallet with its cylinders, or a
 * single container, fits the movement, adds them and explains refusals. ContainerNeeded stores the
 * refusal reason and the offending container in fields that ShowNotNeededInformation reads
 * afterwards, so the two are called in that order on the same instance. Extra load is never
 * allowed. CheckContainerState replaces the passed status with fixed codes depending on the
 * movement type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Resources;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Helper.Picking;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class GoodsMovementPickingHelper : APickingHelper, IPickingHelper, IHelper
    {
        private IGoodsMovement goodsMovement = null;
        /// <summary>
        /// These two fields hold the outcome of the latest ContainerNeeded call for
        /// ShowNotNeededInformation.
        /// </summary>
        private gmAllowsError allowsError;
        private IContainer disallowedContainer = null;
        private List<IContainer> containers = new List<IContainer>();

        internal GoodsMovementPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
        {
        }

        /// <summary>
        /// The setter casts with as, so a deliverable that is not an IGoodsMovement is stored as
        /// null; the getter hands back the same object.
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return goodsMovement;
            }
            set
            {
                goodsMovement = value as IGoodsMovement;
            }
        }

        public override bool ContainerNeeded()
        {
            // With a pallet set, the pallet itself is checked first and then each of its
            // cylinders, and the first refusal is recorded and ends the check. For example, if the
            // pallet passes but its second cylinder has the wrong plant, that cylinder and the
            // plant reason are kept.
            if (pallet != null)
            {
                allowsError = goodsMovement.AllowsContainer(pallet);
                if (!allowsError.Equals(gmAllowsError.none))
                {
                    disallowedContainer = pallet;
                    return false;
                }
                foreach (Cylinder c in pallet.Cylinder)
                {
                    allowsError = goodsMovement.AllowsContainer(c);
                    if (!allowsError.Equals(gmAllowsError.none))
                    {
                        disallowedContainer = c;
                        return false;
                    }
                }
            }
            else
            {
                allowsError = goodsMovement.AllowsContainer(container);
                if (!allowsError.Equals(gmAllowsError.none))
                {
                    disallowedContainer = container;
                    return false;
                }
            }
            
            return true;
        }

        public override void AddContainer()
        {
            // Mirrors ContainerNeeded: a pallet is added followed by each of its cylinders;
            // otherwise the single container is added.
            if (pallet != null)
            {
                goodsMovement.Add(pallet);
                foreach (Cylinder c in pallet.Cylinder)
                {
                    goodsMovement.Add(c);
                }
            }
            else
            {
                goodsMovement.Add(container);
            }
        }

        public override void AddContainerAsExtraload()
        {
            //containers cannot be added as extraload at a goodmed
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            return false;
        }

        public override void CheckContainerState(string status)
        {
            // For a rededication movement the passed status is ignored. The target material is
            // looked up, and "01" is used when the product exists and is empty; otherwise "02" is
            // used, including when the product is not found.
            if (goodsMovement is ProductRededicationMovement)
            {
                Product p = session.GetProduct(((ProductRededicationMovement)goodsMovement).MatNr);
                if (p != null && p.IsEmpty)
                    base.CheckContainerState("01");
                else
                    base.CheckContainerState("02");
            }
            else if (goodsMovement is ChangeStoreLocMovement)
            {
                ChangeStoreLocMovement cst = goodsMovement as ChangeStoreLocMovement;

                // For a storage-location change, the base check runs with "01" only when "0002" is
                // the source or target; otherwise no state check runs.
                if ("0002".Equals(cst.To) || "0002".Equals(cst.From))
                    base.CheckContainerState("01");
            }
            else
            {
                base.CheckContainerState(status);
            }
            
        }

        public override DialogResult ShowNotNeededInformation()
        {
            // The specific dialog appears only after a refusal. When the last ContainerNeeded call
            // passed, allowsError is none and the base information is shown instead.
            if (!allowsError.Equals(gmAllowsError.none) && disallowedContainer != null)
            {
                string message = String.Format(manager.GetString("INFO_NOT_NECESSARY_FOR_GM"), disallowedContainer.Barcode);
                string error = string.Empty;
                // Each reason appends a localized detail, filled where needed with the container's
                // plant, full/empty word, storage location, stock type or name. A reason not
                // listed leaves the detail empty, so only the general message plus a space is
                // shown.
                switch (allowsError)
                {
                    case gmAllowsError.plant:
                        error = String.Format(manager.GetString("GM_WRONG_PLANT"), disallowedContainer.Plant);
                        break;
                    case gmAllowsError.status:
                        error = String.Format(manager.GetString("GM_WRONG_STATUS"), manager.GetString((disallowedContainer.IsFull ? "FULL" : "EMPTY")));
                        break;
                    case gmAllowsError.storageLocation:
                        error = String.Format(manager.GetString("GM_WRONG_STLOC"), disallowedContainer.StorageLoc);
                        break;
                    case gmAllowsError.stocktype:
                        error = String.Format(manager.GetString("GM_WRONG_STOCKTYPE"), disallowedContainer.StockType);
                        break;
                    case gmAllowsError.containertype:
                        error = String.Format(manager.GetString("GM_WRONG_CONTAINERTYPE"), disallowedContainer.GetNameString());
                        break;
                    case gmAllowsError.notFillable:
                        error = manager.GetString("GM_NOT_FILLABLE");
                        break;
                    case gmAllowsError.incompatibleProduct:
                        error = manager.GetString("GM_INCOMPATIBLE_PRODUCT");
                        break;
                }
                message = message + " " + error;
                return BabelDialog.Show(message);
            }
            else
            {
                return base.ShowNotNeededInformation();
            }
        }
    }
}
