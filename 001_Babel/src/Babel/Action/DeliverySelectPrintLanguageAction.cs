/*
 * Lets the user choose a print language for the delivery in session.Delivery4Printing, and either
 * print it or start an electronic signature. Perform sets the texts, clears the signer name and
 * the customer-absent box, and wires the handlers once. InitData then lists manager.ValidLanguages
 * and preselects the language of the current culture. When the user parameter
 * DELIVER_SKIP_PRINT_LANGUAGE is active, printing starts at once with that preselected language.
 * Printing runs a PrintDelivery workflow and steps back in the navigation history. ESign replaces
 * any signature object held in the session and opens the signature view.
 */
using Vallalor.Babel.Config;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;
using System;
using System.Globalization;
namespace Vallalor.Babel.Action {
    public class DeliverySelectPrintLanguageAction : AbstractAction {
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private DeliverySelectPrintLanguageView view;

        /// <summary>
        /// Change view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView) {
            view.Hide();
            Navigator.Call(nextView);
        }


        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="view">view</param>
        public override void Perform(BabelView view) {
            this.view = view as DeliverySelectPrintLanguageView;
            Navigator.ActionText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.SelctLanguageLabelText = manager.GetString("LANGUAGE");
            this.view.PrintButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.EnterNameLabelText = manager.GetString("ENTER_NAME");
            this.view.ESignButtonText = manager.GetString("ESIGN");
            this.view.CustomerAbsentCheckBoxText = manager.GetString("ESIGN_CUSTOMER_ABSENT");
            this.view.SignerName = string.Empty;
            this.view.CustomerAbsentCheckBoxChecked = false;
            // The signature button is enabled only when the configuration is not a Babel PC.
            this.view.ESignButtonEnabled = !BabelConfig.Configuration.IsBabelPc;
            // Handlers are attached only while the print event has none, which keeps repeated
            // Perform calls from subscribing twice.
            if (this.view.PrintButtonClicked == null) {
                this.view.PrintButtonClicked += PrintClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.ESignButtonClicked += ESignClicked;
            }
            // Only Escape is assigned here; this action does not set an Enter handler.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            this.view.Show();
            InitData();
        }


        private void InitData() {
            view.ClearLanguages();
            foreach (string language in manager.ValidLanguages) {
                view.AddLanguage(language);
            }
            // For example, a culture of de-DE gives the code "DE".
            view.Language = Navigator.CultureInfo.TwoLetterISOLanguageName.ToUpper();
            // With this parameter active, the user never picks a language: printing runs straight
            // away with the preselected one.
            if (session.User.ParameterActive("DELIVER_SKIP_PRINT_LANGUAGE")) {
                PrintClicked();
            } else {
                view.SetInputFocus();
            }
        }


        protected void PrintClicked() {
            try {
                // An empty language shows a message and keeps the view open. After a successful
                // print the method returns early, so focus is not set on the view being left. Any
                // exception is shown, logged, and falls through to refocus.
                if (!view.Language.Equals(string.Empty)) {
                    PrintDeliveryOperation printDeliveryOperation = new PrintDeliveryOperation();
                    PrintDelivery printDeliveryCommand = new PrintDelivery(printDeliveryOperation, session.Delivery4Printing, view.Language);
                    WorkflowController workflow = new WorkflowController(printDeliveryCommand);
                    workflow.Process(false);
                    Navigator.HistoryStepBack();
                    return;
                } else {
                    BabelDialog.Show(manager.GetString("PRINT_NO_LANGUAGE_SELECTED"));
                }
            } catch (Exception ex) {
                BabelDialog.Show(ex.Message);
                log.Error("DeliverySelectPrintLanguageAction - PrintClicked", ex);
            }
            view.SetInputFocus();
        }

        protected void ESignClicked() {
            // A signer name is required unless the customer-absent box is checked. A name of only
            // spaces counts as empty.
            if (view.SignerName.Trim().Equals(string.Empty) && !view.CustomerAbsentCheckBoxChecked) {
                BabelDialog.Show(manager.GetString("ERROR_ENTER_NAME"));
                view.SetInputFocus();
                return;
            }
            // Any earlier signature form is disposed and removed first, so the session holds at
            // most one ESign at a time.
            if (session.ESign != null) {
                session.ESign.DisposeForm();
                session.ESign = null;
            }
            Navigator.CollectGarbage();
            // The selected language code is used as the culture name for the signature, e.g. "DE".
            session.ESign = new ESign(view.SignerName, session.Delivery4Printing, new CultureInfo(view.Language));
            Navigate("deliveryESignView");
        }
    }
}
