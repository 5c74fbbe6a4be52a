/*
 * Adds a scanned container to a fill batch's filling after a chain of checks and confirmation
 * dialogs. Operate treats a repeat scan as a request to remove the container. It then finds the
 * filling by product, by product group or by the user's choice, and loads a missing process order
 * through a workflow command. The container is validated with the ice-bin or cylinder/bundle
 * rules. Only a valid container reaches the storage-location and full-state checks, which may
 * change it and save it through the session before it joins the filling's container list. Any
 * declined dialog ends the call without adding the container.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Action;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FillContainerOperation
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public void Operate(FillBatch fillBatch, IContainer container, AContainerAction action)
        {
            // A container already in the batch is never added twice: OK removes it from the batch
            // instead, and Cancel leaves everything unchanged.
            if (ContainerAlreadyScanned(fillBatch, container))
            {
                DialogResult result = BabelDialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), String.Empty, MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK) return;
                fillBatch.RemoveContainer(container);
                return;
            }

            // An ice bin is matched on its content product rather than on the container's full
            // product.
            Product product = container is IceBin ? (container as IceBin).ContentProduct : container.FullProduct;

            bool productSelected = false;
            Filling filling = fillBatch.GetFilling(product);

            // Fallback order is an exact product filling, then a filling for the product's group,
            // then a product picked by the user; productSelected records the user's pick, which
            // later skips the change-product confirmation.
            if (filling == null)
            {
                try
                {
                    filling = fillBatch.GetFilling4ProductGroup(product);
                }
                catch (ProductIncompatibleException pe)
                {
                    // The dialog offers OK and Cancel, but either answer ends the scan here.
                    BabelDialog.Show(String.Format(manager.GetString("FILLING_WRONG_PRODUCT"), pe.TargetProduct.ProductNumber, pe.Product.ProductNumber), String.Empty, MessageBoxButtons.OKCancel);
                    return;
                }
                if (filling == null)
                {
                    filling = this.SelectProduct2Fill(fillBatch, container);
                    productSelected = true;
                }
            }

            // A filling without a process order gets one read through a workflow command; if the
            // order is still null afterwards, the guard below stops the scan.
            if (filling != null && filling.ProcessOrder == null)
            {
                ReadProcessOrderOperation op = new ReadProcessOrderOperation();
                Vallalor.Babel.Workflow.Command.ICommand command = new ReadProcessOrder(op, filling, fillBatch.InspectionPlan);
                WorkflowController wfController = new WorkflowController(command);
                wfController.Process(false);
            }

            if (filling == null || filling.ProcessOrder == null) return;

            bool containerValid = false;
            bool containerChanged = false;

            // Ice bins and cylinders or bundles follow separate rules; each returns false when a
            // check fails or the user declines.
            if (container is IceBin)
            {
                containerValid = ValidateIcebin(filling, container);
            }
            else
            {
                containerValid = ValidateCylinderBundle(filling, container, fillBatch, productSelected);
            }

            if (containerValid)
            {
                // Throws instead of returning because the comparison below needs the batch's
                // storage location number.
                if (fillBatch.StorageLocation == null) throw new Operation.Exceptions.InvalidStorageLocationException();
                // The container's storage location must match the batch's; on Yes it is moved, but
                // it is only persisted after the full-state check.
                if (!container.StorageLoc.Equals(fillBatch.StorageLocation.Number))
                {
                    DialogResult result = BabelDialog.Show(String.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.StorageLoc) +
                        manager.GetString("MOVE_TO_STORAGE_LOCATION") +
                        " " + fillBatch.StorageLocation.Number, String.Empty, MessageBoxButtons.YesNo);
                    if (result != DialogResult.Yes) return;
                    container.StorageLoc = fillBatch.StorageLocation.Number;
                    containerChanged = true;
                }

                // A container marked full can still be filled once this is confirmed. The dialog
                // appears only when ALERT_CONTAINERSTATE is active; otherwise the result stays Yes
                // and the container is reset without asking. When the last movement was a filling,
                // the message names that movement's date.
                if (container.IsFull)
                {
                    String message = manager.GetString("FILLING_CONTAINER_NOT_EMPTY");
                    DialogResult result = DialogResult.Yes;
                    if (BabelSession.Instance.User.ParameterActive("ALERT_CONTAINERSTATE"))
                    {
                        if (container.LastMovement.IsFillingMovement)
                        {
                            message = String.Format(manager.GetString("FILLING_CONTAINER_ALREADY_FILLED"), container.LastMovement.MovementDate);
                        }
                        result = BabelDialog.Show(message, String.Empty, MessageBoxButtons.YesNo);
                    }
                    if (result != DialogResult.Yes) return;
                    container.IsFull = false;
                    container.StockType = "1";
                    containerChanged = true;
                }
                // One update covers both the storage-location move and the full-state reset.
                if (containerChanged) session.UpdateContainer(container);
                // The cast assumes every container that gets this far implements IBatchable.
                filling.Container.Add((IBatchable)container);
            }
        }

        /// <summary>
        /// Decides whether a cylinder or bundle may join the filling. A container whose full
        /// product already equals the filling product, and whose empty material fits the process
        /// order, goes straight to the pallet check. Otherwise an ownership mismatch fails it when
        /// ALERT_OWNERSHIP_MISMATCH is active and the product is not configurable. Without
        /// FILLING_USE_GASCODES the user must confirm a product change; with it, only a batch with
        /// a specified product demands a compatible one.
        /// </summary>
        private bool ValidateCylinderBundle(Filling filling, IContainer container, FillBatch fillBatch, bool productSelected)
        {
            if (container.FullProduct.Equals(filling.Product))
            {
                // An order with an empty EmptyMaterial accepts any empty material; an order that
                // names one requires the container's MatNrEmpty to equal it, else the checks below
                // apply.
                if (filling.ProcessOrder.EmptyMaterial.Equals(String.Empty) || filling.ProcessOrder.EmptyMaterial.Equals(container.MatNrEmpty))
                {
                    return ProcessPalletisation(container);
                }
            }
            if (session.User.ParameterActive("ALERT_OWNERSHIP_MISMATCH") && !filling.Product.IsConfigurable)
            {
                if (!container.IsCustomerOwned.Equals(filling.Product.IsCustomerOwned))
                {
                    BabelDialog.Show(container.IsCustomerOwned ? manager.GetString("ERROR_OWNERSHIP_CUSTOMER") : manager.GetString("ERROR_OWNERSHIP_MESSER"));
                    return false;
                }
            }

            if (!session.User.ParameterActive("FILLING_USE_GASCODES"))
            {
                // Both labels read "full (empty)", so product A with empty material B gives "A
                // (B)"; the new empty part falls back to the container's own empty product when
                // the order names none.
                string oldProduct = new StringBuilder(container.FullProduct.ProductNumber).Append(" ").Append("(").Append(container.EmptyProduct.ProductNumber).Append(")").ToString();
                string newProduct = new StringBuilder(filling.Product.ProductNumber).Append(" ").Append("(").Append(filling.ProcessOrder.EmptyMaterial.Equals(String.Empty) ? container.EmptyProduct.ProductNumber : filling.ProcessOrder.EmptyMaterial).Append(")").ToString();

                // A product the user just chose in the selection dialog counts as already
                // confirmed.
                DialogResult result = productSelected ? DialogResult.OK : BabelDialog.Show(
                    String.Format(manager.GetString("DIALOG_CHANGE_PRODUCT"), container.Barcode, oldProduct, newProduct), String.Empty, MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK) return ProcessPalletisation(container);
            }
            else
            {
                if (fillBatch.IsProductSpecified)
                {
                    if (!container.FullProduct.ProductIsCompatibleFilling(filling.Product.ProductNumber, true))
                    {
                        BabelDialog.Show(String.Format(manager.GetString("FILLING_WRONG_PRODUCT"), filling.Product.ProductNumber, container.Barcode), String.Empty, MessageBoxButtons.OKCancel);
                        return false;
                    }
                    else
                    {
                        return ProcessPalletisation(container);
                    }
                }
                else
                {
                    return ProcessPalletisation(container);
                }
            }

            // Reached only when gas codes are off and the change-product dialog is not confirmed.
            return false;
        }

        /// <summary>
        /// Accepts an ice bin that has no content or already holds the filling product, but a
        /// filling that already has containers must be cleared first on Yes, else the bin is
        /// rejected. Without FILLING_USE_GASCODES, a bin with other content is switched to the
        /// filling product on OK; with gas codes it is accepted unchanged.
        /// </summary>
        private bool ValidateIcebin(Filling filling, IContainer container)
        {
            IceBin icebin = container as IceBin;
            if (String.Empty.Equals(icebin.ContentMatNr) || filling.Product.ProductNumber.Equals(icebin.ContentMatNr))
            {
                if (filling.Container.Count > 0)
                {
                    DialogResult result = BabelDialog.Show(
                        manager.GetString("DIALOG_FILLING_ONLY_ONE_ICEBIN"), String.Empty, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        filling.Container.Clear();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!session.User.ParameterActive("FILLING_USE_GASCODES"))
                {
                    DialogResult result = BabelDialog.Show(
                        String.Format(manager.GetString("DIALOG_CHANGE_PRODUCT"), icebin.Barcode, icebin.ContentMatNr, filling.Product.ProductNumber),
                        String.Empty,
                        MessageBoxButtons.OKCancel);

                    if (result == DialogResult.OK)
                    {
                        // Switching content also zeroes the amount and marks the bin empty before
                        // saving.
                        icebin.ContentMatNr = filling.Product.ProductNumber;
                        icebin.ActualAmount = 0;
                        icebin.IsEmpty = true;
                        // Saved at once here, because Operate's later update runs only for
                        // storage-location or full-state changes.
                        session.SaveContainer(icebin);
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Either an equal barcode or an equal container id counts as a repeat scan.
        /// </summary>
        protected bool ContainerAlreadyScanned(FillBatch fillBatch, IContainer container)
        {
            foreach (IBatchable batchable in fillBatch.Container)
            {
                if (batchable.Barcode.Equals(container.Barcode) || batchable.ContainerId.Equals(container.ContainerId)) return true;
            }
            return false;
        }

        /// <summary>
        /// Only a cylinder on a pallet needs handling; every other container passes. The pallet
        /// dialog lets the user take the cylinder off the pallet or break the whole pallet, each
        /// done through a WorkflowController. A failing command is logged and rejects the
        /// container, as does any other dialog answer.
        /// </summary>
        protected bool ProcessPalletisation(IContainer container)
        {
            if (container is Cylinder && (container as Cylinder).Pallet != null)
            {
                PalletDialogResult result = PalletDialog.Show(6);
                switch (result)
                {
                    case PalletDialogResult.TakeContainerOut:
                        try
                        {
                            RemoveContainerFromPalletOperation op = new RemoveContainerFromPalletOperation();
                            Vallalor.Babel.Workflow.Command.ICommand command = new RemoveContainerFromPallet(op, (container as Cylinder).Pallet, container as Cylinder);
                            WorkflowController wfController = new WorkflowController(command);
                            wfController.Process(false);
                        }
                        catch (Exception ex)
                        {
                            log.Error("FillScanBarcodeAction - OkClicked", ex);
                            return false;
                        }
                        break;
                    case PalletDialogResult.BreakPallet:
                        try
                        {
                            BreakPalletOperation op = new BreakPalletOperation();
                            Vallalor.Babel.Workflow.Command.ICommand command = new BreakPallet(op, (container as Cylinder).Pallet, false);
                            WorkflowController wfController = new WorkflowController(command);
                            wfController.Process(false);
                        }
                        catch (Exception ex)
                        {
                            log.Error("FillScanBarcodeAction - OkClicked", ex);
                            return false;
                        }
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lists the group's products whose container type matches the scanned container, labelled
        /// as number and description, and returns the filling for the chosen one; it returns null
        /// when none match or nothing is chosen.
        /// </summary>
        protected Filling SelectProduct2Fill(FillBatch fillBatch, IContainer container)
        {
            List<Product> products = fillBatch.GetProducts4Group();
            Dictionary<String, Product> pDict = new Dictionary<string, Product>();
            List<String> descs = new List<String>();
            foreach (Product p in products)
            {
                if (p.TypeOfContainer.Equals(container.TypeOfContainer))
                {
                    String desc = p.ProductNumber + " - " + p.GetProductDescription().Description;
                    // Labels are dictionary keys, so each must be unique; Add throws on a repeat.
                    pDict.Add(desc, p);
                    descs.Add(desc);
                }
            }

            if (descs.Count == 0)
            {
                BabelDialog.Show(String.Format(manager.GetString("DIALOG_FILLING_WRONG_PRODUCT"), container.FullProduct.ProductNumber, container.Barcode));
                return null;
            }

            // The first label is preselected in the choice dialog.
            string selected = MultipleChoiceDialog.Show(String.Empty, manager.GetString("ERROR_SELECT_PRODUCT"), descs, descs[0], true);
            if (selected != null)
            {
                // Operate calls this method outside its try block, so a
                // ProductIncompatibleException from this lookup reaches Operate's caller.
                return fillBatch.GetFilling4ProductGroup(pDict[selected]);
            }
            else
            {
                return null;
            }
        }
    }
}
