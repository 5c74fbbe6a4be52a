/*
 * Drives the screen for starting a new delivery. Perform labels the view, wires its buttons and
 * the Enter and Escape keys, then InitData fills the sales document type list and the organisation
 * fields from the session user and plant. A customer number comes from typing, from the online
 * search workflow or from a scanned barcode. OkClicked checks the input, maps the chosen list
 * entry to the type, order reason and foc flag it sends, and runs the CreateDelivery workflow. On
 * success it moves to a view chosen by session.SelectedDelivery; every failure path re-enables the
 * scanner and stays on this screen.
 */
using System;

using Vallalor.Babel.BO;

using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class DeliveryCreateDeliveryAction : AContainerAction
    {
        /// <summary>
        /// Order reason sent for list entry "66". Each InitData resets it to empty, and fills it
        /// from the user parameter DELIVERY_EC_SALES_OFFICE only when online with ALLOW_CASH_SALES
        /// active.
        /// </summary>
        private String ecSalesOffice;
        protected DeliveryCreateDeliveryView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        protected static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Hides this view and turns the scanner off before Navigator.Call shows the next view.
        /// </summary>
        public override void Navigate(string nextView)
        {
            this.view.Hide();
            SetScanner(false);
            Navigator.Call(nextView);
        }
        
        /// <summary>
        /// Runs on every entry to the screen and resets all data through InitData. Navigator holds
        /// a single Enter handler and a single Escape handler, so both are assigned here each time.
        /// </summary>
        public override void Perform(BabelView view)
        {
            this.view = view as DeliveryCreateDeliveryView;

            Navigator.ActionText = this.manager.GetString("DELIVERY_INFO");

            this.view.CustomerNoLabelText = this.manager.GetString("CUSTOMERNUMBER");
            this.view.PlantLabelText = this.manager.GetString("PLANT");
            this.view.SalesOrganisationLabelText = this.manager.GetString("SALES_ORGANISATION");
            this.view.DistributionChannelLabelText = this.manager.GetString("VTWEG");
            this.view.DivisionLabelText = this.manager.GetString("DIVISION");
            this.view.SalesDocumentTypeLabelText = this.manager.GetString("SALES_DOCUMENT_TYPE");
            this.view.CustomerPoDateLabelText = this.manager.GetString("CUSTOMER_ORDER_DATE");
            this.view.CustomerPoNumberLabelText = this.manager.GetString("CUSTOMER_ORDER_NUMBER");
            this.view.OkButtonText = this.manager.GetString("OK");
            // The null check makes the subscriptions happen once per view instance, so entering
            // again does not add a second handler and run OkClicked twice per click.
            if (this.view.SearchCustomerButtonClicked == null)
            {
                this.view.SearchCustomerButtonClicked += new DeliveryCreateDeliveryView.SearchCustomerButtonClickedEventHandler(this.SearchCustomerClicked);
                this.view.OkButtonClicked += new DeliveryCreateDeliveryView.OkButtonClickedEventHandler(this.OkClicked);
            }

            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);

            this.view.Show();
            // Offline the customer field is a combo and the search button is hidden; online it is
            // free text with search shown.
            this.view.CustomerIsCombo = !session.BabelIsOnline;
            this.view.SearchCustomerVisible = session.BabelIsOnline;
            this.view.CustomerIsEnabled = true;
            this.view.SetInputFocus();
            // InitData must run after CustomerIsCombo is set, because its last step reads that
            // value to set the scanner.
            InitData();
        }

        /// <summary>
        /// Builds the type list in a fixed order. "01" is first and preselected, "02" is always
        /// last, and the other types are added only when online and permitted. Offline the list is
        /// therefore just 01 and 02. Online with every option it is 01, 06, 66, 11, 09, 13, 02, and
        /// "66" appears only when the sales office parameter is non-empty.
        /// </summary>
        protected virtual void InitData()
        {
            ecSalesOffice = string.Empty;
            this.view.ClearSalesDocumentTypes();

            SalesDocumentType type = new SalesDocumentType("01");
            this.view.AddSalesDocumentType(type);
            this.view.SalesDocumentType = type;

            if (session.BabelIsOnline && session.User.ParameterActive("ALLOW_CASH_SALES"))
            {
                type = new SalesDocumentType("06");
                this.view.AddSalesDocumentType(type);

                ecSalesOffice = session.User.GetParameterValue("DELIVERY_EC_SALES_OFFICE");
                // "66" needs a sales office value, because OkClicked sends that value as the order
                // reason for it.
                if (!String.Empty.Equals(ecSalesOffice))
                {
                    type = new SalesDocumentType("66");
                    this.view.AddSalesDocumentType(type);
                }
            }
            if (session.BabelIsOnline && session.User.ParameterActive("ALLOW_RETURN_EMPTIES"))
            {
                type = new SalesDocumentType("11");
                this.view.AddSalesDocumentType(type);
            }
            if (session.BabelIsOnline && session.User.ParameterActive("ALLOW_BLANK_VOUCHERS"))
            {
                type = new SalesDocumentType("09");
                this.view.AddSalesDocumentType(type);
            }
            // This option depends on a transaction permission in the user's credentials, not on a
            // user parameter.
            if (session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Transactions.OnlineDeliveryCreateFreeOfCharge))
            {
                type = new SalesDocumentType("13");
                this.view.AddSalesDocumentType(type);
            }

            type = new SalesDocumentType("02");
            this.view.AddSalesDocumentType(type);

            this.view.CustomerNumber = String.Empty;
            this.view.SalesOrganisation = session.User.VkOrg;
            this.view.Plant = session.Plant.Werks;
            this.view.DistributionChannel = session.User.VtWeg;
            this.view.Division = session.User.SpArt;
            this.view.CustomerPoNumber = String.Empty;
            this.view.CustomerPoDate = String.Empty;

            SetScanner(!this.view.CustomerIsCombo);
        }

        /// <summary>
        /// Runs the SearchCustomer workflow with the typed number as its starting value. On abort,
        /// focus returns to the input and the field keeps its text. Otherwise
        /// session.FoundCustomerNumber is written back through StringUtil.CutLeadingZeros.
        /// </summary>
        protected void SearchCustomerClicked()
        {
            try
            {
                SearchCustomerOperation searchOperation = new SearchCustomerOperation();
                ICommand searchCommand = new SearchCustomer(searchOperation, this.view.CustomerNumber, String.Empty);
                WorkflowController cSearchWorkflow = new WorkflowController(searchCommand);
                cSearchWorkflow.Process();
            }
            catch (ActionAbortedException)
            {
                this.view.SetInputFocus();
                return;
            }
            this.view.CustomerNumber = StringUtil.CutLeadingZeros(session.FoundCustomerNumber);
        }

        /// <summary>
        /// The customer number must be non-empty. A non-empty PO date must then pass
        /// StringUtil.ConvertDate, and its result replaces the typed date in the view, so
        /// CreateDelivery receives the converted form. A bad date shows the value carried by the
        /// exception and keeps the screen open.
        /// </summary>
        protected virtual void OkClicked()
        {
            if (this.view.CustomerNumber.Equals(String.Empty))
            {
                BabelDialog.Show(manager.GetString("ERROR_INVALID_CUSTOMERNUMBER"));
                return;
            }
            if (!this.view.CustomerPoDate.Equals(String.Empty))
            {
                try
                {
                    this.view.CustomerPoDate = StringUtil.ConvertDate(this.view.CustomerPoDate);
                }
                catch (WrongDateFormatException ex)
                {
                    BabelDialog.Show(this.manager.GetString("WRONG_DATE_FORMAT") + ": " + ex.Date);
                    log.Debug("DeliveryCreateDeliveryAction - invalid CustomerPoDate", ex);
                    this.SetScanner(true);
                    return;
                }
            }
            
            // Two entries are not sent as they stand. "66" goes out as "06" with ecSalesOffice as
            // order reason instead of the user's VkBur. "13" goes out as "01" with foc true.
            // Example: choosing "13" gives selDocType "01", orderReason VkBur, foc true; any other
            // entry is sent unchanged with VkBur and foc false.
            try
            {
                string orderReason = this.session.User.VkBur;
                string selDocType = this.view.SalesDocumentType.Type;
                bool foc = false;
                if (this.view.SalesDocumentType.Type.Equals("66"))
                {
                    selDocType = "06";
                    orderReason = this.ecSalesOffice;
                }
                else if (this.view.SalesDocumentType.Type.Equals("13"))
                {
                    selDocType = "01";
                    foc = true;
                }

                CreateDeliveryOperation cdOperation = new CreateDeliveryOperation();
                ICommand cdCommand = new CreateDelivery(cdOperation,
                    true,
                    this.view.CustomerNumber,
                    this.view.Plant,
                    this.view.SalesOrganisation,
                    this.view.DistributionChannel,
                    this.view.Division,
                    selDocType,
                    orderReason,
                    this.view.CustomerPoNumber,
                    this.view.CustomerPoDate,
                    foc);

                WorkflowController cdWorkflow = new WorkflowController(cdCommand);
                cdWorkflow.Process();
            }
            catch (InvalidCustomerNumberException ex)
            {
                // The dialog is shown only when the exception carries a message.
                if (ex.Message != String.Empty)
                    BabelDialog.Show(ex.Message);
                this.SetScanner(true);
                return;
            }
            catch (ActionAbortedException)
            {
                this.SetScanner(true);
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is only logged; the user stays here with the scanner on.
                log.Error("DeliveryCreateDeliveryAction - OkClicked", ex);
                this.SetScanner(true);
                return;
            }

            // The next view depends on session.SelectedDelivery as read after the workflow. Claim
            // or blank voucher deliveries go to the claim data view, all others to the main
            // delivery view.
            if (this.session.SelectedDelivery.IsClaim || this.session.SelectedDelivery.IsBlankVoucher)
            {
                this.Navigate("deliveryEnterClaimDataView");
            }
            else
            {
                this.Navigate("deliveryMainView");
            }
        }

        protected override void BarcodeScanned(string barcode)
        {
            // With SCAN_CONTAINER4CUSTOMER_NO active, the barcode is treated as a container. The
            // customer number is the scanned container's LockNumber, or its CustomerNumber when
            // that is empty, and any exception is ignored without a message. Otherwise the raw
            // barcode becomes the customer number.
            if (session.User.ParameterActive("SCAN_CONTAINER4CUSTOMER_NO"))
            {
                log.Debug("Barcode 4 customer scanned: " + barcode);
                try
                {
                    ContainerScannedOperation op = new ContainerScannedOperation();
                    ContainerScanned command = new ContainerScanned(op, barcode, ContainerType.None, "X", true);

                    WorkflowController scWorkflow = new WorkflowController(command);
                    scWorkflow.Process(false);
                    this.view.CustomerNumber = session.ScannedContainer.LockNumber;
                    if (this.view.CustomerNumber.Equals(String.Empty))
                        this.view.CustomerNumber = session.ScannedContainer.CustomerNumber;

                }
                catch (Exception) { /* ignore */ }
            }
            else
                this.view.CustomerNumber = barcode;
            this.SetScanner(true);
        }
    }
}
