/*
 * Uploads the scanned offline ticket to the back end and then leaves the screen. Perform sets the
 * progress maximum to the session's upload step count, attaches Uploaded to ViewActionEvent once
 * and starts Run straight away. Run logs the user in online again and stops if the ticket is a
 * stock transport to a plant the user cannot access. Otherwise it runs UploadOfflineTicket, which
 * reports each step to the view and raises UploadReadyEvent when done. UploadFinished stores the
 * result, drops the ticket unless the upload was broken, and invokes ViewActionEvent on the view's
 * thread, where Uploaded chooses the next screen.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Utils.Logger;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System.Windows.Forms;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Workflow.Helper.PO;

namespace Vallalor.Babel.Action
{
    public class DeliverySyncOfflineDeliveryAction : AbstractAction
    {
        private DeliverySyncOfflineDeliveryView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Starts true and is overwritten by UploadFinished; Uploaded only logs it and never
        /// changes the navigation because of it.
        /// </summary>
        private bool success = true;
        private static readonly ILogger log = LogManager.GetLogger();

        public override void Navigate(string nextView)
        {
            this.view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as DeliverySyncOfflineDeliveryView;
            Navigator.ActionText = string.Empty;
            if (this.ViewActionEvent == null)
            {
                this.ViewActionEvent += new ViewActionEventHandler(this.Uploaded);
            }
            
            // One progress step per upload step, advanced by the view's StepExecuted callback that
            // is passed to the upload command.
            this.view.ProgressMaximum = session.UploadStepCount;

            this.view.Show();
            this.view.Message = this.manager.GetString("UPLOAD_LABEL");

            this.Run();           
        }

        protected void Run()
        {
            try
            {
                // security check (offline - logout case)
                PoLoginOk poLoginOk = new PoLoginOk(session.User.UserId, session.User.Password, session.ScannedOfflineTicket.Plant.Werks, true, false, false);
                // Marked online before the login workflow runs; the no-access branch and each
                // catch below set it back to false.
                this.session.BabelIsOnline = true;
                LoginOkOperation loginOperation = new LoginOkOperation();
                ICommand loginCommand = new LoginOk(loginOperation, poLoginOk);
                WorkflowController workflowLogin = new WorkflowController(loginCommand);
                workflowLogin.Process();

                // if offline ticket is a stock transport -> check if the user is allowed to access the receiver plant 
                if (session.ScannedOfflineTicket.HasShipment && !session.ScannedOfflineTicket.Shipment.EndPlant.Equals(string.Empty) &&
                    !session.ScannedOfflineTicket.Shipment.EndPlant.Equals(session.ScannedOfflineTicket.Shipment.PlanningPoint))
                {
                    // Example: a shipment planned at plant 1000 with end plant 2000 is checked
                    // here, while one with end plant 1000 or no end plant is not. A null result
                    // means the receiving plant is not available to this user, so the session is
                    // closed and nothing is uploaded.
                    Plant receivingPlant = this.session.GetPlant(session.ScannedOfflineTicket.Shipment.EndPlant);
                    if (receivingPlant == null)
                    {
                        // user is not allowed to access the receiver plant --> upload not possible
                        session.Close(); 
                        this.session.BabelIsOnline = false;
                        Navigate("deliveryEndPerformanceDataView");
                        return;
                    }
                }

                UploadOfflineTicketOperation operation = new UploadOfflineTicketOperation();
                ICommand command = new UploadOfflineTicket(operation, new EventHandler(this.view.StepExecuted));
                // The ready handler is attached before the workflow starts, so it is in place
                // whenever the operation raises it.
                operation.UploadReadyEvent += new UploadOfflineTicketOperation.UploadReadyEventHandler(this.UploadFinished);

                WorkflowController workflow = new WorkflowController(command);
                workflow.Process();
            }
            catch (WrongUsernamePasswdException wupe)
            {
                // Bad credentials send the user back to delivery number entry without uploading.
                log.Error("DeliverySyncOfflineDeliveryAction - Run", wupe);
                this.session.BabelIsOnline = false;
                this.Navigate("deliveryEnterDeliveryNumberView");                
            }
            catch (Exception e)
            {
                // Any other error shows its message and leaves the user on this screen, offline.
                Vallalor.Babel.Dialog.BabelDialog.Show(e.Message);
                log.Error("DeliverySyncOfflineDeliveryAction - Run", e);
                this.session.BabelIsOnline = false;
            }
        }

        protected void Uploaded()
        {
            if (!this.success)
            {
                log.Info("DeliverySyncOfflineDeliveryAction - Uploaded without success");
            }

            // An initial ticket leads to the login screen; otherwise the app goes offline and
            // returns to delivery number entry.
            if (session.ScannedOfflineTicket.IsInitial)
            {
                Navigate("glLoginView");
            }
            else
            {
                this.session.BabelIsOnline = false;
                Navigate("deliveryEnterDeliveryNumberView");
            }
        }

        protected void UploadFinished(bool success, bool broken)
        {
            // A broken upload skips the drop below, so the ticket is kept.
            this.success = success;

            // drop ticket if wanted
            if (!broken)
            {
                try
                {
                    DropOfflineTicketOperation operation = new DropOfflineTicketOperation();
                    ICommand command = new DropOfflineTicket(operation, session.ScannedOfflineTicket, true);
                    WorkflowController workflow = new WorkflowController(command);
                    workflow.Process(true);
                }
                catch (Exception e)
                {
                    // A failed drop is only logged at debug level and does not stop the navigation
                    // that follows.
                    log.Debug("DeliverySyncOfflineDeliveryAction: DropOfflineTicketOperation failed" + e.Message);
                }
            }
            // Control.Invoke runs the handler on the thread that owns the view, which matters if
            // the upload raises its ready event from another thread.
            this.view.Invoke(this.ViewActionEvent);
        }        
    }
}
