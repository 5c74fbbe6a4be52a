/*
 * Lets the user choose which open delivery item a scanned container is picked against, then runs
 * the pick workflow. DataSource builds the list of selectable items from the delivery being
 * processed, or from the scanned deliverable when no delivery is set. Each item is bound by
 * ProductDescription and MatNr. OkClicked resolves the same deliverable, updates the containers
 * for the chosen material and runs PickContainer. It steps back in history only when the pick
 * succeeds. Barcode scans are ignored on this screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IContainer = Vallalor.Babel.BO.IContainer;
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    internal class PickSelectProductAction : ASelectProductAction
    {
        protected override object DataSource
        {
            get 
            {
                List<DeliveryItem> selectList = new List<DeliveryItem>();                
                //show only matching delivery items
                foreach (DeliveryItem item in (session.DeliveryToProcess == null ?
                    (session.ScannedDeliverable as Delivery).Items : session.DeliveryToProcess.Items))
                {
                    // Only items with quantity still open are listed. For example, 10 ordered and
                    // 4 actual is listed, while 10 ordered and 10 actual is skipped.
                    if (item.QuantityOrdered > item.QuantityActual)
                    {
                        // An item matches when the scanned container's type equals the product's
                        // container type, or when a pallet processing mode other than None is
                        // active and the product is a cylinder.
                        if (session.ScannedContainer.ContainerType.Equals(item.Product.ContainerType) || (!session.PalletProcessingMode.Equals(PalletDialogResult.None)
                           && item.Product.IsCylinder ))
                        {
                            selectList.Add(item);
                        }
                    }
                }
                // The list may be empty when nothing is open or nothing matches.
                return selectList; 
            }
        }
        protected override string DisplayMember
        {
            get { return "ProductDescription"; }
        }
        protected override string ValueMember
        {
            get { return "MatNr"; }
        }


        /// <summary>
        /// Enter or ok button clicked
        /// </summary>
        protected override void OkClicked()
        {
            Vallalor.Babel.BO.IDeliverable deliverable;
            // Uses the same source as DataSource: the delivery being processed if set, else the
            // scanned deliverable.
            deliverable = session.DeliveryToProcess == null ? 
                (Vallalor.Babel.BO.IDeliverable)session.ScannedDeliverable : session.DeliveryToProcess;

            IContainer container = session.ScannedContainer;            

            // An empty selection means no item applied, so the user is told the container is not
            // needed for this deliverable.
            if (view.SelectedMatNr.Equals(string.Empty))
            {
                BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"),
                                               container.Barcode, deliverable.Number));

                return;
            }

            // UpdateContainers returning false stops the pick before any workflow runs.
            if (!UpdateContainers(container, view.SelectedMatNr))
            {
                return;
            }

            try
            {
                PickContainerOperation pickContainerOperation = new PickContainerOperation();
                PickContainer pickContainerCommand = new PickContainer(pickContainerOperation,
                    deliverable, container, "01", this, true);
                WorkflowController pickContainerController = new WorkflowController(pickContainerCommand);
                pickContainerController.Process(false);
            }
            catch (ContainerNotNeededException)
            {
                // The workflow's own refusal produces the same message as an empty selection.
                BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"),
                                               container.Barcode, deliverable.Number));
                return;
            }
            catch (GotoMdmException)
            {
                // The screen stays open when the workflow raises GotoMdmException.
                return;
            }
            catch (Exception ex)
            {
                // Any other failure shows its message and the screen stays open for another
                // choice.
                BabelDialog.Show(ex.Message);
                return;
            }
            // Reached only after the pick workflow completed without throwing.
            Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Scans are ignored because the item is chosen from the list, not scanned.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        { }

        #region class methods

        /// <summary>
        /// Returns 15 for any container that is not a Pallet, 9 for a pallet with no cylinders and
        /// 11 for a pallet carrying cylinders.
        /// </summary>
        protected byte PalletDialogButtons2Display(IContainer container)
        {
            //Always display all buttons when palletizing something else then a Cylinder.
            byte buttonsToDisplay = 15;

            if (container is Pallet)
            {
                if ((container as Pallet).Cylinder.Count <= 0)
                {
                    buttonsToDisplay = 9;
                }
                else
                {
                    buttonsToDisplay = 11;
                }
            }
            return buttonsToDisplay;
        }

        #endregion

    }
}
