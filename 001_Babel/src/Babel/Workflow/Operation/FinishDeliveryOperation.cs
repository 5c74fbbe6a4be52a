/*
 * Closes a delivery on the given date. When online, it drives the delivery through picking,
 * optional container service charges, pricing and upload, using one DialogResult that each stage
 * may turn from Yes to something else. Only a final Yes clears the session's selected delivery;
 * any other result reverses the added container services and throws ActionAbortedException unless
 * a fresh read shows the delivery at status "06". Offline, the delivery's claims and the session's
 * selected delivery are written through PersistenceConnection instead. Session locks are released
 * at the end of both paths, but not when the abort is thrown.
 */
using System;
using System.Collections.Generic;


using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishDeliveryOperation
    {
        BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Both lists stay empty unless the container service step fills them, so the later checks
        /// on containerServices.Count skip that work for every other delivery.
        /// </summary>
        List<IUntracked> containerServices = new List<IUntracked>();
        List<IContainer> customerContainers = new List<IContainer>();

        private static readonly ILogger log = LogManager.GetLogger();

        public void Operate(Delivery delivery, string date, bool online)
        {
            delivery.DeliveryDate = date;
            delivery.IsOpen = false;

            if(online)
            {
                // Yes is the default, so deliveries that skip the stock and pricing steps go
                // straight to upload.
                DialogResult result = DialogResult.Yes;

                if (delivery.IsStock || delivery.IsStockCC)
                {
                    // Only existing stock deliveries are picked here; a new one keeps Yes.
                    if (!delivery.IsNew)
                    {
                        if (!session.PickOnlineDelivery4P2P(delivery))
                        {
                            result = DialogResult.Cancel;
                        }
                        else
                        {
                            // After a successful pick, the picked containers are rebuilt from the
                            // delivered ones and each untracked quantity is set to its delivered
                            // quantity, so the load step works with exactly what was delivered.
                            delivery.Status = "01";
                            foreach (DeliveryItem item in delivery.Items)
                            {
                                item.PickedContainer.Clear();
                                foreach (IContainer container in item.DeliveredContainer)
                                {
                                    item.PickedContainer.Add(container);
                                }

                                foreach (IUntracked untracked in item.Untracked)
                                {
                                    untracked.Quantity = untracked.QuantityDelivered;
                                }
                            }

                            // A failed load is still accepted when a fresh read of the delivery
                            // reports it as loaded; only a missing or unloaded result cancels.
                            if (!session.LoadDelivery(delivery))
                            {
                                Delivery loadedDelivery = this.session.GetDelivery(delivery.Number, string.Empty, false);

                                if (loadedDelivery == null || !loadedDelivery.IsLoaded)
                                {
                                    result = DialogResult.Cancel;
                                }
                            }
                        }
                    }
                }

                if (session.User.ParameterActive("ALLOW_CSERVICE_IN_DELIVERY"))
                { 
                    if (delivery.IsCashSales || delivery.IsSdo || delivery.IsCashSalesEc)
                    {
                        customerContainers = delivery.GetCustomerContainers();

                        // Services are looked up only for deliveries that carry customer
                        // containers; containerServicesAvail is passed to the session call and
                        // stored on the delivery only if the user answers Yes.
                        if (customerContainers.Count > 0)
                        {
                            List<CServiceItemContainer> containerServicesAvail = new List<CServiceItemContainer>();
                                    
                            containerServices = session.GetContainerServiceQty(customerContainers, false, containerServicesAvail);

                            if (containerServices.Count > 0)
                            {
                                DialogResult containerServicesResult = BabelDialog.Show(
                                    manager.GetString("DIALOG_ADD_CONTAINER_SERVICES2DELIVERY"),
                                    string.Empty,
                                    MessageBoxButtons.YesNo);

                                switch (containerServicesResult)
                                {
                                    // Each service is added through its own workflow, with the
                                    // session's ScannedUntracked set first; an abort on one item
                                    // is ignored, any other error is logged, and the loop goes on.
                                    case DialogResult.Yes:
                                        foreach (IUntracked untracked in containerServices)
                                        {
                                            session.ScannedUntracked = untracked;
                                            
                                            try
                                            {
                                                AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
                                                AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation, delivery, session.ScannedUntracked, DeliveryItemType.Service, true);
                                                WorkflowController controller = new WorkflowController(command);
                                                controller.Process(false);
                                            }
                                            catch (ActionAbortedException)
                                            {
                                                // treated
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Error("ADeliverHandlerAction - InitData", ex);
                                            }
                                        }

                                        delivery.CServiceItemContainer = containerServicesAvail;
                                        break;

                                    default:
                                        // Declining empties the list, so neither the history entry
                                        // nor the reversal below is done.
                                        containerServices = new List<IUntracked>();
                                        break;
                                }
                            }
                        }
                    }
                }

                if (delivery.IsNew && delivery.IsCashSales)
                {
                    // A pricing failure cancels. Otherwise the pricing dialog decides: CashSales
                    // becomes Yes, Rushorder also sets delivery type "01" and becomes Yes, and
                    // Cancel or any other answer is kept and skips the upload.
                    bool pricingOk = session.GetPricing(delivery);

                    if (pricingOk)
                    {
                        result = PricingDialog.Show(delivery);

                        switch (result)
                        {
                            case DialogResult.Cancel:
                                break;

                            case DialogResult.CashSales:
                                result = DialogResult.Yes;
                                break;

                            case DialogResult.Rushorder:
                                delivery.DeliveryType = "01";
                                result = DialogResult.Yes;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        result = DialogResult.Cancel;
                    }
                    // ResetNewNumber runs whatever the pricing outcome.
                    delivery.ResetNewNumber();
                }

                if (result.Equals(DialogResult.Yes))
                {
                    // The upload result replaces the dialog result, so a failed upload sends the
                    // method into the reversal branch below.
                    result = session.UploadDelivery(delivery) ? DialogResult.Yes : DialogResult.No;
                    delivery.ResetNewNumber();
                
                }

                // Container Service can only be charged when deliver or cancel is completed
                if (containerServices.Count > 0)
                {
                    // The condition reduces to: the upload succeeded, or the delivery is not new,
                    // or it already has a creation number. For example, a new cash sale whose
                    // pricing was cancelled and that has no creation number gets no history entry.
                    if (result.Equals(DialogResult.Yes) || !delivery.IsNew
                        || (delivery.IsNew && !delivery.CreationNumber.Equals(string.Empty)))
                    {
                        session.SetContainerServiceHist(customerContainers, delivery.CreationNumber, "J", false);
                    }
                }

                switch (result)
                {
                    case DialogResult.Yes:
                        session.SelectedDelivery = null;
                        break;

                    default:
                        // Each previously added service is added again with its quantity negated,
                        // which cancels the earlier addition; the sign is flipped on the list's
                        // own object.
                        foreach (IUntracked untracked in containerServices)
                        {
                            session.ScannedUntracked = untracked;
                            session.ScannedUntracked.Quantity = -session.ScannedUntracked.Quantity;
                            try
                            {
                                AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
                                AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation, delivery, session.ScannedUntracked, DeliveryItemType.Service, true);
                                WorkflowController controller = new WorkflowController(command);
                                controller.Process(false);
                            }
                            catch (ActionAbortedException)
                            {
                                // treated
                            }
                            catch (Exception ex)
                            {
                                log.Error("ADeliverHandlerAction - InitData", ex);
                            }
                        }

                        delivery.CServiceItemContainer = new List<CServiceItemContainer>();


                        Delivery reloadedDelivery = null;

                        // A number of "." or empty is not read back, which leaves reloadedDelivery
                        // null and forces the abort.
                        if (!(delivery.Number.Equals(".") || delivery.Number.Equals(string.Empty)))
                        {
                            reloadedDelivery = session.GetDelivery(delivery.Number, string.Empty, false);
                        }

                        if (reloadedDelivery == null || !reloadedDelivery.Status.Equals("06"))
                        {
                            throw new ActionAbortedException();
                        }
                        break;
                }
            }
            else
            {
                // Offline, the claims get the same date and closed flag as the delivery before
                // they are saved.
                foreach (Delivery claim in delivery.Claims)
                {
                    claim.DeliveryDate = date;
                    claim.IsOpen = false;

                    PersistenceConnection.Instance.UpdateDelivery(claim);
                }
                PersistenceConnection.Instance.UpdateDelivery(session.SelectedDelivery);
            }
            this.session.UnlockAll();
            
		}
    }
}
