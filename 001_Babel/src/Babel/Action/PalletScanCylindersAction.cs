/*
 * Lets the user scan cylinders onto the pallet held by the session's palletisation and lists the
 * pallet's items. A scan, typed or from the scanner, runs a ContainerScanned workflow, and the
 * cylinder it leaves in the session is validated and checked against another pallet and against a
 * delivery in progress. It is then added to the palletisation and the list is rebuilt. Finish
 * saves the pallet and returns to a navigation mark or to the pallet scan view, and Break pallet
 * empties the palletisation. Most rejected scans end in SetScanner, which clears the barcode and
 * turns scanning back on.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class PalletScanCylindersAction : AContainerAction
    {

        private static readonly ILogger log = LogManager.GetLogger();
        private PalletScanCylindersView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        #region Methods

        /// <summary>
        /// Locks held by the session are released only when leaving for the pallet scan view; other
        /// targets keep them.
        /// </summary>
        public override void Navigate(string nextView)
        {
            #region implementation

            view.Hide();

            if (nextView == "palletScanPalletView")
            {
                session.UnlockAll();
            }

            Navigator.Call(nextView);

            #endregion
        }

        public override void Perform(BabelView view)
        {
            #region implementation

            this.view = view as PalletScanCylindersView;

            Palletisation palletisation = session.Palletisation;

            Navigation.Navigator.ActionText = manager.GetString("PALLETIZING_SCAN_CYLINDER_MODULE");
            SetScanner();

            this.view.OkButtonText = manager.GetString("OK");
            this.view.FinishButtonText = manager.GetString("FINISH");
            this.view.ResolveButtonText = manager.GetString("BREAK_PALLET");
            this.view.OverviewLabelText = manager.GetString("PALLETIZING_DISPLAY_PALLET_MODULE") + " " + palletisation.Pallet.ContainerNumb; 
            this.view.PalletBarcodeLabelText = manager.GetString("BARCODE") + ": " + palletisation.Pallet.Barcode;
            this.view.BarcodeLabelText = manager.GetString("BARCODE");



            // Handlers and list columns are set up only while the view has no OK handler, so a
            // view reused by a later Perform is not subscribed twice, which would run each click
            // once per subscription.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new PalletScanCylindersView.OkClickedEventHandler(EnterClicked);
                this.view.FinishButtonClicked += new PalletScanCylindersView.FinishClickedEventHandler(FinishClicked);
                this.view.ResolveButtonClicked += new PalletScanCylindersView.ResolveClickedEventHandler(ResolveClicked);

                InitColumns();
            }

            // Enter shares EnterClicked with the OK button, so both read the barcode typed into
            // the view.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);


            SetColumnTitles();
            InitPickables();
            this.view.Show();

            #endregion
        }

        protected void InitColumns()
        {          

            // The columns and list options come from the user's product list configuration for
            // palletisation; item info is enabled only when ItemInfo equals "X".
            ProductListConfig productListConfig = session.User.GetProductListConfig(ProductListTransaction.Palletisation);

            view.ProductList.Init(productListConfig.Columns, productListConfig.ItemInfo.Equals("X"), HardwareType.Instance.LargeScreen, false, productListConfig.SortingTypeInt, productListConfig.ExtraloadTypeInt, productListConfig.BoldTextBool, false);
             
        }


        protected virtual void SetColumnTitles()
        {
            #region implementation

            view.ProductList.SetHeaderTitle(ProductListColumnType.ProductCode, manager.GetString("PRODUCT"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Material, manager.GetString("MATERIAL"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Quantity, manager.GetString("QUANTITY"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.OrderedQuantity, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Unit, manager.GetString("UNIT"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.Size, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.ProductList.SetHeaderTitle(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));

            #endregion
        }

        protected void EnterClicked()
        {
            #region implementation

            OkClicked(view.Barcode);

            #endregion
        }

        /// <summary>
        /// Handles one barcode. Each catch ends the method without touching the palletisation: an
        /// empty barcode opens the container search for master data maintenance, setting a return
        /// mark, when the user has that right; an unknown container goes to HandleNoContainerFound;
        /// a wrong type shows a message naming both types; lock, mapping, connection and other
        /// errors only reset the scanner, the last after showing the message.
        /// </summary>
        protected void OkClicked(string barcode)
        {
            #region implementation

            ContainerScannedOperation operation;
            ContainerScanned command;
            WorkflowController controller;


            try
            {
                operation = new ContainerScannedOperation();
                command = new ContainerScanned(operation, barcode, ContainerType.Cylinder, string.Empty, true);
                controller = new WorkflowController(command);
                controller.Process(false);
            }
            catch (Workflow.Operation.Exceptions.EmptyBarcodeException)
            {
                // Open container scan with selecting container type cylinder
                if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
                {
                    session.SelectedContainerType = ContainerType.Cylinder;

                    Navigator.SetMark();
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    SetScanner();                    
                }

                return;
            }
            catch (Workflow.Operation.Exceptions.NoContainerFoundException)
            {
                // A true result leaves the view as the handler left it, without clearing the
                // barcode.
                if (!HandleNoContainerFound(barcode))
                {
                    SetScanner();
                }
                return;
            }
            catch (Workflow.Operation.Exceptions.WrongContainerTypeException exception)
            {
                BabelDialog.Show(String.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), exception.TypeOfContainer, manager.GetString("CYLINDER")));

                SetScanner();
                return;
            }
            catch (Workflow.Operation.Exceptions.ContainerLockedException)
            {
                SetScanner();
                return;
            }

            catch (Workflow.Operation.Exceptions.LegacyMappingException)
            {
                SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                SetScanner();
                return;
            }
            catch (System.Exception ex)
            {
                BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                SetScanner();
                return;
            }

            // The workflow leaves its result in session.ScannedCylinder; when that is null nothing
            // is added and the list is not rebuilt.
            Cylinder cylinder = session.ScannedCylinder;

            if (cylinder != null)
            {
                Vallalor.Babel.Validating.Validators.IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
                validator.Validate(Transaction.Transactions.Palletisation);

                if (validator.HasErrors)
                {
                    try
                    {
                        // A false result drops the scan; a GotoMdmException returns at once
                        // without resetting the scanner.
                        if (!ErrorsHandled(this, validator.Errors, Transaction.Transactions.Palletisation, cylinder))
                        {
                            SetScanner();
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }

                Palletisation palletisation = session.Palletisation;

                // A cylinder on a different pallet is handled by the ALLOW_ANY_PALLET_BREAK
                // parameter: when active the user may break the other pallet; when inactive but
                // holding any value, the user may extract just this cylinder from it; when empty
                // the scan is refused. Any answer but Yes drops the scan.
                if (cylinder.Pallet != null
                    && !cylinder.Pallet.Equals(palletisation.Pallet))
                {
                    if (session.User.ParameterActive("ALLOW_ANY_PALLET_BREAK"))
                    {
                        DialogResult result = BabelDialog.Show(
                            String.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode) + " "
                            + String.Format(manager.GetString("DIALOG_BREAK_OTHER_PALLET"), cylinder.Pallet.Barcode),
                            string.Empty,
                            MessageBoxButtons.YesNo);

                        switch (result)
                        {
                            case DialogResult.Yes:
                                #region break the other pallet
                                {
                                    // break pallet
                                    try
                                    {
                                        // On success the break leaves the switch and the cylinder
                                        // goes on to the delivery check and AddCylinder below.
                                        BreakPalletOperation breakOperation = new BreakPalletOperation();
                                        ICommand breakPallet = new BreakPallet(breakOperation, cylinder.Pallet, false);
                                        WorkflowController breakController = new WorkflowController(breakPallet);
                                        breakController.Process(false);
                                    }
                                    catch (Exception eb)
                                    {
                                        // A failure is logged only at debug level; the user sees
                                        // just the cleared barcode field.
                                        log.Debug("PalletScanCylindersAction - break other pallet failed", eb);

                                        SetScanner();
                                        return;
                                    }
                                    break;
                                }
                                #endregion
                            default:
                                // default = "NO"
                                SetScanner();
                                return;
                        }
                    }
                    else if (!session.User.GetParameterValue("ALLOW_ANY_PALLET_BREAK").Equals(string.Empty))
                    {
                        DialogResult result = BabelDialog.Show(
                            string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode) + " "
                            + string.Format(manager.GetString("DIALOG_EXTRACT_FROM_OTHER_PALLET"), cylinder.Pallet.Barcode),
                            string.Empty,
                            MessageBoxButtons.YesNo);

                        switch (result)
                        {
                            case DialogResult.Yes:
                                #region extract from the other pallet
                                {
                                    // extract cylinder from pallet
                                    try
                                    {
                                        // Only this cylinder is taken off the other pallet, which
                                        // otherwise stays as it was.
                                        ExtractFromPalletOperation extractFromPalletOperation = new ExtractFromPalletOperation();
                                        ICommand extractFromPalletCommand = new ExtractFromPallet(extractFromPalletOperation, cylinder.Pallet, cylinder, false);
                                        WorkflowController extractController = new WorkflowController(extractFromPalletCommand);
                                        extractController.Process(false);
                                    }
                                    catch (Exception eb)
                                    {
                                        log.Debug("PalletScanCylindersAction - extract from other pallet failed", eb);

                                        SetScanner();
                                        return;
                                    }
                                    break;
                                }
                                #endregion
                            default:
                                // default = "NO"
                                SetScanner();
                                return;
                        }
                    }
                    else
                    {
                        BabelDialog.Show(String.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode));
                        SetScanner();
                        return;
                    }                    
                }

                // Returns the number of a deliverable already holding the cylinder, or null when
                // none does.
                string deliverableNumber = CheckDeliverableProcessing(cylinder);

                // The block applies only outside the palletisation transaction; during
                // palletisation a cylinder already picked elsewhere is still added.
                if (!session.Transaction.Transaction.Equals(Transaction.Transactions.Palletisation) && deliverableNumber != null)
                {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_PICKED"), deliverableNumber));
                    SetScanner();
                    return;
                }

                try
                {
                    // When the cylinder is already on this pallet, OK removes it, so scanning it
                    // again takes it off; Cancel leaves it. A full pallet only shows a message. In
                    // each case the list is rebuilt afterwards.
                    palletisation.AddCylinder(cylinder);
                }
                catch (ContainerAlreadyPickedException)
                {
                    DialogResult response =
                        BabelDialog.Show(String.Format(manager.GetString("ERROR_CYLINDER_ALREADY_ON_PALLET"), cylinder.Barcode),
                            string.Empty, MessageBoxButtons.OKCancel);

                    switch (response)
                    {
                        case DialogResult.OK:
                            palletisation.RemoveCylinder(cylinder);
                            break;
                        case DialogResult.Cancel:
                            break;
                    }
                }
                catch (PalletIsFullException)
                {
                    BabelDialog.Show(manager.GetString("ERROR_PALLET_IS_FULL"));
                }

                InitPickables();
            }

            #endregion
        }

        /// <summary>
        /// A failed save keeps the view and resets the scanner. BackToLastMark does not go through
        /// Navigate, so returning to a mark neither hides this view here nor releases locks, while
        /// the pallet scan path does both.
        /// </summary>
        protected void FinishClicked()
        {
            #region implementation

            if (session.SaveContainer(session.Palletisation.Pallet))
            {
                if (Navigator.HasReturnMark()){
                    Navigator.BackToLastMark();
                }
                else{
                    Navigate("palletScanPalletView");
                }
            }
            else
            {
                SetScanner();
            }
            #endregion
        }

        /// <summary>
        /// Breaks the pallet in the palletisation without a confirmation dialog and then refreshes
        /// the list.
        /// </summary>
        protected void ResolveClicked()
        {
            #region implementation

            session.Palletisation.BreakPallet();

            InitPickables();

            #endregion
        }

        /// <summary>
        /// Rebuilds the whole list from the palletisation items each time, and also clears the
        /// barcode and re-enables scanning on every refresh.
        /// </summary>
        private void InitPickables()
        {
            #region implementation

            List<IProductItem> items = new List<IProductItem>();

            SetScanner();

            Palletisation palletisation = session.Palletisation;

            foreach (PalletisationItem palletisationItem in palletisation.PalletisationItems)
            {
                items.Add(palletisationItem);
            }

            view.SetItems(items);

            #endregion
        }

        /// <summary>
        /// Clears the typed barcode and focuses it before calling the base SetScanner(true), so a
        /// new scan never starts from the previous value.
        /// </summary>
        protected void SetScanner()
        {
            #region implementation

            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);

            #endregion
        }

        /// <summary>
        /// Scanner input takes the same path as a typed barcode.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            #region implementation

            OkClicked(barcode);

            #endregion
        }

        /// <summary>
        /// Checks DeliveryToProcess, falling back to ScannedDeliverable. Shipment and Inventory use
        /// their own picked check and return the deliverable number; a Delivery checks each item
        /// with ContainerIsAlreadyDelivered and returns that item's Oid instead; other kinds check
        /// each item. The type tests run in this order, so a deliverable matching an earlier test
        /// never reaches a later one.
        /// </summary>
        private string CheckDeliverableProcessing(Cylinder cylinder)
        {
            #region implementation

            IDeliverable deliverable = (session.DeliveryToProcess == null ?
                        session.ScannedDeliverable : session.DeliveryToProcess);

            if (deliverable == null)
            {
                return null;
            }

            if (deliverable is Shipment)
            {
                if ((deliverable as Shipment).ContainerIsAlreadyPicked(cylinder))
                {
                    return deliverable.Number;
                }
            }
            else if (deliverable is Inventory)
            {
                if ((deliverable as Inventory).ContainerIsAlreadyPicked(cylinder))
                {
                    return deliverable.Number;
                }
            }
            else if (deliverable is Delivery)
            {
                foreach (DeliveryItem item in deliverable.Items)
                {
                    if (item.ContainerIsAlreadyDelivered(cylinder))
                    {
                        return item.Oid;
                    }
                }
            }
            else
            {
                // The foreach casts each item to IPickable, so an item of another type throws
                // InvalidCastException.
                foreach (IPickable item in deliverable.Items)
                {
                    if (item.ContainerIsAlreadyPicked(cylinder))
                    {
                        return deliverable.Number;
                    }
                }
            }

            return null;

            #endregion
        }

        /// <summary>
        /// The cylinder type is set before the base handler runs; the return mark is set only for
        /// users allowed master data maintenance, so only they come back here.
        /// </summary>
        public override bool HandleNoContainerFound(string barcode)
        {
            #region implementation

            // Set flag for container type cylinder
            session.SelectedContainerType = ContainerType.Cylinder;

            // Set return Mark for masterdata maintenance to subsequently return to the right view
            if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
            {
                Navigator.SetMark();
            }

            return base.HandleNoContainerFound(barcode);

            #endregion
        }

        /// <summary>
        /// A return mark takes precedence over the default cancel, so a user who came here from
        /// master data maintenance is sent back there.
        /// </summary>
        public override void CancelClicked()
        {
            #region implementation

            // Return to last mark if set by masterdata maintenance if pressing on nokia clear button
            if (Navigator.HasReturnMark())
            {
                Navigator.BackToLastMark();
            }
            else
            {
                // Default handling                
                base.CancelClicked();
            }

            #endregion
        }

        #endregion
    }
}
