/*
 * Lists the open delivery items that the scanned container can be booked against and, on OK,
 * delivers that container as a component of the selected delivery through a workflow. The list is
 * built from session.SelectedDelivery and session.ScannedContainer, so both must be set before the
 * view reads DataSource. OkClicked checks the chosen material number, runs the inherited
 * UpdateContainers step, then processes a DeliverContainer command and steps back in navigation
 * history unless the workflow ends in an exception that returns.
 */
#region using

using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

#endregion

namespace Vallalor.Babel.Action
{
    internal class DeliverySelectProductAction : ASelectProductAction
    {
        /// <summary>
        /// Builds a new list on every read. An item qualifies only when the ordered quantity
        /// exceeds both the actual quantity and the delivered container count: ordered 5, actual 3,
        /// delivered 4 passes, but delivered 5 does not.
        /// </summary>
        protected override object DataSource
        {
            get
            {
                List<DeliveryItem> deliveryItems = new List<DeliveryItem>();
                foreach (DeliveryItem deliveryItem in session.SelectedDelivery.Items)
                {
                    if (deliveryItem.QuantityOrdered > deliveryItem.QuantityActual && deliveryItem.QuantityOrdered > deliveryItem.DeliveredContainerCount)
                    {
                        // && binds tighter than ||, so an item passes in either of two cases: its
                        // product's container type equals the scanned container's, or a pallet
                        // processing mode other than None is active and the product is a cylinder.
                        if(session.ScannedContainer.ContainerType.Equals(deliveryItem.Product.ContainerType) ||
                            !session.PalletProcessingMode.Equals(PalletDialogResult.None) && deliveryItem.Product.IsCylinder)
                        {
                            deliveryItems.Add(deliveryItem);
                        }                        
                    }
                }

                return deliveryItems;
            }
        }

        /// <summary>
        /// Property name handed to the base class as the display member for the DataSource items;
        /// ValueMember below does the same for the value.
        /// </summary>
        protected override String DisplayMember
        {
            get
            {
                return "ProductDescription";
            }
        }

        protected override String ValueMember
        {
            get
            {
                return "MatNr";
            }
        }

        #region delegates

        /// <summary>
        /// OkClicked
        /// </summary>
        protected override void OkClicked()
        {
            IDeliverable delivery = session.SelectedDelivery;
            IContainer   container = session.ScannedContainer;

            // An empty selection is handled like a container the delivery does not need: the
            // message shows the container barcode and the delivery number, and the view stays
            // open.
            if (view.SelectedMatNr.Equals(String.Empty))
            {
                BabelDialog.Show(String.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, delivery.Number));
                return;
            }

            // UpdateContainers comes from the base class; a false result stops here, before any
            // workflow runs.
            if (!UpdateContainers(container, view.SelectedMatNr))
            {
                return;
            }

            try
            {
                DeliverContainerOperation operation = new DeliverContainerOperation();

                // The container is delivered as a Component item, and this action is passed along
                // to the command.
                Workflow.Command.ICommand command = new Workflow.Command.DeliverContainer(operation, session.SelectedDelivery,
                    session.ScannedContainer, DeliveryItemType.Component, this);

                Workflow.WorkflowController _wf = new Workflow.WorkflowController(command);
                _wf.Process(false);
            }
            catch (Exceptions.ContainerNotNeededException)
            {
                // After this message control falls through to HistoryStepBack, unlike the two
                // handlers below, which return and keep the view open.
                BabelDialog.Show(String.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, delivery.Number));
            }                        
            catch (Exceptions.GotoMdmException)
            {
                return;
            }
            catch (Exception ex)
            {
                BabelDialog.Show(ex.Message);
                return;
            }

            Navigator.HistoryStepBack();
        }

        protected override void BarcodeScanned(string barcode)
        {
        }

        protected byte PalletDialogButtons2Display(IContainer container)
        {
            return (byte)(container is Pallet ? (container as Pallet).Cylinder.Count > 0 ? 11 : 9 : 15);
        }

        #endregion
    }
}
