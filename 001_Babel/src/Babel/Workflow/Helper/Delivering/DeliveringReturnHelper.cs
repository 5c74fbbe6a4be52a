/*
 * Delivering helper for returns, built with the AnyReturn item type. It always reports itself as
 * being for a transaction, and it accepts a container for delivery only when its PickingNumber is
 * empty. For a pallet holding no cylinders on a Delivery, it sets the session's pallet mode to
 * TakePallet before deferring to the base pallet processing.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    public class DeliveringReturnHelper : ADeliveringHelper
    {
        private BabelSession session = BabelSession.Instance;

        public DeliveringReturnHelper(Delivery delivery, IContainer container)
            : base(delivery, container, DeliveryItemType.AnyReturn)
        {
        }

        public override
        bool IsForTransaction()
        {
            return true;
        }

        public override bool IsForDelivery()
        {
            if (!Container.PickingNumber.Equals(String.Empty))
                return false;

            return true;
        }

        public override WorkflowController ProcessPallet(IContainerAction iContainerAction)
        {
            // The mode is set before base.ProcessPallet runs, so the base already sees TakePallet;
            // in every other case the session mode is left unchanged.
            if (Container is Pallet && Deliverable is Delivery && (Container as Pallet).Cylinder.Count == 0)
            {
                session.PalletProcessingMode = PalletDialogResult.TakePallet;
            }
            return base.ProcessPallet(iContainerAction);
        }

        /// <summary>
        /// The not-for-transaction case is reported with the return-specific dialog.
        /// </summary>
        public override void ShowNotForTransactionDialog()
        {
            ShowNotForReturnDialog();
        }
    }
}
