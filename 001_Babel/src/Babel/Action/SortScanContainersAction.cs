/*
 * Runs the sorting screen, where containers and untracked products are scanned against the goods
 * movement in session.ScannedDeliverable and listed in a product list. Perform sets labels, adds
 * any pending untracked product to the movement, attaches handlers once and refreshes the list; a
 * scan or OK runs OkClicked. For a store-location change from or to the user's SORTING_STLOC_HAWA
 * value, OkClicked first tries a hardware lookup that leads to quantity entry. Otherwise the
 * barcode is resolved to a container, validated for sorting and picked, and palletised containers
 * can lead to the palletising screen. MovementClicked completes sorting, or for some blocked-stock
 * movements asks for a sales order item first.
 */
#region System

using System;
using System.Collections.Generic;
using System.Text;

#endregion

#region Babel

using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;

#endregion

namespace Vallalor.Babel.Action
{
    public class SortScanContainersAction : AContainerAction
    {
        /// <summary>
        /// Set by Perform; every other method dereferences it, so they only work after Perform has
        /// received a SortScanContainersView.
        /// </summary>
        private SortScanContainersView view;

        /// <summary>
        /// Disables the scanner before hiding, so scans stop reaching OkClicked while another
        /// screen is shown.
        /// </summary>
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            this.view.Hide();
            Vallalor.Babel.Navigation.Navigator.Call(nextView);        
        }

        public override void Perform(BabelView view)
        {
            this.view = view as SortScanContainersView;
            // Resets the selected container type so a selection from an earlier screen does not
            // carry into this one.
            session.SelectedContainerType = ContainerType.None;

            Vallalor.Babel.Navigation.Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.MovementButtonText = manager.GetString("COMPLETE");
            this.view.CancelButtonText = manager.GetString("CANCEL");
            this.view.OkButtonText = manager.GetString("OK");

            // An untracked product left in the session, such as one found by a scan before moving
            // to quantity entry, is added to the movement now and then cleared, so it is added
            // once.
            if (session.ScannedUntracked != null)
            {
                AddProduct();
            }

            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new SortScanContainersView.OkButtonClickedEventHandler(OkClicked);
                this.view.MovementButtonClicked += new SortScanContainersView.MovementButtonClickedEventHandler(MovementClicked);
                this.view.CancelButtonClicked += new SortScanContainersView.CancelButtonClickedEventHandler(CancelClicked);
                // InitColumns runs only on this first visit, together with the subscriptions.
                InitColumns();
            }

            Vallalor.Babel.Navigation.Navigator.EnterHandler = new Vallalor.Babel.Navigation.Navigator.EnterActionHandler(this.OkClicked);
            Vallalor.Babel.Navigation.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.Navigator.EscapeActionHandler(this.CancelClicked);

            // Reloads the list from the movement's items and re-arms the scanner on each visit.
            InitPickables();
            SetColumnTitles();

