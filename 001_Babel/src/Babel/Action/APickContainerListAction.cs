/*
 * Drives the picking screen that lists the items still to pick for a scanned shipment or delivery
 * and takes container barcodes against them. Perform wires the view's buttons, Enter/Escape keys
 * and list columns. InitPickables then chooses which delivery to work on and fills the list. Each
 * scan or OK press runs a ContainerScanned workflow, checks the container found in the session,
 * and hands it to a PickContainer workflow; after that the list is rebuilt. BabelSession holds the
 * shared state: ScannedDeliverable, DeliveryToProcess, ScannedContainer and ScannedUntracked.
 * Subclasses supply the status string that filters the list, plus navigation and focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using ValidatorFactory=Vallalor.Babel.Validating.ValidatorFactory;
using IValidator=Vallalor.Babel.Validating.Validators.IValidator;

using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// </summary>
    public abstract class APickContainerListAction : AContainerAction
    {
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Session singleton holding the scanned deliverable, the delivery currently being worked
        /// on and the last scanned container; every step of the picking flow reads and writes it.
        /// </summary>
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        
        /// <summary>
        /// Set on every Perform; all other methods assume Perform has run first.
        /// </summary>
        protected PickFullContainerListView view;
        
        /// <summary>
        /// Status code that list rows must match; it is also passed to PickContainer and decides
        /// which list SwitchContainerClicked opens. Subclasses must assign it, since
        /// SwitchContainerClicked calls Equals on it directly.
        /// </summary>
        protected string status;

        private List<Cylinder> cylinder = new List<Cylinder>();

        /// <summary>
        /// </summary>
        protected APickContainerListAction()
			: base()
        {
        }

        /// <summary>
        /// </summary>
        public override void Perform(BabelView view)
        {
            // The cast yields null for any other view type, so the accesses that follow require a
            // PickFullContainerListView.
            this.view = view as PickFullContainerListView;
            // The navigator key handlers are reassigned on every Perform, so Enter and Escape
            // always point at this action while its view is shown.
            Navigator.EnterHandler = OkClicked;
            Navigator.EscapeHandler = CancelClicked;

            // Clears any container type left from an earlier transaction before scanning starts.
            session.SelectedContainerType = ContainerType.None;

            // The view instance is reused across visits; its OK event is null only on the first
            // visit, so handlers and columns are set up once and are not subscribed twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CompleteButtonClicked += CompleteClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.SwitchContainerButtonClicked += SwitchContainerClicked;

                InitColumns();
            }
            // Titles are set again on every visit, unlike the columns, so they follow the current
            // resource strings.
            SetColumnTitles();

            SetInputFocus();
        }

        /// <summary>
        /// </summary>
        public abstract override void Navigate(string nextView);

        /// <summary>
        /// </summary>
        public abstract void SetInputFocus();

        /// <summary>
        /// initializes the columns according to the current user's permissons.
        /// </summary>
        protected void InitColumns() {
            // Column layout, sorting, extra-load and bold settings come from the user's picking
            // list configuration; an ItemInfo value of "X" turns on the item info flag.
            ProductListConfig prodconf = session.User.GetProductListConfig(ProductListTransaction.Picking);
            view.PickingList.Init(
                prodconf.Columns,
                prodconf.ItemInfo.Equals("X"),
                HardwareType.Instance.LargeScreen,
                true,
                prodconf.SortingTypeInt,
                prodconf.ExtraloadTypeInt,
                prodconf.BoldTextBool, 
                false);

            // With this user parameter active, activating a row or clicking a column copies the
            // row's material number into the barcode field. Otherwise the list gets no handlers at
            // all.
            if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST")) {
                view.PickingList.SetHandler(
                    new EventHandler(ItemActivate),
                    new System.Windows.Forms.ColumnClickEventHandler(ColumnClick),
                    null
                );
            } else {
                view.PickingList.SetHandler(null, null, null);
            }
        }

        /// <summary>
        /// Handels the ColumnClick-Event from ProductList
        /// </summary>
        public void ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
            // The material number only fills the barcode field; nothing is processed until OK or
            // Enter triggers OkClicked.
            view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();
        }
        /// <summary>
        /// Handels the ItemActivate-Event from ProductList
        /// </summary>
        public void ItemActivate(object sender, EventArgs e) {
            view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();
        }

        /// <summary>
        /// Maps the columnsnames to the view.
        /// </summary>
        protected void SetColumnTitles() {
            view.PickingList.SetHeaderTitle(ProductListColumnType.Product, manager.GetString("PRODUCT"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.Material, manager.GetString("MATERIAL"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.QuantityActual, manager.GetString("PICKED"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.QuantityOrdered, manager.GetString("REQUIRED"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.Unit, manager.GetString("UNIT"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.LabelSize, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.LabelUnit, manager.GetString("LABEL_UNIT"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.ItemType, manager.GetString("ITEM_TYPE"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.StockType, manager.GetString("STOCK_TYPE"));
            view.PickingList.SetHeaderTitle(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
        }

        /// <summary>
        /// </summary>
        protected void InitPickables()
        {
            // Rebuilds the list from session state. It is called after nearly every scan, error
            // and completion, so the list always reflects the current DeliveryToProcess.
            view.SetInputFocus();
            SetScanner(true);
            if (session.ScannedDeliverable is Shipment)
            {
                Shipment shipment = session.ScannedDeliverable as Shipment;

                // With no delivery chosen yet, the picked deliveries are walked in order. The
                // first one not yet in ProcessedDeliveries gets the already-picked dialog and
                // becomes the current delivery. Setting alreadyPicked to null ends the loop.
                // Example: deliveries A and B are both picked and A was completed earlier, so A is
                // in ProcessedDeliveries; the walk skips A and selects B.
                if (session.DeliveryToProcess == null)
                {
                    Delivery alreadyPicked = shipment.GetFirstPicked();
                    while (alreadyPicked != null)
                    {
                        if (!shipment.ProcessedDeliveries.Contains(alreadyPicked))
                        {
                            this.ShowAlreadyPickedDialog(alreadyPicked);
                            session.DeliveryToProcess = alreadyPicked;
                            alreadyPicked = null;
                        } else {
                            alreadyPicked = shipment.GetNextPicked(alreadyPicked);
                        }
                    }
                }
                if (session.DeliveryToProcess == null)
                {
                    // If no picked delivery is pending, the first open P2P delivery is taken. This
                    // can also stay null.
                    session.DeliveryToProcess = shipment.GetFirstOpenP2P();
                }
                // mass-products
                HandleMassProducts();
                if (session.DeliveryToProcess == null)
                {
                    List<IProductItem> items = new List<IProductItem>();

                    // PickingProcess is set the first time, so the already-picked dialog for the
                    // whole shipment appears only once per shipment.
                    if (shipment.IsPicked && !shipment.PickingProcess)
                    {
                        shipment.PickingProcess = true;
                        this.ShowAlreadyPickedDialog(shipment);
                    }

                    // With no single delivery selected, the list shows the shipment's aggregated
                    // quantity entries. Each row's status comes from the product when it is known,
                    // otherwise from the cached entry. Rows with an unknown product pass the
                    // second check once their status matches.
                    foreach (DictionaryEntry di in ((Shipment)session.ScannedDeliverable).ItemCollection.Items) {
                        QuantityCacheItem qci = di.Value as QuantityCacheItem;
                        Product prod = session.GetProduct(qci.MatNr);
                        Status stat = prod != null ? new Status(prod) : qci.Status;

                        if (stat.Equals(status))
                        {
                            if ( prod == null || prod.IsTracked || prod.IsUntracked ) {
                                items.Add(qci);
                            }
                        }
                    }

                    view.SetItems(items);
                }
                else
                {
                    InitDeliveryItemList(session.DeliveryToProcess.Items);
                }
            }
            else if (session.ScannedDeliverable is Delivery)
            {
                HandleMassProducts();
                // The dialog is shown only while PickingProcess is still false. The flag is set
                // after the list is built, so later rebuilds skip the dialog.
                if ((session.ScannedDeliverable as Delivery).IsPicked && !(session.ScannedDeliverable as Delivery).PickingProcess)
                {
                    this.ShowAlreadyPickedDialog(session.ScannedDeliverable);
                }
                InitDeliveryItemList(((Delivery) session.ScannedDeliverable).Items);
                (session.ScannedDeliverable as Delivery).PickingProcess = true;
            }

            if (session.DeliveryToProcess != null) {
                // The header shows the delivery number while one delivery is being worked on.
                // Otherwise it shows the tour or delivery number of the scanned deliverable.
                Navigator.ActionText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER") + " " + session.DeliveryToProcess.Number;
            } else {
                Navigator.ActionText = session.ScannedDeliverable is Shipment
                    ? manager.GetString("TOUR") + " " + session.ScannedDeliverable.Number
                    : manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER") + " " + session.ScannedDeliverable.Number;
            }
            SetInputFocus();
        }

        /// <summary>
        /// </summary>
        protected void HandleMassProducts()
        {
            try
            {
                // Books the scanned untracked material onto the current delivery if there is one,
                // otherwise onto the scanned deliverable. It passes "02" when the product is full
                // and "01" otherwise.
                IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;

                AddUntracked2DeliverableOperation addUntracked2DeliverableOperation =
                    new AddUntracked2DeliverableOperation();
                AddUntracked2Deliverable cmd =
                    new AddUntracked2Deliverable(
                        addUntracked2DeliverableOperation,
                        deliverable,
                        session.ScannedUntracked,
                        session.ScannedUntracked.Product.IsFull ? "02" : "01");

                WorkflowController workflowController = new WorkflowController(cmd);
                workflowController.Process(false);
            }
            catch (ActionAbortedException)
            {
            }
            catch (Exception ex)
            {
                log.Error("APickContainerListAction - InitPickables", ex);
            }
        }

        /// <summary>
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            // A hardware scan takes the same path as typing the code and pressing OK.
            view.Barcode = barcode;
            OkClicked();
        }

        /// <summary>
        /// </summary>
        protected void OkClicked()
        {
            // The barcode is copied before the field is cleared, because HandleNoContainerFound
            // needs the original value.
            string barcode = view.Barcode;
            try
            {
                ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
                // The last flag is true when the ALLOW_UNTRACKED_TRACKED_EMPTY parameter has any
                // non-empty value.
                ContainerScanned containerScanned = new ContainerScanned(
                    containerScannedOperation, view.Barcode, ContainerType.None, string.Empty, false, !session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty));


                view.Barcode = string.Empty;

                WorkflowController workflowController = new WorkflowController(containerScanned);
                workflowController.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // Every scan failure rebuilds the list and ends the handler; no container
                // processing follows.
                InitPickables();
                return;
            }
            catch (WasConnectionErrorException)
            {
                InitPickables();
                return;
            }
            catch (NoContainerFoundException)
            {
                // handle empty containermanagement
                if (!HandleNoContainerFound(barcode))
                {
                    InitPickables();
                }
                return;
            }
            catch
            {
                InitPickables();
                return;
            }

            // The ContainerScanned workflow leaves its result in the session. A container is
            // processed below; if no container was found but an untracked material was, quantity
            // entry is opened instead.
            IContainer container = session.ScannedContainer;
            if (container != null)
            {
                // A container with stock type "2" is accepted only for a current delivery marked
                // as stock, stock CC or component. With no current delivery it is always rejected.
                if (container.StockType.Equals("2"))
                {
                    bool isIllegal = false;
                    if (session.DeliveryToProcess == null)
                    {
                        isIllegal = true;
                    }
                    else
                    {
                        if (!session.DeliveryToProcess.IsStock && !session.DeliveryToProcess.IsStockCC && !session.DeliveryToProcess.IsComponent)
                        {
                            isIllegal = true;
                        }
                    }
                    if (isIllegal)
                    {
                        BabelDialog.Show(manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));
                        InitPickables();
                        return;
                    }
                }

                IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                validator.Validate(Transactions.Picking);
                // Validation errors go to ErrorsHandled, checked against the current delivery or
                // the scanned deliverable. A false result stops the pick. GotoMdmException leaves
                // without rebuilding the list.
                if (validator.HasErrors)
                {
                    try
                    {
                        if(! ErrorsHandled(session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess, 
                            validator.Errors, Transactions.Picking, container))
                        {
                            InitPickables();
                            return;
                        }
                    }
                    catch(GotoMdmException)
                    {
                        return;
                    }
                }
                InitContainer(container);
                return;
            }
            else 
            {
                // not containable material because it's management is untracked 
                // (like isiflex / power packs)
                if (session.ScannedUntracked != null)
                {
                    // If neither a container nor an untracked material was found, nothing further
                    // happens.
                    Navigate("glEnterQuantityView");
                }
            }
        }

        /// <summary>
        /// </summary>
        protected void CompleteClicked()
        {
            // Users without the complete-picking right may still finish locally, but nothing is
            // booked and a warning is shown.
            bool isValidTransaction =
                session.User.Credentials.IsValidTransaction(Transactions.CompletePicking);
            if (session.ScannedDeliverable is Shipment)
            {
                if (session.DeliveryToProcess == null)
                {
                    if (isValidTransaction)
                    {
                        // A failed shipment booking keeps the user on the screen with a rebuilt
                        // list.
                        if (!session.PickShipment((Shipment)session.ScannedDeliverable))
                        {
                            InitPickables();
                            return;
                        }
                    }
                }
                else
                {
                    // The delivery is marked picked locally when it was booked, or when the user
                    // has no right to book it. It is added to ProcessedDeliveries so that the next
                    // InitPickables walk skips it and moves on to the next delivery. This branch
                    // always returns, so the screen stays open for further deliveries.
                    if (
                        (isValidTransaction && session.PickDelivery(session.DeliveryToProcess))
                        || !isValidTransaction
                        )
                    {
                        session.DeliveryToProcess.SetPicked();
                        
                        (session.ScannedDeliverable as Shipment).ProcessedDeliveries.Add(session.DeliveryToProcess);
                        session.DeliveryToProcess = null;
                        InitPickables();
                    }

                    if (!isValidTransaction)
                    {
                        BabelDialog.Show(manager.GetString("WARNING_PICKING_NOT_SAVED"), string.Empty);
                    }
                    return;
                }
            }
            else if (session.ScannedDeliverable is Delivery)
            {
                if (isValidTransaction)
                {
                    if (!session.PickDelivery((Delivery)session.ScannedDeliverable))
                    {
                        this.InitPickables();
                        return;
                    }
                }
            }

            // Reached for a whole shipment or a single delivery; it clears the current delivery
            // and leaves the screen.
            if (!isValidTransaction)
            {
                BabelDialog.Show(manager.GetString("WARNING_PICKING_NOT_SAVED"), string.Empty);
            }

            session.DeliveryToProcess = null;
            Navigator.HistoryStepBack();
        }

        /// <summary>
        /// </summary>
        protected void SwitchContainerClicked()
        {
            // A status of "02" opens the empty-container list; any other status opens the
            // full-container list.
            if (status.Equals("02"))
            {
                Navigate("pickEmptyContainerListView");
                return;
            }
            Navigate("pickFullContainerListView");
        }

        /// <summary>
        /// </summary>
        private void InitContainer(IContainer container)
        {
            try
            {
                PickContainerOperation pickContainerOperation =
                    new PickContainerOperation();
                PickContainer cmd = null;
                // The pick is booked against the current delivery when one is set, otherwise
                // against the scanned shipment or delivery. This action is passed into the command
                // as well.
                if (session.DeliveryToProcess != null)
                {
                    cmd = new PickContainer(
                            pickContainerOperation,
                            session.DeliveryToProcess,
                            container,
                            status,
                            this, false);
                }
                else
                {
                    cmd = new PickContainer(
                            pickContainerOperation,
                            session.ScannedDeliverable,
                            container,
                            status,
                            this, false);
                }

                WorkflowController workflowController = new WorkflowController(cmd);
                workflowController.Process(false);

                // The list is rebuilt only when the pick succeeds; the exception paths below
                // decide the next step on their own.
                InitPickables();
            }
            catch (PalletisedContainerScannedException pe)
            {
                PalletDialogResult result = pe.Result;
                if (result == PalletDialogResult.GoPalletise)
                {
                    // The navigator mark is set before the pallet scan screen is opened.
                    Navigator.SetMark();

				    // A cylinder is palletised through its own pallet; otherwise the scanned
				    // container itself is taken as the pallet.
				    Pallet pl = container is Cylinder ?
                        (container as Cylinder).Pallet : container as Pallet;

                    session.Palletisation = new BO.Palletisation(pl);
                    Navigate("palletScanCylindersView");
                }
                else
                {
                    InitPickables();
                    return;
                }
            }
            catch (ContainerNotNeededException)
            {
                // The scanned container is not needed, so the user is sent to product selection.
                Navigate("pickSelectProductView");
            }
            catch (GotoMdmException)
            {
            }
            catch(Exception e)
            {
                log.Error("APickContainerList - InitContainer", e);
            }
        }

        /// <summary>
        /// </summary>
        public override void CancelClicked()
        {
            // Only a Yes answer cancels. It clears the current delivery before the base cancel
            // logic runs.
            DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"),
                string.Empty, MessageBoxButtons.YesNo);
            switch (result)
            {
                case DialogResult.Yes:
                    session.DeliveryToProcess = null;
                    base.CancelClicked();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// </summary>
        private void ShowAlreadyPickedDialog(IDeliverable deliverable)
        {
            // A delivery with nothing picked needs no warning. Shipments always continue.
            if (deliverable is Delivery && !((Delivery)deliverable).HasAnythingPicked)
            {
                return;
            }

            // With ALERT_DELIVERABLE_PICKED inactive, the result is OK; the default case then
            // returns and the existing picking is kept. Yes clears the picking of the shipment or
            // delivery, and No keeps it.
            DialogResult result =
                session.User.ParameterActive("ALERT_DELIVERABLE_PICKED") ?
                BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_OR_SHIPMENT_ALREADY_PICKED"), deliverable.Number),
                                    string.Empty, MessageBoxButtons.YesNo)
                :
                DialogResult.OK;
            switch (result)
            {
                case DialogResult.Yes:
                    if (deliverable is Shipment)
                    {
                        (deliverable as Shipment).ClearPicking();
                    }
                    else
                    {
                        (deliverable as Delivery).ClearPicking();
                    }
                    break;
                case DialogResult.No:
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// </summary>
        private void InitDeliveryItemList(List<IItem> items)
        {
            List<IProductItem> list = new List<IProductItem>();

            // Each entry must be a DeliveryItem, because the foreach casts every element and
            // throws on any other type.
            foreach (DeliveryItem di in items)
            {
                Status stat = di.Product != null ? new Status(di.Product) : new Status(di.Status);
                
                if (
                    // OK, when material status with this status
                    stat.Equals(status) 
                    || 
                    // OK, when user has explicitly chosen task "empties" and material is tracked
                    ( // but not "PowerPack" or "isiFlex"
                      di.Product != null && !di.Product.IsFull && !di.Product.IsEmpty
                    )
                )
                {
                    // Returns, claims and service-offline or service-online products are never
                    // listed, even when the status matches.
                    if(!di.IsAnyReturn && !di.IsClaim && (di.Product == null || (!di.Product.IsServiceOffline && !di.Product.IsServiceOnline)))
                    {
                        list.Add(di);
                    }
                }
            }
            view.SetItems(list);
        }

    }
}
