/*
 * Shows the data of the scanned cylinder on a view and sends the user onward when a button is
 * pressed. Perform sets the label texts and attaches the button handlers once per view instance.
 * InitData then reads the cylinder from the session and fills the fields. If the scanned barcode
 * differs from the cylinder's, InitData also runs a barcode change workflow. OkClicked picks the
 * next step from the session's current transaction, and the other handlers go straight to a fixed
 * view. Navigate hides the view and releases the session lock on the cylinder unless the target
 * view goes on working with it.
 */
using System;

using Vallalor.Babel.View;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class MdmShowCylinderDataAction : AbstractAction
    {
        /// <summary>
        /// Resource strings and the session come from singletons, so every instance of this action
        /// works on the same session state.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Set by Perform by casting the view passed in; it stays null if that view is not an
        /// MdmShowCylinderDataView.
        /// </summary>
        private MdmShowCylinderDataView view;
        /// <summary>
        /// Read from the session by InitData and used by Navigate to release the container lock; it
        /// is null until InitData has found a cylinder.
        /// </summary>
        private Cylinder cylinder;


        #region implementation

        /// <summary>
        /// Hides the view, then releases the session lock on the cylinder unless the target is one
        /// of the four views named here, which go on working with the same cylinder and keep the
        /// lock. A null cylinder skips the unlock.
        /// </summary>
        public override void Navigate(string nextView)
        {
            view.Hide();
            if (nextView != "mdmScanContainerView"
                && nextView != "mdmInputCylinderDataView"
                && nextView != "mdmChangeBarcodeView"
                && nextView != "mdmShowProcessingInfoView")
            {
                //if a command was not issued...
                if (cylinder != null) session.UnlockContainer(cylinder);
            }
            // Navigation happens only after the unlock, so the next view starts with the container
            // already released.
            Vallalor.Babel.Navigation.Navigator.Call(nextView);
        }

        public override void Perform(Vallalor.Babel.Controls.BabelView view)
        {
            this.view = view as MdmShowCylinderDataView;
            // The scanner is switched off while the cylinder data is on screen.
            ScannerFactory.GetScanner().Enable(false);
            Navigator.ActionText = string.Empty;


            // Every label and button caption is taken from the resource manager, so the texts
            // follow the current language.
            this.view.BarcodeNoLabelText = manager.GetString("BARCODENUMMER");
            this.view.ContainerTypeLabelText = manager.GetString("CYLINDERTYPE");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.OwnerLabelText = manager.GetString("OWNER");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
            this.view.ManufacturerLabelText = manager.GetString("MANUFACTURER");
            this.view.ManufacturerNoLabelText = manager.GetString("MANUFACTURERNR");
            this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
            this.view.FillingPressureLabelText = manager.GetString("WORKINGPRESSURE");
            this.view.RealVolumeLabelText = manager.GetString("CAPACITY");
            this.view.WeightLabelText = manager.GetString("WEIGHT");
            this.view.TareLabelText = manager.GetString("TARA1");
            this.view.ManufacturerDateLabelText = manager.GetString("MANUFDATE");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");

            this.view.OkButtonText = manager.GetString("OK");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            this.view.ChangeDataButtonText = manager.GetString("CHANGEDATA");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");


            // The same view object can be shown again. Checking the OK handler for null keeps all
            // five handlers from being attached a second time, which would run each click twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new MdmShowCylinderDataView.OkButtonClickedEventHandler(OkClicked);
                this.view.WorkInfoButtonClicked += new MdmShowCylinderDataView.WorkInfoButtonClickedEventHandler(WorkClicked);
                this.view.ChangeBarcodeButtonClicked += new MdmShowCylinderDataView.ChangeBarcodeButtonClickedEventHandler(ChangeBarcodeClicked);
                this.view.ChangeDataButtonClicked += new MdmShowCylinderDataView.ChangeDataButtonClickedEventHandler(ChangeDataClicked);
                this.view.MaintainMessageButtonClicked += new MdmShowCylinderDataView.MaintainMessageButtonClickedHandler(MaintainMessageClicked);
            }

            // Both edit buttons are shown by default and hidden only in the Testing transaction.
            // In Testing the user therefore cannot open the barcode or data edit views from these
            // buttons.
            this.view.ChangeBarcodeVisible = this.view.ChangeDataVisible = true;
            if (session.Transaction.Transaction == Transactions.Testing)
            {
                this.view.ChangeBarcodeVisible = this.view.ChangeDataVisible = false;
            }

            // While this view is active, the escape key is routed to CancelClicked.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            // The barcode is set before InitData runs; InitData sets it again and may reset it if
            // a barcode change fails.
            this.view.Barcode = session.Barcode;
            // InitData must run before Show so that the view opens with its fields filled.
            InitData();
            this.view.Show();
        }

        /// <summary>
        /// Copies the scanned cylinder into the view. With no scanned cylinder it shows an error,
        /// steps back in the history and returns without filling any field.
        /// </summary>
        protected void InitData()
        {
            cylinder = (Cylinder)session.ScannedCylinder;
            if (cylinder == null)
            {
                BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedGenericContainer is null");
                Navigator.HistoryStepBack();
                return;
            }
            view.Barcode = session.Barcode;
            // pd is assigned inside the conditions below, so the first branch whose product has a
            // description in the UI language wins.
            ProductDescription pd = null;

            // Example: MatNrFull 1234 and MatNrEmpty 5678, with both products present and a
            // full-product description in the current language, give that description and "1234
            // (5678)". If the full product has no such description, the second test fails too, and
            // the empty product's description with "5678" alone is tried. If neither product has a
            // description, both fields are left blank.
            if (cylinder.FullProduct != null && cylinder.EmptyProduct != null
                && (pd = cylinder.FullProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName)) != null)
            {
                view.ProductDescription = pd.Description;
                view.MaterialNumber = cylinder.MatNrFull + " (" + cylinder.MatNrEmpty + ")";
            }
            else
                if (cylinder.FullProduct != null
                    && (pd = cylinder.FullProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName)) != null)
            {
                view.ProductDescription = pd.Description;
                view.MaterialNumber = cylinder.MatNrFull;
            }
            else
                    if (cylinder.EmptyProduct != null
                        && (pd = cylinder.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName)) != null)
            {
                view.ProductDescription = pd.Description;
                view.MaterialNumber = cylinder.MatNrEmpty;
            }
            else
            {
                view.ProductDescription = string.Empty;
                view.MaterialNumber = string.Empty;
            }

            // SetTextOnCyl may fill the cylinder's TextOnCyl from customer data, so it must run
            // before the text is copied to the view.
            SetTextOnCyl();
            view.TextOnCyl = cylinder.TextOnCyl;

            view.ManufacturerId = cylinder.ManufacturerId;
            view.ManfacturerName = session.GetManufacturerName(cylinder.ManufacturerId);
            view.ManufCylNr = cylinder.ManufCylNr;
            // A zero or -1 in these numeric fields is shown as a blank field; see SetValidDecimal.
            view.WorkingPressure = SetValidDecimal(cylinder.WorkingPressure);
            view.WaterCapa = SetValidDecimal(cylinder.WaterCapa);
            view.Weight = SetValidDecimal(cylinder.Weight);
            view.ActualTare = SetValidDecimal(cylinder.ActualTare);
            view.ManufDate = cylinder.ManufDate;
            view.NextImpDate = cylinder.NextImpDate;
            view.StampedFor = cylinder.StampedFor;
            view.CustomerNumber = cylinder.CustomerNumber;

            // Shown as the translated word for full or empty, in parentheses.
            view.ContainerStatus = cylinder.IsFull ? "(" + manager.GetString("FULL") + ")" : "(" + manager.GetString("EMPTY") + ")";
            view.ContainerNumb = cylinder.ContainerNumb;
            view.ContainerDescription = cylinder.GetNameString();
            view.SetInputFocus();

            // The session barcode is the one just scanned. When it differs from the barcode stored
            // on the cylinder, the cylinder is changed to it through the workflow.
            if (!cylinder.Barcode.Equals(session.Barcode))
            {
                // update barcode in case parentcontainer is scanned
                string oldBarcode = cylinder.Barcode;
                try
                {
                    ChangeBarcodeOperation op = new ChangeBarcodeOperation();
                    ChangeBarcode command = new ChangeBarcode(op, cylinder, session.Barcode);
                    WorkflowController ctrl = new WorkflowController(command);
                    ctrl.Process(false);
                }
                catch (BarcodeChangeFailedException)
                {
                    // When the change is refused, the cylinder, the session and the view all go
                    // back to the old barcode, so the three agree again.
                    cylinder.Barcode = session.Barcode = view.Barcode = oldBarcode;
                }
                catch (Exception ex)
                {
                    // Any other failure is only reported; the barcodes are left as they were when
                    // the workflow stopped.
                    BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// replace value = 0.0 or value = -1 with ""
        /// </summary>
        private string SetValidDecimal(decimal val)
        {
            // Example: 0.0m compares equal to 0 and gives an empty string, while 200.5m gives
            // "200.5" as formatted by the current culture.
            if (val == 0 || val == -1)
                return string.Empty;
            else
                return val.ToString();
        }

        /// <summary>
        /// Chooses the next view from the session's transaction, so the same OK button ends this
        /// screen differently for each business process.
        /// </summary>
        protected void OkClicked()
        {
            switch (session.Transaction.Transaction)
            {
                case Transactions.MasterdataMaintenance:
                    Navigate("mdmScanContainerView");
                    break;
                case Transactions.Filling:
                    Navigate("fillScanBarcodeView");
                    break;
                case Transactions.Palletisation:
                    Navigate("palletScanCylindersView");
                    break;
                case Transactions.Analysis:
                    Navigate("mdmChangeBarcodeView");
                    break;
                case Transactions.Sorting:
                    Navigate("sortScanContainersView");
                    break;
                case Transactions.StockTaking:
                    Navigate("inventoryScanContainerView");
                    break;
                case Transactions.ProductRededication:
                    Navigate("sortScanContainersView");
                    break;
                // The delivery-type transactions return to the last return mark, and with no mark
                // the method does nothing. These branches bypass Navigate, so its hide and unlock
                // steps are not run from here.
                case Transactions.OnlineDelivery:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;
                case Transactions.OnlineDeliveryClaim:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;
                case Transactions.OnlineDeliveryReturn:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;
                case Transactions.TollManufacturing:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;
                case Transactions.SortingArea:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;
                // When no return mark exists, Picking falls back to the full container list.
                case Transactions.Picking:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    else
                        Navigate("pickFullContainerListView");
                    break;
                // A full container blocks the end of testing. With the ALLOW_CONTAINERSTATE_CHANGE
                // user parameter the user may confirm switching it to empty; without it, a message
                // is shown and the method stops.
                case Transactions.Testing:
                    if (session.Testing.Container.IsFull)
                    {
                        if (BabelSession.Instance.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
                        {
                            DialogResult result = BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),
                                                                                                    string.Empty,
                                                                                                    MessageBoxButtons.YesNo);
                            // Answering No leaves the container full and the user stays on this
                            // view.
                            if (result != DialogResult.Yes)
                                return;
                            else
                            {
                                // A failed switch is only logged, and the flow goes on to the
                                // testing checks below.
                                try
                                {
                                    // Switch the container from full to empty as demanded
                                    MdmSwitchContainerTypeOperation op = new MdmSwitchContainerTypeOperation();
                                    MdmSwitchContainerType command = new MdmSwitchContainerType(op, session.ScannedContainer, true);
                                    WorkflowController ctrl = new WorkflowController(command);
                                    ctrl.Process(false);
                                }
                                catch (Exception exc)
                                {
                                    log.Error("MdmShowCylinderDataAction - SwitchStatusOperation(1)", exc);
                                }
                            }
                        }
                        else
                        {
                            BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
                            return;
                        }
                    }

                    // A passed test goes to the barcode change view. Otherwise the test is
                    // completed, and only if CompleteTesting returns true is the container marked
                    // processed and the test list opened; a false result leads nowhere.
                    if (session.Testing.Passed)
                        Navigate("mdmChangeBarcodeView");
                    else
                        if (session.CompleteTesting(session.Testing))
                        {
                            session.Testing.SetContainerProcessed(session.ScannedContainer);
                            Navigate("testContainerListView");
                        }
                    break;
                // Applies the same emptying rule as Testing, but to ScannedCylinder, and failures
                // are logged at debug level.
                case Transactions.ContainerServices:
                    if (session.ScannedCylinder.IsFull)
                    {
                        if (BabelSession.Instance.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
                        {
                            DialogResult result = BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),
                                                                                                    string.Empty,
                                                                                                    MessageBoxButtons.YesNo);
                            if (result != DialogResult.Yes)
                                return;
                            else
                            {
                                try
                                {
                                    // Switch the container from full to empty as demanded
                                    MdmSwitchContainerTypeOperation op = new MdmSwitchContainerTypeOperation();
                                    MdmSwitchContainerType command = new MdmSwitchContainerType(op, session.ScannedCylinder, true);
                                    WorkflowController ctrl = new WorkflowController(command);
                                    ctrl.Process(false);
                                }
                                catch (Exception exc)
                                {
                                    log.Debug("MdmShowCylinderDataAction - SwitchStatusOperation(2)", exc);
                                }
                            }
                        }
                        else
                        {
                            BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
                            return;
                        }
                    }
                    // The cylinder is copied to ScannedContainer before the barcode change view
                    // opens.
                    session.ScannedContainer = session.ScannedCylinder;
                    Navigate("mdmChangeBarcodeView");
                    break;

                case Transactions.ContainerList:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    break;

                // A transaction without its own case goes back to the last mark, or reports that
                // the path is not implemented.
                default:
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    else
                        BabelDialog.Show("Not implemented");
                    break;
            }
        }

        /// <summary>
        /// The four handlers below go to fixed views. Processing info, barcode change and data
        /// input keep the cylinder lock in Navigate, while the messages view releases it.
        /// </summary>
        protected void WorkClicked()
        {
            Navigate("mdmShowProcessingInfoView");
        }

        protected void ChangeBarcodeClicked()
        {
            Navigate("mdmChangeBarcodeView");
        }

        protected void ChangeDataClicked()
        {
            Navigate("mdmInputCylinderDataView");
        }

        protected void MaintainMessageClicked()
        {
            Navigate("mdmContainerMessagesView");
        }

        /// <summary>
        /// Fills an empty TextOnCyl on a customer-owned cylinder with Name1 of the first customer
        /// contact that has IsAg set and a KunNr2 equal to the internal-format customer number. It
        /// changes the cylinder object itself, not the view.
        /// </summary>
        private void SetTextOnCyl()
        {
            string customerIntNr = StringUtil.ConvertCustomerNumberToInternalFormat(cylinder.CustomerNumber);
            // Text already on the cylinder is kept, and cylinders that are not customer-owned are
            // skipped.
            if (cylinder.IsCustomerOwned && cylinder.TextOnCyl.Equals(string.Empty))
            {
                Customer customer = session.GetCustomer(cylinder.CustomerNumber, string.Empty, string.Empty);
                // With no customer found or no matching contact, the text stays empty.
                if (customer != null)
                {
                    foreach (CustomerContact contact in customer.Contacts)
                    {
                        if (contact.IsAg && contact.KunNr2.Equals(customerIntNr))
                        {
                            cylinder.TextOnCyl = contact.Name1;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
