/*
 * Picking helper for inventory counts. It matches each scanned container against the inventory's
 * items and records the container on the item it matches. ContainerNeeded must run before
 * AddContainer, because it sets the inventory's CurrentItem and, for ice bins, IceBinContentItem,
 * which AddContainer then uses. Extra loads are refused, and a container in the wrong state either
 * aborts the action or, after the user confirms, has its state switched through a workflow
 * command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class InventoryPickingHelper : APickingHelper
    {
        private Inventory inventory;

        /// <summary>
        /// The setter keeps only Inventory instances; any other deliverable leaves the field null.
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return inventory;
            }
            set
            {
                inventory = value as Inventory;
            }
        }

        private List<IContainer> containers = new List<IContainer>();

        internal InventoryPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
		{
		}

        public override byte PalletDialogButtons2Display
        {
            get
            {
                return 0;
            }
        }

        public override bool ContainerNeeded()
        {
            // Both matches are cleared first, so a container that matches nothing leaves no item
            // from an earlier scan in place.
            inventory.CurrentItem = null;
            inventory.IceBinContentItem = null;

            string batch = string.Empty;
            string salesDoc = string.Empty;
            string salesDocItem = string.Empty;
            // When ContainerStatus is "02" the container is matched as its full product; otherwise
            // it is matched as its empty product.
            Product prod = inventory.ContainerStatus.Equals("02") ? container.FullProduct : container.EmptyProduct;

            string iceBinContentMatNr = container is IceBin ? ((IceBin)container).ContentMatNr : string.Empty;

            // The batch is taken only when the product's Batch flag is "X" and the container is a
            // Cylinder, Bundle or IceBin; in every other case the item batch is compared with
            // string.Empty.
            if ("X".Equals(prod.Batch))
            {
                if (container is Cylinder)
                {
                    Cylinder cylinder = container as Cylinder;
                    batch = cylinder.BatchNumber;
                }
                else if (container is Bundle)
                {
                    Bundle bundle = container as Bundle;
                    batch = bundle.BatchNumber;
                }
                else if (container is IceBin)
                {
                    IceBin iceBin = container as IceBin;
                    batch = iceBin.BatchNumber;
                }
            }

            // The sales order and item are taken from the container only when the product's
            // Configurable flag is "X"; otherwise both stay string.Empty for the comparison below.
            if (prod.Configurable.Equals("X"))
            {
                salesDoc = container.AufNr;
                salesDocItem = container.PosNr;
            }

            // The first item that matches wins. It must have the same product number, the same
            // batch unless the container is an IceBin, and the same sales order and sales order
            // item.
            foreach (InventoryItem item in inventory.Items)
            {
                if (item.MatNr.Equals(prod.ProductNumber))
                {
                    if ((container is IceBin) || item.Batch.Equals(batch))
                    {
                        if (salesDoc.Equals(item.SalesOrder) && salesDocItem.Equals(item.SalesOrderItem))
                        {
                            inventory.CurrentItem = item;
                            break;
                        }
                    }
                }
            }

            // For an ice bin scanned with status "02" that has a content material number, a second
            // item is looked up by that material and batch, so the bin's content is counted too.
            // This runs only if the bin itself matched.
            if (inventory.CurrentItem != null && inventory.ContainerStatus.Equals("02") &&
                !iceBinContentMatNr.Equals(string.Empty))
            {
                foreach (InventoryItem item in inventory.Items)
                {
                    if (item.MatNr.Equals(iceBinContentMatNr) && item.Batch.Equals(batch))
                    {
                        inventory.IceBinContentItem = item;
                        break;
                    }
                }
            }

            // The result depends only on CurrentItem; a missing content item does not stop the
            // container from being needed.
            return inventory.CurrentItem != null;
        }

        public override bool ContainerIsAlreadyPicked()
        {
            return inventory.ContainerIsAlreadyPicked(container);
        }

        /// <summary>
        /// Records the container on whichever items the last ContainerNeeded call found, passing
        /// the inventory's Error along.
        /// </summary>
        public override void AddContainer()
        {
            if (inventory.CurrentItem != null)
            {
                inventory.CurrentItem.AddPickedContainer(container, inventory.Error);
            }
            if (inventory.IceBinContentItem != null)
            {
                inventory.IceBinContentItem.AddPickedContainer(container, inventory.Error);
            }
        }

        public override void AddContainerAsExtraload()
        {
        }

        protected override void ShowWrongContainerStateDialog(IContainer container)
        {
            DialogResult ret;

            // Each branch except the last shows an error and leaves ret as Cancel. That covers a
            // user without ALLOW_CONTAINERSTATE_CHANGE, and an empty container whose full product
            // is always batched, is configurable, or has container type "04".
            if (!session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
            {
                BabelDialog.Show(
                    string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"),
                    container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"),
                    container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")));
                ret = DialogResult.Cancel;
            }
            else if (container.IsEmpty && container.FullProduct.IsAlwaysBatched)
            {
                BabelDialog.Show(manager.GetString("ERROR_WRONG_CONTAINER_STATE_BATCH"));
                ret = DialogResult.Cancel;
            }
            else if (container.IsEmpty && container.FullProduct.IsConfigurable)
            {
                BabelDialog.Show(manager.GetString("ERROR_WRONG_CONTAINER_STATE_CONF"));
                ret = DialogResult.Cancel;
            }
            else if (container.IsEmpty && "04".Equals(container.ContainerType))
            {
                BabelDialog.Show(manager.GetString("ERROR_WRONG_CONTAINER_STATE_ICEBIN"));
                ret = DialogResult.Cancel;
            }
            else
            {
                // This branch asks the user; the barcode fills the first placeholder, then the
                // container's current state, then the state it would switch to.
                ret = BabelDialog.Show(
                    string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode,
                    container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"),
                    container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")), string.Empty,
                    MessageBoxButtons.OKCancel);
            }

            switch (ret)
            {
                case DialogResult.OK:
                    try
                    {
                        MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                        MdmSwitchContainerType cmd = new MdmSwitchContainerType(operation, container, true);
                        WorkflowController controller = new WorkflowController(cmd);
                        // Process(false) runs the switch command; any exception from it propagates
                        // to the caller.
                        controller.Process(false);
                    }
                    catch
                    {
                        throw;
                    }
                    break;

                default:
                    // Cancel, which every error branch above produces, aborts the whole action.
                    throw new ActionAbortedException();
            }
        }



        public override bool AllowsContainerAsExtraLoad()
        {
            return false;
        }

        public override bool IsCorrectDivision()
        {
            return true;
        }

        public override void CheckPalletisedContainerState(string status)
        {

        }
    }
}
