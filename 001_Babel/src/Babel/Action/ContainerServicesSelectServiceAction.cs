/*
 * Lets the user build the list of services for the container-services session, by typing or
 * scanning a code, and shows the services already added. On continue it stores the entered test
 * date and moves on to the container scan view. Perform sets up texts, key handlers and the list,
 * clears the input, and calls InitData. InitData switches the scanner on and refills the list from
 * session.ContainerServices.Services. OkClicked looks the code up first among
 * session.OnlineExtraServices and then through session.GetHardware, adds the match through a
 * ContainerServicesAddService workflow, and refreshes the list. All state is shared through the
 * BabelSession singleton.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Config;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using System;
using System.Collections.Generic;
namespace Vallalor.Babel.Action {
    public class ContainerServicesSelectServiceAction : AContainerAction {

        private static readonly ILogger log = LogManager.GetLogger();

        #region fields

        // Resource manager instance
        private BabelResourceManager manager = BabelResourceManager.Instance;

        // Session instance
        private BabelSession session = BabelSession.Instance;

        // view
        private ContainerServicesSelectServiceView view;

        #endregion

        /// <summary>
        /// Change view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView) {
            // The current view is hidden before the navigator calls the next one.
            view.Hide();
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="view">view</param>
        public override void Perform(BabelView view) {
            Navigator.ActionText = manager.GetString("CONTAINER_SERVICES");
            this.view = view as ContainerServicesSelectServiceView;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.ContinueButtonText = manager.GetString("PROCEED");
            this.view.CancelButtonText = manager.GetString("END");
            // The label joins two resource strings with a slash between them.
            this.view.ServiceLabelText = manager.GetString("SPECIALSERVICES_LABEL_SERVICES") + "/" + manager.GetString("MATERIAL");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");
            // Handlers and list columns are set up only while the OK event has no subscriber. That
            // is the first Perform on this view instance, so repeated calls do not attach the
            // handlers twice. The three events are wired together, so checking one of them stands
            // for all.
            if (this.view.OkButtonClickedEvent == null) {
                this.view.OkButtonClickedEvent += OkClicked;
                this.view.ContinueButtonClickedEvent += ContinueClicked;
                this.view.CancelButtonClickedEvent += CancelClicked;
                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                // The short-number column gets width 50 and the description column gets 0, as
                // passed to ContainerListColumn.
                columns.Add(new ContainerListColumn(ContainerListColumnType.HARDWARE_SHORT_NUMBER, 50));
                columns.Add(new ContainerListColumn(ContainerListColumnType.HARDWARE_SERVICE_DESCRIPTION, 0));
                this.view.ContainerList.Init(columns, HardwareType.Instance.LargeScreen);
            }
            // Escape and Enter are routed to this action's cancel and OK handlers. They are
            // reassigned on every Perform, because another view may have taken them over in the
            // meantime.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            this.view.Show();
            this.view.Service = string.Empty;
            this.view.SetInputFocus();
            // The date comes from the session, so a date confirmed earlier reappears when the view
            // is shown again.
            this.view.TestDate = session.ContainerServices.TestDate;
            SetHeaders();
            InitData();
        }

        /// <summary>
        /// The list is cleared before it is refilled, because OkClicked calls this method after
        /// every addition; without the clear, each service would be listed again.
        /// </summary>
        protected void InitData() {
            SetScanner(true);
            this.view.ContainerList.Items.Clear();
            foreach (IService service in session.ContainerServices.Services) {
                view.ContainerList.AddContainer(service);
            }
        }

        protected void SetHeaders() {
            this.view.ContainerList.SetHeaderTitle(ContainerListColumnType.HARDWARE_SHORT_NUMBER, manager.GetString("MATERIAL"));
            this.view.ContainerList.SetHeaderTitle(ContainerListColumnType.HARDWARE_SERVICE_DESCRIPTION, manager.GetString("DESCRIPTION"));
        }

        /// <summary>
        /// A scan is handled exactly like typed input followed by OK, and the scanner is switched
        /// on again afterwards.
        /// </summary>
        protected override void BarcodeScanned(string barcode) {
            view.Service = barcode;
            OkClicked();
            SetScanner(true);
        }

        protected void OkClicked() {
            IService hardware = null;
            // Blank or whitespace-only input only refocuses the field. The lookups below use the
            // untrimmed text.
            if (view.Service.Trim().Equals(string.Empty)) {
                view.SetInputFocus();
                return;
            }
            // Extra services are checked first. The first one whose product number matches exactly
            // is wrapped in an ExtraService and ends the search.
            foreach (AvailableExtraService extraService in session.OnlineExtraServices) {
                if (extraService.ProductNumber.Equals(view.Service)) {
                    hardware = new ExtraService(extraService.Product);
                    break;
                }
            }
            // The hardware lookup runs only when no extra service matched. A connection error
            // clears the input and returns without showing a dialog.
            if (hardware == null) {
                try {
                    hardware = session.GetHardware(view.Service);
                } catch (WasConnectionErrorException) {
                    view.SetInputFocus();
                    view.Service = string.Empty;
                    return;
                }
            }
            // A null result from both lookups leads to the NO_VALID_SERVICE message. Either way,
            // the input is cleared and refocused at the end.
            if (hardware != null) {
                try {
                    ContainerServicesAddServiceOperation containerServicesAddServiceOperation = new ContainerServicesAddServiceOperation();
                    ContainerServicesAddService containerServicesAddServiceCommand = new ContainerServicesAddService(containerServicesAddServiceOperation, session.ContainerServices, hardware);
                    WorkflowController workflow = new WorkflowController(containerServicesAddServiceCommand);
                    workflow.Process(false);
                    // The list is rebuilt from the session so that the newly added service
                    // appears.
                    InitData();

                } catch (Exception ex) {
                    BabelDialog.Show(ex.StackTrace);
                }
            } else {
                BabelDialog.Show(manager.GetString("NO_VALID_SERVICE"));
            }
            view.SetInputFocus();
            view.Service = string.Empty;
        }


        protected void ContinueClicked() {
            try {

                // The session date is assigned only if ConvertDate succeeds, and navigation
                // follows only after that. A WrongDateFormatException leaves the user on this view
                // with a message, and the stored date is unchanged.
                session.ContainerServices.TestDate = StringUtil.ConvertDate(view.TestDate);
                Navigate("containerServicesScanContainerView");
            } catch (WrongDateFormatException ex) {
                log.Debug("TestSelectServiceAction - ContinueClicked", ex);
                BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
            } catch (Exception ex) {
                log.Error("TestSelectServiceAction - ContinueClicked", ex);
                BabelDialog.Show(ex.StackTrace);
            }
        }

    }
}
