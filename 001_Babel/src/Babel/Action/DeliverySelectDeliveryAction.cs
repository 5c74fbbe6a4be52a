/*
 * Shows the open deliveries of the scanned offline ticket in a list and opens the chosen one.
 * Perform sets the title and captions, wires the OK and selection events once, binds Enter and
 * Escape, and fills the list through InitData. OkClicked acts only for the three offline delivery
 * transactions. For those it runs a SelectDelivery command for the selected number and moves to
 * deliveryMainView, while any other transaction is just logged. The selection-changed handler has
 * an empty body.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Utils.Logger;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using System.Windows.Forms;

namespace Vallalor.Babel.Action
{
    public class DeliverySelectDeliveryAction : AbstractAction
    {
        private DeliverySelectDeliveryView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private static readonly ILogger log = LogManager.GetLogger();

        public override void Navigate(string nextView)
        {
            this.view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = (DeliverySelectDeliveryView)view;
            Navigator.FormTitle = this.manager.GetString("OFFLINEDELIVERY");
            Navigator.ActionText = this.manager.GetString("SELECT_DELIVERYNUMBER");
            this.view.DeliveryNumberLabelText = this.manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE");
            this.view.OkButtonText = this.manager.GetString("OK");
                        
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new DeliverySelectDeliveryView.OkButtonClickedEvent(this.OkClicked);
                this.view.DeliveryNumberSelectionChanged += new DeliverySelectDeliveryView.DeliveryNumberSelectionChangedEvent(this.DeliveryNumberChanged);
            }
            this.view.Show();
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            this.InitData();
            this.view.SetInputFocus();
        }

        private void InitData()
        {
            // When the ticket has no open delivery, a message is shown and the Navigator steps
            // back in its history.
            if (!this.session.ScannedOfflineTicket.HasOpenDeliveries)
            {
                BabelDialog.Show(this.manager.GetString("DELIVERY_ALL_CLOSED"));
                Navigator.HistoryStepBack();
            }

            this.view.ClearDeliveries();           
            // Closed deliveries are skipped, so the list holds only the open ones in the ticket's
            // order, and the first of them becomes the preselected entry.
            List<Delivery> deliveryList = this.session.ScannedOfflineTicket.CompleteDeliveries;           
            string firstDelivery = string.Empty;
            foreach (Delivery delivery in deliveryList)
            {
                if(delivery.IsOpen)
                {
                    // Example: number 800123 whose ship-to contact has Name1 "Miller" is shown as
                    // "800123 - Miller", while the entry's key stays the bare number.
                    string toAdd = delivery.Number + " - " + delivery.ShipToCustomerContact.Name1;      
                    // firstDelivery stays empty until the first open delivery is found, so only
                    // that one is kept.
                    if(firstDelivery.Equals(string.Empty))
                    {
                        firstDelivery = toAdd;
                    }
                    this.view.AddDeliveryNumber(delivery.Number, toAdd);
                }
            }
            // Stays empty when no delivery is open.
            this.view.DeliveryNumber = firstDelivery;
        }

        protected void OkClicked()
        {
            // Only the offline delivery, return and claim transactions may select a delivery here.
            switch (this.session.Transaction.Transaction)
            {
                
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                    try
                    {
                        // An empty selection does nothing and leaves the user on this screen.
                        if (!this.view.DeliveryNumber.Equals(string.Empty))
                        {
                            SelectDeliveryOperation operation = new SelectDeliveryOperation();
                            SelectDelivery selectCommand = new SelectDelivery(operation, this.view.DeliveryNumber, false);
                            WorkflowController deliveryWorkflow = new WorkflowController(selectCommand);
                            deliveryWorkflow.Process(false);
                            log.Debug("deliverySelectDeliveryView - delivery " + this.view.DeliveryNumber);
                            Navigate("deliveryMainView");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed selection is logged, and the screen stays open.
                        log.Error("DeliverySelectDeliveryAction - OkClicked", ex);
                    }
                    break;
                default:
                    log.Error("DeliverySelectDeliveryAction - OkClicked " + session.Transaction.Transaction.ToString());
                    break;
            }          
        }

        /// <summary>
        /// Subscribed to selection changes but has no body, so changing the selection has no effect
        /// until OK is pressed.
        /// </summary>
        protected void DeliveryNumberChanged()
        {
        }   
    }
}