            this.view.Show();
        }

        private void AddProduct()
        {

            AGoodsMovement gm = session.ScannedDeliverable as AGoodsMovement;
            // Adds the untracked product with its batch number, then clears it from the session.
            gm.AddUntracked (session.ScannedUntracked, session.ScannedUntracked.BatchNumber);
            session.ScannedUntracked = null;
            
        }


        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }

       
        protected void OkClicked()
        {
            // Kept because the field is cleared before the lookup and HandleNoContainerFound still
            // needs the original barcode.
            string scannedBarcode = view.Barcode;
            try
            {
                // Hardware handling applies only to a store-location change whose From or To
                // equals the user's SORTING_STLOC_HAWA value. If the lookup leaves an untracked
                // product, the user goes straight to quantity entry; otherwise the same barcode
                // continues to the container lookup.
                if ( ((session.ScannedDeliverable as ChangeStoreLocMovement) != null) && ((((session.ScannedDeliverable as ChangeStoreLocMovement).From.Equals(session.User.GetParameterValue("SORTING_STLOC_HAWA")) ||
                (session.ScannedDeliverable as ChangeStoreLocMovement).To.Equals(session.User.GetParameterValue("SORTING_STLOC_HAWA"))))))
                {
                    if (HandleHardwareSorting())
                    {
                        view.Barcode = String.Empty;
                        Navigate("glEnterQuantityView");
                        return;
                    }
                }
                
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(operation, view.Barcode, ContainerType.None, String.Empty, true);

                // Cleared before Process, so every failure path below leaves an empty field.
                view.Barcode = String.Empty;

                WorkflowController controller = new WorkflowController(command);
                controller.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // Each lookup failure refreshes the list, which also refocuses input and re-arms
                // the scanner.
                InitPickables();
                return;
            }
            catch (NoContainerFoundException)
            {
                // True means the handler has taken over and this method just stops; false
                // refreshes the screen for another scan.
                if (!HandleNoContainerFound(scannedBarcode))
                {
                    InitPickables();
                }

                return;
            }
            catch (LegacyMappingException)
            {
                InitPickables();
                return;
            }
            catch (WasConnectionErrorException)
            {
                InitPickables();
                return;
            }
            catch
            {
                InitPickables();
                return;
            }
             
            // After a successful lookup the session holds a container or an untracked product;
            // with neither, nothing more happens.
            IContainer container = session.ScannedContainer;
            AGoodsMovement delivery = session.ScannedDeliverable  as AGoodsMovement;
            

            if (container != null)
            {
                IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                validator.Validate(Vallalor.Babel.Transaction.Transactions.Sorting);

                if (validator.HasErrors)
                {
                    try
                    {
                        // False means the errors were not resolved, so the screen is refreshed;
                        // GotoMdmException ends the method without a refresh.
                        if (!ErrorsHandled(delivery, validator.Errors, Vallalor.Babel.Transaction.Transactions.Sorting, container))
                        {
                            InitPickables();
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }                

                try
                {
                    PickContainerOperation operation = new PickContainerOperation();
                    // This action is passed to the pick command; after a successful pick the list
                    // is refreshed to show the new state.
                    ICommand command = new PickContainer(operation, session.ScannedDeliverable, container, "02", this, false);

                    WorkflowController controller = new WorkflowController(command);
                    controller.Process(false);
                    
                    
                    InitPickables();                    
                }
                catch (PalletisedContainerScannedException e)
                {
                    // The exception carries the operator's pallet dialog choice; only GoPalletise
                    // continues, palletising the container itself when it is a pallet, otherwise
                    // the cylinder's pallet.
                    PalletDialogResult dialogResult = e.Result;

                    if (dialogResult == PalletDialogResult.GoPalletise)
                    {
                        Navigator.SetMark();
                        session.Palletisation = new Palletisation(container is Pallet ? container as Pallet : (container as Cylinder).Pallet);
                        Navigate("palletScanCylindersView");
                    }
                    else
                        return;
                }
                catch (GotoMdmException)
                {
                   
                }
            }
            else if (session.ScannedUntracked != null)
            {
                // An untracked product goes to quantity entry; Perform adds it to the movement
                // when this screen is shown again.
                Navigate("glEnterQuantityView");
            }

        }

        /// <summary>
        /// Rebuilds the product list from every item of the deliverable, refocuses input and
        /// re-arms the scanner; most exits of OkClicked call it.
        /// </summary>
        private void InitPickables()
        {
            List<IProductItem> items = new List<IProductItem>();
            view.SetInputFocus();

            foreach (IItem item in session.ScannedDeliverable.Items)
                items.Add((IProductItem)(item as GMItem));

            view.SetItems(items);
            SetScanner(true);
        }       

        protected void InitColumns()
        {
            // Column layout and display flags come from the user's sorting list configuration;
            // ItemInfo becomes a flag by comparing it with "X".
            ProductListConfig pc = session.User.GetProductListConfig(ProductListTransaction.Sorting);
            
            view.ProductList.Init(pc.Columns, pc.ItemInfo.Equals("X"), Vallalor.Babel.Configuration.HardwareType.Instance.LargeScreen, true, pc.SortingTypeInt, pc.ExtraloadTypeInt, pc.BoldTextBool, false);

            // Only with MATNR_FROM_PRODUCTLIST active does activating a row or clicking a column
            // copy a material number into the barcode field; otherwise all handlers are cleared.
            if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
            {
                view.ProductList.SetHandler(new EventHandler(ItemActivate), new System.Windows.Forms.ColumnClickEventHandler(ColumnClick), null);
            }
            else
            {
                view.ProductList.SetHandler(null, null, null);
            }
           
        }

        public void ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Fills in the selected material number without submitting it; the user confirms with
            // OK or Enter.
            view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();

        }


        public void ItemActivate(object sender, EventArgs e)
        {
            view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();

        }



        /// <summary>
        /// Virtual, so a derived screen can change the header texts.
        /// </summary>
        protected virtual void SetColumnTitles()
        {
            view.ProductList.SetHeaderTitle(ProductListColumnType.Product, manager.GetString("PRODUCT"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Material, manager.GetString("MATERIAL"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Quantity, manager.GetString("QUANTITY"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Ordered, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Unit, manager.GetString("UNIT"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Size, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Quota, manager.GetString("LABEL_UNIT"));
        }


        protected void MovementClicked()
        {
            // A blocked-stock release with stock type "4", status "02" and at least one
            // configurable item first needs a sales order item number, so completion is left to
            // that screen.
            if ((session.ScannedDeliverable as OutOfBlockedStockMovement) != null && (session.ScannedDeliverable as OutOfBlockedStockMovement).StockType.Equals("4") && (session.ScannedDeliverable as OutOfBlockedStockMovement).Status.Equals("02") && (session.ScannedDeliverable as OutOfBlockedStockMovement).GetConfigurableItems().Count > 0)
            {
                Navigate("sortEnterSalesOrderItemNoView");
                return;
            }

            
            // A locked container keeps the user on this screen; any other failure is swallowed and
            // the screen steps back in history as it does after success.
            try
            {
                CompleteSortingOperation operation = new CompleteSortingOperation();
                ICommand command = new CompleteSorting(operation, session.ScannedDeliverable as IGoodsMovement);

                WorkflowController controller = new WorkflowController(command);
                controller.Process(false);
            }
            catch (ContainerLockedException)
            {

                return;
            }
            catch
            {
            }
            Vallalor.Babel.Navigation.Navigator.HistoryStepBack();

        }

        /// <summary>
        /// Chooses a button set for the pallet dialog: a pallet with cylinders, an empty pallet and
        /// any other container each get their own value.
        /// </summary>
        protected byte PalletDialogButtons2Display(IContainer container)
        {
            if ((container as Pallet) != null)
            {
                if ((container as Pallet).Cylinder.Count > 0)
                    return 11;
                else
                    return 9;
            }
            else
                return 15;                       
        }

        /// <summary>
        /// Runs the hardware lookup on the current field and reports success by whether it left an
        /// untracked product in the session; exceptions propagate to the catch blocks in OkClicked.
        /// </summary>
        private bool HandleHardwareSorting( )
        {
            GetHardwareOperation operation = new GetHardwareOperation();
            ICommand command = new GetHardware(operation, view.Barcode);

            WorkflowController controller = new WorkflowController(command);
            controller.Process();

            return (session.ScannedUntracked != null );
        }
    
        #region Attributes
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private List<Cylinder> cylinder4Palletising = new List<Cylinder>();

        #endregion    
    }
}
