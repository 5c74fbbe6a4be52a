/*
 * Offers the open items of the session's purchase order that can take the scanned container, and
 * on confirmation assigns the container to the chosen material and runs the container pick
 * workflow for it. DataSource, DisplayMember and ValueMember feed the selection list of
 * ASelectProductAction, and OkClicked reads the chosen material number back from the view. Both
 * the list and the pick rely on session.ScannedDeliverable being a PurchaseOrder and on
 * session.ScannedContainer. Scans are ignored while this view is open.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Toll manufacturing: choice of the purchase order item a scanned container that
    /// no item needs is assigned to.
    /// </summary>
    internal class TollSelectProductAction : ASelectProductAction
    {
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// The open items of the purchase order that take the scanned container.
        /// </summary>
        protected override object DataSource
        {
            get
            {
                List<PurchaseOrderItem> selectList = new List<PurchaseOrderItem>();
                IContainer container = session.ScannedContainer;
                foreach (PurchaseOrderItem item in (session.ScannedDeliverable as PurchaseOrder).Items)
                {
                    // An item is open while less has been delivered than ordered: ordered 10 and
                    // actual 7 is listed, ordered 10 and actual 10 is not. Without a scanned
                    // container the list stays empty.
                    if (container != null && item.QuantityOrdered > item.QuantityActual)
                    {
                        // An item fits when its product has the container's type, or, in any
                        // pallet processing mode other than None, whenever its product is a
                        // cylinder.
                        if (container.ContainerType.Equals(item.Product.ContainerType) || (!session.PalletProcessingMode.Equals(PalletDialogResult.None)
                            && item.Product.IsCylinder))
                        {
                            selectList.Add(item);
                        }
                    }
                }
                return selectList;
            }
        }

        protected override string DisplayMember
        {
            // Display and value are property names of PurchaseOrderItem read by the list binding;
            // the value becomes view.SelectedMatNr.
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
            PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
            IContainer container = session.ScannedContainer;

            // With no scanned container there is nothing to assign, so the previous view returns
            // at once.
            if (container == null)
            {
                Navigator.HistoryStepBack();
                return;
            }

            // With nothing selected the dialog names the container barcode and order number, and
            // the view stays open for another choice.
            if (view.SelectedMatNr.Equals(string.Empty))
            {
                BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, po.Number));
                return;
            }

            // When UpdateContainers refuses the material, the action stays on this view.
            if (!UpdateContainers(container, view.SelectedMatNr))
            {
                return;
            }

            try
            {
                PickContainerOperation operation = new PickContainerOperation();
                PickContainer command = new PickContainer(operation, po, container, "01", this, false);
                WorkflowController workflowController = new WorkflowController(command);
                workflowController.Process(false);
            }
            catch (ContainerNotNeededException)
            {
                BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, po.Number));
                return;
            }
            catch (GotoMdmException)
            {
                return;
            }
            catch (Exception ex)
            {
                log.Error("TollSelectProductAction - OkClicked", ex);
            }
            Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Empty on purpose so that a scan has no effect while an item is being chosen.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        { }
    }
}
