/*
 * Adds a scanned container to a delivery after a chain of checks, all delegated to a helper that
 * DeliveringHelperFactory chooses from the item type, delivery and container. Pallets and
 * palletised cylinders first go through the helper's pallet processing, which may yield a workflow
 * that breaks up the pallet. That workflow runs only at the end, after the container has been
 * handled. The checks then run in a fixed order. A failed check either shows a dialog and returns,
 * or throws an exception caught below that picks a follow-up: an already delivered container can
 * be removed on OK, an already processed one is reported, and one the delivery does not need is
 * added as extra load.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Dialog;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class DeliverContainerOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate(Delivery delivery, IContainer container, DeliveryItemType deliveryItemType, IContainerAction action)
        {
            WorkflowController destroyPalletWorkflowController = null;
            IDeliveringHelper helper = DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, container);

            // Resets the pallet choice stored on the session before the helper may set it for this
            // container.
            this.session.PalletProcessingMode = PalletDialogResult.None;
            PalletisedContainerScannedException pcsException = null;

            // && binds tighter than ||, so this is true for any Pallet, or for a Cylinder that
            // sits on a pallet.
            if (container is Pallet || container is Cylinder && ((Cylinder)container).Pallet != null)
            {
                try
                {
                    destroyPalletWorkflowController = helper.ProcessPallet(action);
                }
                catch (BreakPalletException bpe)
                {
                    // A BreakPalletException carries the workflow to run at the end instead of
                    // aborting.
                    destroyPalletWorkflowController = bpe.Wc;
                }
                catch (PalletisedContainerScannedException pce)
                {
                    // Cancel aborts the whole operation; any other answer is kept and rethrown
                    // only after the checks below pass.
                    if (pce.Result == PalletDialogResult.Cancel)
                    {
                        throw pce;
                    }
                    else
                    {
                        pcsException = pce;
                    }
                }
                catch (GotoMdmException)
                {
                    throw;
                }
            }

            try
            {
                // check if container is already delivered in the same delivery
                if (helper.ContainerIsAlreadyDelivered())
                {
                    throw new ContainerAlreadyDeliveredException();
                }

                // check if container is already processed in the same delivery
                if (helper.ContainerIsAlreadyProcessed())
                {
                    throw new ContainerAlreadyProcessedException();
                }

                // check if cylinder should be delviered
                if (!helper.IsForDelivery())
                {
                    // Returning here skips the pallet workflow at the end, as do the other early
                    // returns below.
                    helper.ShowNotForDeliverDialog();
                    return;
                }

                // check if container could be added by this transaction
                if (!helper.IsForTransaction())
                {
                    helper.ShowNotForTransactionDialog();
                    return;
                }
                         
                // check if cylinder matches the delivery division               
                if (!helper.IsCorrectDivision())
                {
                    return;
                }

                if (!helper.IsCorrectCustomer())
                {
                    return;
                }

                // The deferred palletised-container exception is rethrown only after the division
                // and customer checks have passed.
                if (pcsException != null)
                {
                    throw pcsException;
                }

                // add cylinder to selected delivery (if needed)
                if (!helper.ContainerNeeded())
                {
                    throw new ContainerNotNeededException();
                }
                helper.AddContainer();
            }
            catch (ContainerAlreadyDeliveredException)
            {
                // OK removes the earlier delivered entry and carries on to the pallet workflow,
                // Cancel returns before it, and any other result carries on without the removal.
                DialogResult result = helper.ShowAlreadyDeliveredDialog();
                switch (result)
                {
                    case DialogResult.OK:
                        helper.RemoveDeliveredContainer();
                        break;
                    case DialogResult.Cancel:
                        return;
                }

            }
            catch (ContainerAlreadyProcessedException)
            {
                // Returns early, so the pallet workflow is not run.
                helper.ShowAlreadyProcessedDialog();
                return;
            }
            catch (ContainerNotNeededException)
            {
                try
                {
                    // Insufficient stock is shown to the user but does not stop the pallet
                    // workflow below.
                    helper.AddContainerAsExtraload();
                }
                catch (InsufficientStockException ise)
                {
                    BabelDialog.Show(ise.Message);
                }
            }

            // Reached only when no check returned early and no exception left the method.
            if (destroyPalletWorkflowController != null)
            {
                destroyPalletWorkflowController.Process();
            }
        }        
    }
}
