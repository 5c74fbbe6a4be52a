/*
 * Claim rules for the delivering workflow, built on ADeliveringHelper with DeliveryItemType.Claim.
 * IsForTransaction may show dialogs and may also flip and save a container's full/empty state, so
 * it has side effects beyond its answer. IsForDelivery checks only the container's own fields. For
 * GM deliveries, the already-processed check searches every delivery item and expands a pallet
 * into its cylinders; other deliveries fall back to the base rule. Both not-for dialogs show the
 * claim message.
 */
using System;
using System.Text;

using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;


using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    public class DeliveringClaimHelper : ADeliveringHelper
    {
        /// <summary>
        /// Captures the session singleton when the helper is created; user parameters and the
        /// online flag are read from it on each call.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        public DeliveringClaimHelper(Delivery delivery, IContainer container)
            : base(delivery, container, DeliveryItemType.Claim)
        {
        }

        public override bool IsForTransaction()
        {
            // With CLAIM_VALIDATE_CUSTOMER on and a delivery that is neither stock nor stock CC,
            // the container needs a non-empty LockType. Its LockNumber must also match the
            // delivery's ship-to or sold-to party.
            if (session.User.ParameterActive("CLAIM_VALIDATE_CUSTOMER") && !Delivery.IsStock && !Delivery.IsStockCC)
            {
                if (Container.LockType.Equals(string.Empty))
                {
                    BabelDialog.Show(manager.GetString("ERROR_CONTAINER_NOT_AT_CUSTOMER"));
                    return false;
                }
 
                if (!Container.LockNumber.Equals(((Delivery)Deliverable).ShipToParty) && !Container.LockNumber.Equals(((Delivery)Deliverable).SoldToParty))
                {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_FALSE_CUSTOMER"), Container.LockNumber));
                    return false;
                }
            }

            if (session.BabelIsOnline && container.IsEmpty)
            {
                // A state change is offered only when ALLOW_CONTAINERSTATE_CHANGE is on and the
                // full product is neither always batched nor configurable. Otherwise the answer
                // counts as Cancel, and the container is rejected with no message. Yes turns the
                // empty container full and saves it through the session.
                DialogResult dr = (DialogResult)(session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE") && !Container.FullProduct.IsAlwaysBatched && !Container.FullProduct.IsConfigurable ? BabelDialog.Show(string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), Container.Barcode, manager.GetString("EMPTY"), manager.GetString("FULL")), string.Empty, MessageBoxButtons.YesNoCancel) : DialogResult.Cancel);
                switch (dr)
                {
                    case DialogResult.Yes:
                        Container.IsFull = !Container.IsFull;
                        session.UpdateContainer(Container);
                        return true;

                    case DialogResult.No:
                        BabelDialog.Show(string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"), manager.GetString("EMPTY"), manager.GetString("FULL")));
                        return false;

                    case DialogResult.Cancel:
                        return false;
                }
            }

            return true;
        }

        public override bool IsForDelivery()
        {
            // A container that already has a picking number is refused, and so is one that is not
            // IBatchable.
            if (!Container.PickingNumber.Equals(string.Empty))
            {
                return false;
            }

            if (!(container is IBatchable))
            {
                return false;
            }

            return true;
        }

        public override bool ContainerIsAlreadyProcessed()
        {
            if (Delivery.IsGmDelivery)
            {
                foreach (DeliveryItem deliveryItem in Delivery.Items)
                {
                    if (pallet != null)
                    {
                        if (deliveryItem.ContainerIsAlreadyDelivered(pallet))
                        {
                            return true;
                        }
                        foreach (Cylinder cylinder in pallet.Cylinder)
                        {
                            if (deliveryItem.ContainerIsAlreadyDelivered(cylinder))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (deliveryItem.ContainerIsAlreadyDelivered(container))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return base.ContainerIsAlreadyProcessed();
        }     

        public override void ShowNotForTransactionDialog()
        {
            ShowNotForClaimDialog();
        }

        public override void ShowNotForDeliverDialog()
        {
            base.ShowNotForClaimDialog();
        }
    }
}
