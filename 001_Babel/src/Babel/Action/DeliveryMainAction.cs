/*
 * Runs the hub screen for the selected delivery. Perform sets labels and button visibility from
 * the delivery's kind (cost center, production order or customer) and from the online state,
 * attaches the handlers once, and shows the details. Each sub-task button sets the session
 * transaction type (offline first, replaced by the online variant when online), starts an undo
 * transaction, registers the delivery in it, and navigates to the sub-view. Finishing runs a GM or
 * a normal finish command after an optional e-signature check and a confirmation. The
 * other-delivery button, also bound to escape, may suspend an online delivery and then cancels.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Config;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class DeliveryMainAction : AbstractAction
    {
        #region Variables

        protected static readonly ILogger log = LogManager.GetLogger();

        protected BabelResourceManager manager = BabelResourceManager.Instance;

        // Session
        protected BabelSession session = BabelSession.Instance;

        protected DeliveryMainView view;

        #endregion

        #region Methods

        /// <summary>
        /// The view is hidden before the navigator is called, so the next screen replaces it.
        /// </summary>
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as DeliveryMainView;
            Navigator.ActionText = manager.GetString("MODHEAD_CUSTOMER_DETAILS");
            this.view.DeliveryNumberLabelText = manager.GetString("DELIVERYNUMBER");
            if (session.SelectedDelivery.IsGmDelivery)
            {
                // Production orders set only the name label; the address label keeps whatever text
                // it had before.
                if (session.SelectedDelivery.IsCostCenter)
                {
                    this.view.NameLabelText = manager.GetString("COSTCENTER_ID");
                    this.view.AddressLabelText = manager.GetString("COSTCENTER");
                }
                else if (session.SelectedDelivery.IsProductionOrder)
                {
                    this.view.NameLabelText = manager.GetString("PRODUCTION_ORDER");
                }
                this.view.ReturnButtonText = manager.GetString("RETURN_EMPTY");
                this.view.ClaimButtonText = manager.GetString("RETURN_FULL");
            }
            else
            {
                this.view.NameLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_NAME");
                this.view.AddressLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_ADRESS");
                this.view.ClaimButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_CLAIMS");
                this.view.ReturnButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_RETURN");
            }
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_CUSTOMERNUMBE");
            this.view.DeliveryDateLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_DELIVERYDATE");
            this.view.DeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_DELIVER");
            this.view.FinishDeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_COMPLETE");
            this.view.PrintNoteButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.SpecialServicesButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_SPECIAL");

            // The other-delivery button reads suspend only when AllowsSuspension holds; otherwise
            // it reads END. Its handler applies the same test.
            if (this.AllowsSuspension())
            {
                this.view.OtherDeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_SUSPEND");
            }
            else
            {
                this.view.OtherDeliveryButtonText = manager.GetString("END");
            }


            // Handlers are attached only on the first Perform for this view instance, so repeated
            // visits do not add duplicates.
            if (this.view.OtherDeliveryClicked == null)
            {
                this.view.OtherDeliveryClicked += OtherDeliveryClicked;
                this.view.ReturnClicked += ReturnClicked;
                this.view.DeliverClicked += DeliverClicked;
                this.view.FinishDeliveryClicked += FinishDelivery;
                this.view.ClaimClicked += ClaimClicked;
                this.view.ExtraServicesClicked += ExtraServicesClicked;
                this.view.PrintNoteClicked += PrintNote;
            }

            // Escape follows the same suspend-or-cancel path as the other-delivery button.
            Navigator.EscapeHandler = OtherDeliveryClicked;

            this.view.DeliverButtonVisible = session.SelectedDelivery.AllowsDeliver;
            this.view.ReturnButtonVisible = session.SelectedDelivery.AllowsReturns;
            // Claims are shown when the delivery allows them and either the app is offline or the
            // delivery is neither SDO nor cash sales. Example: an online cash-sale delivery hides
            // the button even if it allows claims.
            this.view.ClaimButtonVisible = session.SelectedDelivery.AllowsClaims && (!session.BabelIsOnline
                                                                                     ||
                                                                                     (!session.SelectedDelivery.IsSdo
                                                                                      &&
                                                                                      !session.SelectedDelivery.IsCashSales));
            // Reduces to: offline needs at least one offline extra service; online needs at least
            // one online or offline extra service. In both cases the delivery must also allow
            // extra services.
            this.view.ExtraServiceButtonVisible = session.SelectedDelivery.AllowsExtraServices
                                                  &&
                                                  ((!session.BabelIsOnline
                                                    || session.OnlineExtraServices.Count > 0 ||
                                                    session.OfflineExtraServices.Count > 0)
                                                   && (session.BabelIsOnline ||
                                                       session.OfflineExtraServices.Count > 0));
            this.view.PrintButtonVisible = true;

            // Delivery numbers starting with a dot are not shown.
            this.view.DeliveryNumberVisible = !session.SelectedDelivery.Number.StartsWith(".");

            // Apply selected Delivery to the selectedClaim (i.e. seach for Claim should be reset)
            if (session.SelectedDelivery.IsClaim)
            {
                // A claim delivery becomes the selected claim, replacing any claim selected
                // earlier.
                session.SelectedClaim = session.SelectedDelivery;
            }

            if (session.SelectedDelivery.IsGmDelivery)
            {
                if (session.SelectedDelivery.IsCostCenter)
                {
                    this.view.DeliverCostcenter = true;
                }
                else if (session.SelectedDelivery.IsProductionOrder)
                {
                    this.view.DeliverProductionOrder = true;
                }
            }
            else
            {
                this.view.DeliverProductionOrder = false;
            }

            if (session.BabelIsOnline)
            {
                // Online, the current stock is reset each time this screen is performed.
                session.CurrentStock.Reset();
            }

            this.view.Show();
            this.ShowDetails();
            // The product is cleared after the details are shown, so each sub-view starts with no
            // product selected.
            session.SelectedProduct = null;
        }

        protected virtual void ShowDetails()
        {
            // With no delivery selected, nothing is filled in, but the input focus is still set.
            Delivery delivery = session.SelectedDelivery;

            if (delivery != null)
            {
                if (delivery.IsGmDelivery)
                {
                    // GM deliveries always take today's date, both on the delivery and on the
                    // view.
                    delivery.DeliveryDate = StringUtil.GetSapDateString(DateTime.Now);
                    this.view.DeliveryDate = delivery.DeliveryDate;

                    if (delivery.IsCostCenter)
                    {
                        view.Name1 = delivery.Costcenter.Id;
                        view.Stras = delivery.Costcenter.Name;
                    }
                    else if (delivery.IsProductionOrder)
                    {
                        view.Name1 = delivery.ProductionOrder.Id;
                    }
                }
                else
                {
                    this.view.DeliveryNumber = delivery.Number;

                    // The view shows the stored date, but the delivery's date is then set to
                    // today. Example: a delivery stored with yesterday's date shows yesterday on
                    // screen while the delivery itself now holds today.
                    this.view.DeliveryDate = delivery.DeliveryDate;
                    delivery.DeliveryDate = StringUtil.GetSapDateString(DateTime.Now);

                    if (session.BabelIsOnline && session.User.ParameterActive("ONLINEDELI_USE_WADAT"))
                    {
                        // Online with the WADAT parameter active, both the delivery and the view
                        // take the date from session.GetDeliveryWadat, replacing the two dates set
                        // above.
                        delivery.DeliveryDate = this.view.DeliveryDate = session.GetDeliveryWadat(delivery);
                    }

                    CustomerContact shipTo = delivery.ShipToCustomerContact;

                    if (shipTo != null)
                    {
                        this.view.Name1 = shipTo.Name1;
                        this.view.Stras = shipTo.Stras;
                        // Shown as postal code and city joined by a hyphen.
                        this.view.ZipCity = shipTo.Pstlz + "-" + shipTo.Ort01;
                        this.view.KunNr = shipTo.KunNr2;
                    }
                    else
                    {
                        // Without a ship-to contact, the fields are blanked so values from an
                        // earlier delivery do not remain.
                        this.view.Name1 = string.Empty;
                        this.view.Stras = string.Empty;
                        this.view.ZipCity = string.Empty;
                        this.view.KunNr = string.Empty;
                    }
                }
            }
            this.view.SetInputFocus();
        }

        protected void OtherDeliveryClicked()
        {
            Delivery delivery = session.SelectedDelivery;

            // Online with suspension allowed: Yes runs FinishNewDeliveryPick and then cancels; No
            // cancels without the command; Cancel stays on the screen. Online without suspension:
            // the user must confirm. Offline: the action cancels at once.
            if (session.BabelIsOnline && AllowsSuspension())
            {
                DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_SUSPEND_ONLINE_DELIVERY"),
                                                       string.Empty,
                                                       MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:

                        try
                        {
                            Navigator.Form.Refresh();
                            FinishNewDeliveryPickOperation operation = new FinishNewDeliveryPickOperation();
                            FinishNewDeliveryPick command = new FinishNewDeliveryPick(operation, delivery);
                            WorkflowController workflowController = new WorkflowController(command);
                            // Process(false) runs the suspend command; if it throws, the details
                            // are shown again and the delivery stays open.
                            workflowController.Process(false);
                        }
                        catch (Exception)
                        {
                            this.ShowDetails();
                            return;
                        }
                        break;

                    case DialogResult.Cancel:
                        this.ShowDetails();
                        return;
                }
            }
            else if (session.BabelIsOnline)
            {
                DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty,
                                                       MessageBoxButtons.YesNo);
                if (result.Equals(DialogResult.No))
                {
                    this.ShowDetails();
                    return;
                }
            }

            log.Debug("deliveryMainView - Delivery suspended");
            this.CancelClicked();
        }

        protected void ReturnClicked()
        {
            // set transaction type
            session.Transaction.Transaction = Transactions.OfflineDeliveryReturn;

            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDeliveryReturn;
            }

            // The undo transaction is started and the delivery registered in it before navigation,
            // so the sub-view works inside that transaction. The other sub-task handlers do the
            // same.
            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();

            Navigate("deliveryEmptyContainersView");
        }

        protected void DeliverClicked()
        {
            // set transaction type
            session.Transaction.Transaction = Transactions.OfflineDelivery;

            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDelivery;
            }

            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();

            Navigate("deliveryDeliverContainersView");
        }

        protected virtual void ClaimClicked()
        {
            // set transaction type
            session.Transaction.Transaction = Transactions.OfflineDeliveryClaim;

            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDeliveryClaim;
            }

            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();

            // Stock, stock CC, claim and GM deliveries go straight to the claimed-containers view
            // with the delivery as the claim; other deliveries first go to the claim data view.
            if (session.SelectedDelivery.IsStock || session.SelectedDelivery.IsStockCC || session.SelectedDelivery.IsClaim || session.SelectedDelivery.IsGmDelivery)
            {
                session.SelectedClaim = session.SelectedDelivery;
                Navigate("deliveryClaimedContainersView");
            }
            else
            {
                Navigate("deliveryEnterClaimDataView");
            }
        }

        protected void ExtraServicesClicked()
        {
            // set transaction type
            session.Transaction.Transaction = Transactions.OfflineDelivery;

            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDelivery;
            }

            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();

            Navigate("deliveryExtraServicesView");
        }

        protected void FinishDelivery()
        {
            // The signature check runs only when this is not the PC configuration, the
            // skip-print-language parameter is off and the mandatory e-signature parameter is on.
            // A null image blocks finishing.
            if (!BabelConfig.Configuration.IsBabelPc && !session.User.ParameterActive("DELIVER_SKIP_PRINT_LANGUAGE") && session.User.ParameterActive("DELIVER_ESIGN_MANDATORY"))
            {
                // check if electronic signature exists
                byte[] png = AESign.GetImageAsByteArray(session.SelectedDelivery.Number, false);
                if (png == null)
                {
                    BabelDialog.Show(manager.GetString("ERROR_ELECTRONIC_SIGNATURE_MISSING"));
                    return;
                }
            }

            DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_COMPLETE_DELIVERY"), string.Empty, MessageBoxButtons.YesNo);
            //confirm question
            if (!result.Equals(DialogResult.Yes))
            {
                return;
            }

            Navigator.Form.Refresh();
            try
            {
                if (session.SelectedDelivery.IsGmDelivery)
                {
                    FinishDeliveryGmOperation operation = new FinishDeliveryGmOperation();
                    FinishDeliveryGm command = new FinishDeliveryGm(operation, session.SelectedDelivery);
                    WorkflowController workflowController = new WorkflowController(command);
                    workflowController.Process();
                }
                else
                {
                    FinishDeliveryOperation operation = new FinishDeliveryOperation();
                    // The delivery date passed here is the one ShowDetails set: today's date, or
                    // the WADAT date when online with that parameter.
                    FinishDelivery command = new FinishDelivery(operation, session.SelectedDelivery, session.SelectedDelivery.DeliveryDate, session.BabelIsOnline);
                    WorkflowController workflowController = new WorkflowController(command);
                    workflowController.Process();
                }

                // After a successful finish, the transaction type is reset to the plain delivery
                // type before the next delivery number is entered.
                if (session.BabelIsOnline)
                {
                    session.Transaction.Transaction = Transactions.OnlineDelivery;
                }
                else
                {
                    session.Transaction.Transaction = Transactions.OfflineDelivery;
                }

                log.Debug("deliveryMainView - Delivery finished");

                Navigate("deliveryEnterDeliveryNumberView");
            }
            catch (Exception e)
            {
                // A failed finish is only logged, and the user stays on this screen.
                log.Error("DeliveryMainAction - FinishDelivery", e);
            }
        }

        protected void PrintNote()
        {
            session.Delivery4Printing = session.SelectedDelivery;
            Navigate("deliverySelectPrintLanguageView");
        }

        protected bool AllowsSuspension()
        {
            Delivery delivery = session.SelectedDelivery;
            // Offline, suspension is always allowed. Online, it needs the CompletePicking
            // credential and no inbound containers, and the delivery must either not be new or be
            // a stock, stock CC or SDO delivery with something already scanned. Example: an online
            // new stock delivery with nothing scanned returns false.
            return (!session.BabelIsOnline
                    ||
                    (session.User.Credentials.IsValidTransaction(Transactions.CompletePicking)
                     && !delivery.HasInboundContainers
                     &&
                     (!delivery.IsNew || (delivery.HasAnythingScanned && (delivery.IsStock || delivery.IsStockCC || delivery.IsSdo)))));
        }

        public override void CancelClicked()
        {
            // Resets the transaction type from a sub-task type back to the delivery type before
            // the base cancel runs.
            session.Transaction.Transaction = session.BabelIsOnline ? Transactions.OnlineDelivery : Transactions.OfflineDelivery;
            base.CancelClicked();
        }
        #endregion
    }
}
