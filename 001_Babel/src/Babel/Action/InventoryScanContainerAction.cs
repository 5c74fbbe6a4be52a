/*
 * Runs stock taking for the inventory in session.ScannedDeliverable. Each scanned or typed barcode
 * goes through the ContainerScanned workflow; a resulting container is validated for stock taking
 * and then picked into the inventory by the PickContainer workflow. A barcode that yields an
 * untracked product instead leads to a quantity entry view, and on the next Perform the entered
 * quantity is booked onto the matching inventory item. Most scan failures end in InitPickables,
 * which redraws the list and count, refocuses input and re-enables the scanner. AssignClicked
 * sends the whole inventory and leaves the screen.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;



namespace Vallalor.Babel.Action
{
    public class InventoryScanContainerAction : AContainerAction, IContainerAction
    {
        InventoryScanContainerView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Navigate(string nextView)
        {
            SetScanner(false);
            this.view.Hide();
            Navigator.Call(nextView);
        }
        
        /// <summary>
        /// Columns and event subscriptions are set up once per view, guarded by the OkButtonClicked
        /// null check. Titles and the item list are refreshed on every call.
        /// </summary>
        public override void Perform(BabelView view)
        {
            this.view = view as InventoryScanContainerView;

            this.session.SelectedContainerType = ContainerType.None;
                        
            // OkClicked leaves ScannedUntracked set when it navigates to glEnterQuantityView, and
            // it is booked here. If the value is not a MassProduct, AddProduct receives null and
            // returns at once.
            if (this.session.ScannedUntracked != null)
                this.AddProduct(this.session.ScannedUntracked as MassProduct);

            Navigator.ActionText = this.manager.GetString("STOCKTAKING") + " " + this.session.ScannedDeliverable.Number;
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);

            this.view.BarcodeLabelText = this.manager.GetString("BARCODE");
            this.view.OkButtonText = this.manager.GetString("OK");
            this.view.AssignButtonText = this.manager.GetString("ASSIGN");
            this.view.ScannedQuantityLabelText = this.manager.GetString("QUANTITY") + ":";
            this.view.ScannedQuantityValueLabelText = String.Empty;
            
            
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new InventoryScanContainerView.OkButtonClickedEventHandler(this.OkClicked);
                this.view.AssignButtonClicked += new InventoryScanContainerView.AssignButtonClickedEventHandler(this.AssignClicked);
                this.InitColumns();
            }
            this.SetColumnTitles();
            this.InitPickables();

            this.view.Show();
        }

        /// <summary>
        /// A scan acts as if the barcode had been typed and OK pressed.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            this.view.Barcode = barcode;
            this.OkClicked();
        }

        protected void InitColumns()
        {
            // Uses the user's stock-taking column configuration; ItemInfo "X" switches the item
            // info flag on.
            ProductListConfig config = this.session.User.GetProductListConfig(ProductListTransaction.StockTacking);
            this.view.PickedList.Init(config.Columns,
                config.ItemInfo.Equals("X"),
                HardwareType.Instance.LargeScreen,
                true,
                config.SortingTypeInt,
                config.ExtraloadTypeInt,
                config.BoldTextBool,
                false);
        }

        protected void SetColumnTitles()
        {
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.ProductNumber, this.manager.GetString("PRODUCT"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.Batch, this.manager.GetString("MATERIAL"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.TargetQuantity, this.manager.GetString("PICKED"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.Unit, this.manager.GetString("UNIT"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.Status, this.manager.GetString("STATUS"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.Size, this.manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.SizeUnit, this.manager.GetString("LABEL_UNIT"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.ItemType, this.manager.GetString("ITEM_TYPE"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.StockType, this.manager.GetString("STOCK_TYPE"));
            this.view.PickedList.SetHeaderTitle(ProductListColumnType.StorageLocation, this.manager.GetString("STORAGE_LOCATION"));
        }

        /// <summary>
        /// Finds the item whose material number and batch equal those of session.ScannedUntracked
        /// and adds the mass product quantity to it; with no match, a dialog names the product and
        /// batch. CurrentItem is only a scratch slot and is cleared afterwards, as is
        /// ScannedUntracked, so the quantity is booked once. A null product or zero quantity
        /// returns early and leaves ScannedUntracked set.
        /// </summary>
        private void AddProduct(MassProduct massProduct)
        {
            Inventory inventory = this.session.ScannedDeliverable as Inventory;
            if (massProduct == null || massProduct.Quantity == 0)
                return;

            inventory.CurrentItem = null;
            foreach (InventoryItem item in inventory.Items)
            {
                if (item.MatNr.Equals(this.session.ScannedUntracked.ProductNumber)
                    && item.Batch.Equals(this.session.ScannedUntracked.BatchNumber))
                {
                    inventory.CurrentItem = item;
                    break;
                }   
            }
            if (inventory.CurrentItem != null)
            {
                inventory.CurrentItem.addMassproductQuantity(massProduct.Quantity);
            }
            else
                BabelDialog.Show(String.Format(this.manager.GetString("ERROR_MASSPRODUCT_NOT_NECCESSARY_INVENTORY"),
                    this.session.ScannedUntracked.ProductNumber, this.session.ScannedUntracked.BatchNumber));
            
            this.session.ScannedUntracked = null;
            inventory.CurrentItem = null;
        }

        protected void OkClicked()
        {
            
            ContainerScannedOperation scannedOperation;
            ContainerScanned scannedCommand;
            WorkflowController workflow;
            // Saved before the field is cleared, because HandleNoContainerFound needs the original
            // barcode.
            string barcode = this.view.Barcode;

            try
            {
                scannedOperation = new ContainerScannedOperation();
            
                scannedCommand = new ContainerScanned(scannedOperation, this.view.Barcode,
                                                    ContainerType.None, String.Empty, false);

                // Cleared as soon as the command exists, so the input is empty for the next scan
                // whatever the workflow does.
                this.view.Barcode = String.Empty;
                
                workflow = new WorkflowController(scannedCommand);
                workflow.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                this.InitPickables();
                return;
            }
            catch(NoContainerFoundException)
            {
                if (!HandleNoContainerFound(barcode))
                    this.InitPickables();
                return;
            }
            catch (LegacyMappingException)
            {
                this.InitPickables();
                return;
            }
            catch (WasConnectionErrorException)
            {
                this.InitPickables();
                return;
            }
            catch
            {
                this.InitPickables();
                return;
            }
    
            // session.ScannedContainer decides the branch. A container is validated and picked;
            // without one, a set ScannedUntracked leads to quantity entry.
            IContainer container = this.session.ScannedContainer;
            Inventory inventory = this.session.ScannedDeliverable as Inventory;           
            // Starts as the inventory's configured error. If validation finds errors, it is
            // replaced by the handler's InventoryError, and it is stored in inventory.Error before
            // picking.
            InventoryError error = inventory.GetCofiguredError();

            if (container != null)
            {
                IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                validator.Validate(Transactions.StockTaking);

                if (validator.HasErrors)
                {
                    IValidationErrorHandler eHandler = ErrorHandlerFactory.GetHandler(this.session.ScannedDeliverable, Transactions.StockTaking);

                    try
                    {
                        eHandler.Handle(container, validator.Errors);
                    }
                    catch (HandleValidationErrorException e)
                    {
                        ValidatingError vErr = e.Error;
                        // Incomplete client data leads to GotoMDM. If that throws
                        // GotoMdmException, the method returns without redrawing or re-enabling
                        // the scanner. Other errors re-enable the scanner; in both remaining cases
                        // the list is redrawn and nothing is picked.
                        if (vErr == ValidatingError.IncompleteClientData)
                        {
                            try
                            {
                                GotoMDM(container);                                
                            }
                            catch (GotoMdmException)
                            {
                                return;
                            }
                        }
                        else 
                            this.SetScanner(true);
                        

                        this.InitPickables();
                        
                        return;
                    }

                    error = (eHandler as InventoryErrorHandler).InventoryError;
                }

                // PalletisedContainerScannedException and GotoMdmException are swallowed below
                // without InitPickables, so the list is not redrawn in those cases.
                try
                {
                    inventory.Error = error;
                    PickContainerOperation pickOperation = new PickContainerOperation();

                    PickContainer pickCommand = new PickContainer(pickOperation,
                                                                  this.session.ScannedDeliverable,
                                                                  container,
                                                                  inventory.ContainerStatus,
                                                                  this,
                                                                  false);

                    WorkflowController pickWorkflow = new WorkflowController(pickCommand);
                    pickWorkflow.Process(false);

                    this.InitPickables();
                }
                catch (PalletisedContainerScannedException) { }
                catch (GotoMdmException) { }
            }
            else if (this.session.ScannedUntracked != null)
            {
                // Matches on material number only; the batch is checked later in AddProduct, after
                // the quantity has been entered. A product not in the inventory gets a dialog with
                // an empty batch and is removed from the session.
                foreach (InventoryItem item in inventory.Items)
                {
                    if (item.MatNr.Equals(this.session.ScannedUntracked.ProductNumber))
                    {
                        this.Navigate("glEnterQuantityView");
                        return;
                    }
                }
                BabelDialog.Show(String.Format(this.manager.GetString("ERROR_MASSPRODUCT_NOT_NECCESSARY_INVENTORY") ?? "", 
                    this.session.ScannedUntracked.ProductNumber, String.Empty));

                this.session.ScannedUntracked = null;
            }
        }
        
        /// <summary>
        /// Collects every item that is shown or has errors and sums their PickedContainerCount for
        /// the quantity label. Example: two such items with counts 2 and 3 show "5".
        /// </summary>
        private void InitPickables()
        {
            int addQuantity = 0;
            List<IProductItem> items = new List<IProductItem>();

            this.view.SetInputFocus();
            Inventory inventory = this.session.ScannedDeliverable as Inventory;
            
            foreach (InventoryItem item in inventory.Items)
            {
                if (item.Show || item.ShowErrors)
                {
                    items.Add(item);
                    addQuantity += item.PickedContainerCount;
                }
            }
            
            this.view.SetItems(items);
            this.view.ScannedQuantityValueLabelText = addQuantity.ToString();
            this.SetScanner(true);
        }

        /// <summary>
        /// Only when session.SetInventory returns true is the success dialog shown, the deliverable
        /// cleared and the screen left. On false the user stays here.
        /// </summary>
        protected void AssignClicked()
        {
            if (this.session.SetInventory(this.session.ScannedDeliverable as Inventory))
            {
                BabelDialog.Show(this.manager.GetString("DATA_SEND_SUCCESSFULLY"));
                this.session.ScannedDeliverable = null;
                this.Navigate("inventoryEnterSapDocNumberView");
            }
        }
    }
}
