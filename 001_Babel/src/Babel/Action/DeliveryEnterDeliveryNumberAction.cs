/*
 * Runs the start screen of the delivery module, where a delivery number is typed or scanned, and
 * where, offline, the ticket can be synchronised or deleted or the application closed. Perform
 * resets delivery state in the session. It sets texts and button visibility from the online flag,
 * user parameters and transaction rights, then arms the scanner. Enter, Ok and a scan all reach
 * OkClicked, which picks a SelectDelivery workflow by the session's current transaction and
 * navigates on success. Paths that keep the user on this screen re-arm the scanner through
 * SetScanner or ResetScanner, since Navigate switches it off.
 */
using System;
using System.Collections.Generic;


using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Wireless;

using Vallalor.Babel.Scanner;
using Vallalor.Babel.Config;
using Vallalor.Babel.Transaction;


namespace Vallalor.Babel.Action
{
	/// <summary>
	/// ActionClass for the Delivery Modul
	/// </summary>
	public class DeliveryEnterDeliveryNumberAction : AbstractAction	
	{
		/// <summary>
		/// Private member variables
		/// </summary>
		/// 
		private DeliveryEnterDeliveryNumberView view;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private static readonly ILogger log = LogManager.GetLogger();

		/// <summary>
		/// Navigates to the next BabelView
		/// </summary>
		/// <param name="nextView">the next BabelView</param>
		public override void Navigate(string nextView)
		{
            // The scanner is switched off before leaving, so this view's scan handling is not
            // active while the next view runs.
            ScannerFactory.GetScanner().Enable(false);
            view.Hide();
            Navigator.Call(nextView);
		}

		/// <summary>
		/// Performs the actions of the connected BabelView
		/// </summary>
		/// <param name="view">the view to be performed</param>
		public override void Perform(BabelView view)
		{		
			// Each visit starts with no delivery to process and the new-delivery signature
			// deleted, so nothing from an earlier delivery carries over.
			session.DeliveryToProcess = null;

			AESign.DeleteNewDeliverySignature();

			this.view = view as DeliveryEnterDeliveryNumberView;

			Navigator.ActionText = manager.GetString("MODHEAD_ENTER_DELIVERYNUMBER");

			this.view.DeliveryNoLabelText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.SyncButtonText = manager.GetString("DELIVERY_UPLOAD");
			this.view.DeleteOfflineDataButtonText = manager.GetString("DELETE_OFFLINE_DATA");
			this.view.ExitButtonText = manager.GetString("EXIT_BABEL");

			// Online this button creates a delivery; offline the same button is labelled for a
			// blank delivery, and the form title marks offline mode.
			if (session.BabelIsOnline) 
			{
				this.view.NewDeliveryButtonText = manager.GetString("CREATE_DELIVERY");
				this.view.NewDeliveryOnCostcenterButtonText = manager.GetString("CREATE_DELIVERY_ON_COSTCENTER");
				this.view.NewDeliveryOnProductionOrderText = manager.GetString("CREATE_DELIVERY_ON_PRODUCTION_ORDER");
				this.view.NewDeliveryStockButtonText = manager.GetString("CREATE_DELIVERY_STOCK");
            }
			else 
			{
				this.view.NewDeliveryButtonText = manager.GetString("BLANK_DELIVERY");
				Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY");
			}

			// Handlers are attached only while the Ok event has none, so repeated Perform calls on
			// the same view do not run each handler twice.
			if (this.view.OkButtonClickedEvent == null) 
			{
				this.view.OkButtonClickedEvent += new DeliveryEnterDeliveryNumberView.OkButtonClickedEventHandler(OkClicked);
				this.view.NewDeliveryButtonClickedEvent += new DeliveryEnterDeliveryNumberView.NewDeliveryButtonClickedEventHandler(NewDeliveryClicked);
				this.view.NewDeliveryOnCostcenterButtonClickedEvent +=  new DeliveryEnterDeliveryNumberView.NewDeliveryOnCostcenterButtonClickedEventHandler(NewDeliveryOnCostcenterClicked);
				this.view.NewDeliveryOnProductionOrderButtonClickedEvent +=  new DeliveryEnterDeliveryNumberView.NewDeliveryOnProductionOrderButtonClickedEventHandler(NewDeliveryOnProductionOrderClicked);
				this.view.NewDeliveryStockButtonClickedEvent +=  new DeliveryEnterDeliveryNumberView.NewDeliveryStockButtonClickedEventHandler(NewDeliveryStockClicked);
                this.view.SyncButtonClickedEvent += new DeliveryEnterDeliveryNumberView.SyncButtonClickedEventHandler(SyncClicked);
				this.view.ExitButtonClickedEvent += new DeliveryEnterDeliveryNumberView.ExitButtonClickedEventHandler(ExitClicked);
				this.view.DeleteOfflineDataButtonClickedEvent += new DeliveryEnterDeliveryNumberView.DeleteOfflineDataButtonClickedEventHandler(DeleteOfflineData);
			}

            session.UnlockAll();
			
			Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

			// Ok starts disabled. Offline it is enabled only when the scanned offline ticket still
			// has open deliveries; online it is always enabled, which is set further down.
			this.view.OkButtonEnabled = false;

			if (session.ScannedOfflineTicket.HasOpenDeliveries) 
			{
				this.view.OkButtonEnabled = true;
			}
				
			// Each create button needs the online flag and its transaction right; the cost-center,
			// production-order and stock variants also need their user parameter to be active.
			this.view.NewDeliveryVisible = session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Transactions.OnlineDeliveryCreate);
			this.view.DeliverOnCostcenterVisible = session.User.ParameterActive("DELIVER_ON_COSTCENTER") && session.User.Credentials.IsValidTransaction(Transactions.OnlineDeliveryCostCenter) && session.BabelIsOnline;
			this.view.DeliverOnProductionOrderVisible = session.User.ParameterActive("DELIVER_ON_PRODUCTION_ORDER") && session.User.Credentials.IsValidTransaction(Transactions.OnlineDeliveryProductionOrder) && session.BabelIsOnline;
			this.view.DeliverStockVisible = session.User.ParameterActive("DELIVER_STOCK") && session.User.Credentials.IsValidTransaction(Transactions.OnlineDeliveryCreateStock) && session.BabelIsOnline;
            // Sync, exit and offline-data deletion are offered only offline, and the deletion
            // checkbox is cleared on every visit, so each deletion needs a fresh tick.
            this.view.SyncButtonVisible = !session.BabelIsOnline;
			this.view.ExitButtonVisible = !session.BabelIsOnline;
			this.view.DeleteOfflineDataButtonVisible = !session.BabelIsOnline;
			this.view.DeleteOfflineDataCheckBoxVisible = !session.BabelIsOnline;
			this.view.DeleteOfflineDataCheckBoxChecked = false;

			if (session.BabelIsOnline) 
			{
				this.view.OkButtonEnabled = true;
			}

            // Online, or when the selected delivery is new, the previous selection is dropped; an
            // existing offline delivery stays selected.
            if (session.SelectedDelivery != null)
            {
                if (session.BabelIsOnline || session.SelectedDelivery.IsNew)
                {
                    session.SelectedDelivery = null;
                }
            }
			
			this.view.DeliveryNumber = String.Empty;

			SetScanner();

			this.view.SetInputFocus();
			this.view.Show();
		}

		protected void EnterClicked()
		{
			// Enter does nothing while Ok is disabled. After any attempt, successful or not, the
			// field is cleared.
			if (view.OkButtonEnabled)
			{
				OkClicked(view.DeliveryNumber);
				view.DeliveryNumber = String.Empty;
			}
		}

		/// <summary>
		/// Handles the OkButton-click
		/// </summary> 
		protected void OkClicked(String deliveryNo)
		{
			// The session's current transaction picks the branch; a transaction not listed here
			// leaves the screen unchanged.
			switch (session.Transaction.Transaction)
			{
				case Transactions.OfflineDelivery:
				case Transactions.OfflineDeliveryReturn:
				case Transactions.OfflineDeliveryClaim:
					try
					{
						SelectDeliveryOperation selectDeliveryOperation = new SelectDeliveryOperation();
						// Offline the selection runs with false flags; an empty or unknown number
						// sends the user to the select-delivery view.
						ICommand command = new SelectDelivery(selectDeliveryOperation, deliveryNo, false);
						
						WorkflowController controller = new WorkflowController(command);
						controller.Process(false);

                        log.Debug("deliveryEnterDeliveryNumberView - delivery " + deliveryNo);

						Navigate("deliveryMainView");
					}
					catch (EmptyDeliveryNumberException)
					{
						Navigate("deliverySelectDeliveryView");
					}
					catch (DeliveryNumberNotFoundException)
					{
						Navigate("deliverySelectDeliveryView");
					}
					catch (ActionAbortedException)
					{
                        // An aborted workflow keeps the user here with an empty field and the
                        // scanner armed again.
                        ResetScanner(); // Reactivate the scanner  
					}
					catch (System.Exception e)
					{
						// Other failures are only logged, with no dialog, and the screen stays as
						// it is.
						log.Error("DeliveryEnterDeliveryNumberAction - OkClicked", e);
					}
					break;
				case Transactions.OnlineDelivery:
				case Transactions.OnlineDeliveryReturn:
				case Transactions.OnlineDeliveryClaim:
					try
					{
						SelectDeliveryOperation selectDeliveryOperation = new SelectDeliveryOperation();
						// Online both the command and Process get true; the main view opens only
						// if processing left a selected delivery in the session.
						ICommand command = new SelectDelivery(selectDeliveryOperation, deliveryNo, true);
                        
						WorkflowController controller = new WorkflowController(command);
						controller.Process(true);
						
						if (session.SelectedDelivery != null)
						{
							Navigate("deliveryMainView");
						}
					}
					catch (DeliveryNumberNotFoundException)
					{
						// Online an unknown number does not open the select-delivery view; the
						// field is cleared for a new entry. An empty number has no handler of its
						// own here and ends in the general catch.
						ResetScanner(); // Reactivate the scanner   
					}
					catch (ActionAbortedException)
					{
                        ResetScanner(); // Reactivate the scanner   
					}
					catch (System.Exception e)
					{
						log.Error("DeliveryEnterDeliveryNumberAction - OkClicked", e);
					}
					break;
			}
		}

		/// <summary>
		/// Handles the NewDeliveryButton-click
		/// </summary> 
		protected void NewDeliveryClicked()
		{
			Navigate("deliveryCreateDeliveryView");
		}

		/// <summary>
		/// Handles the NewDeliveryButton-click for Delivery on cost cente
		/// </summary> 
		protected void NewDeliveryOnCostcenterClicked()
		{
			Navigate("deliveryCreateDeliveryOnCostcenterView");
		}

		/// <summary>
		/// Handles the NewDeliveryButton-click for Delivery on production order
		/// </summary> 
		protected void NewDeliveryOnProductionOrderClicked()
		{
			Navigate("deliveryCreateDeliveryOnProductionOrderView");
		}

		/// <summary>
		/// Handles the NewDeliveryButton-click for Delivery with stock
		/// </summary> 
		protected void NewDeliveryStockClicked()
		{
			Navigate("deliveryCreateDeliveryStockView");
		}

		/// <summary>
		/// Handles Sync Button-click
		/// </summary> 
		protected void SyncClicked()
		{
			// Wir der Ticket mit seinen Lieferung speziell geschlossen?
			// Wenn nicht wird das Ticket mit allen offenen Lieferungen geschlossen
			List<Delivery> openDeliveries = session.ScannedOfflineTicket.GetOpenDeliveries2Close();
			// Sync stops with an error only when there is no connection and the configuration
			// requires wireless.
			if (!WirelessConnection.HasConnection() && BabelConfig.Configuration.WirelessNeeded) 
			{
				BabelDialog.Show(manager.GetString("ERROR_NO_WLAN_CONNECTION"));
				SetScanner();
				return;
			}
			// Deliveries that must be closed block the sync outright, and their numbers are
			// appended to the message.
			if (openDeliveries.Count > 0)
			{				
				BabelDialog.Show(manager.GetString("ERROR_UNPROCESSED_DELIVERY") + FormatOpenDeliveryNumbers(openDeliveries));
				SetScanner(); // Reactivate the scanner   
				return;
			}

			// Other open deliveries only produce a warning the user can accept with Yes; with
			// none, the dialog is skipped as if Yes had been chosen.
			openDeliveries = session.ScannedOfflineTicket.GetOpenDeliveries();
			DialogResult result = openDeliveries.Count > 0 ? 
				BabelDialog.Show(manager.GetString("WARNING_UNPROCESSED_DELIVERY") + FormatOpenDeliveryNumbers(openDeliveries), manager.GetString("MODHEAD_WARNING"), MessageBoxButtons.YesNo)
				: DialogResult.Yes;
			switch (result) 
			{
				case DialogResult.Yes:
					// A ticket with a shipment goes to the end-performance-data view; otherwise it
					// goes straight to the offline sync view.
					if (session.ScannedOfflineTicket.HasShipment)
						Navigate("deliveryEndPerformanceDataView");
					else
						Navigate("deliverySyncOfflineDeliveryView");
					break;
				default:
					SetScanner(); // Reactivate the scanner                
					return;
			}
		}

		/// <summary>
		/// Handles the DeleteDataButton-click
		/// </summary> 
		protected void DeleteOfflineData()
		{
			// Unless an offline ticket exists and the checkbox is ticked, nothing happens, not
			// even a message.
			if (session.ScannedOfflineTicket != null && view.DeleteOfflineDataCheckBoxChecked)
			{
				DialogResult result = BabelDialog.Show(manager.GetString("QUESTION_DELETE_OFFLINE_DATA"), manager.GetString("MODHEAD_WARNING"), MessageBoxButtons.YesNo);
				switch (result)
				{
					case DialogResult.Yes:
						try
						{
							// The form is repainted before the drop runs. If the drop throws, the
							// session is not switched online; the error is only logged and the
							// user stays on this screen.
							Navigator.Form.Refresh();
							DropOfflineTicketOperation operation = new DropOfflineTicketOperation();
							ICommand command = new DropOfflineTicket(operation, session.ScannedOfflineTicket, true);
							WorkflowController controller = new WorkflowController(command);
							controller.Process();
							// After the ticket is dropped, the session counts as online and the
							// user returns to the login view.
							session.BabelIsOnline = true;
							Navigate("glLoginView");
						}
						catch (System.Exception e)
						{
							log.Error("DeliveryEnterDeliveryNumberAction - DeleteOfflineData", e);
						}
						break;
					default: // Ignore
						break;
				}
			}
		}

		protected void ExitClicked()
		{
            // The scanner is disposed before the application exits.
            Vallalor.Babel.Scanner.ScannerFactory.GetScanner().Dispose();
			System.Windows.Forms.Application.Exit();
		}

		private void SetScanner()
		{
			// BarcodeScanned is registered as the scan callback on every call, so after a dialog
			// or a reset, scans come back to this screen.
			ScannerFactory.GetScanner().Enable(true);
			ScannerFactory.GetScanner().SetOnScan(new OnScan(BarcodeScanned));
		}

		protected void BarcodeScanned(String barcode)
		{
            // A scan submits straight away. Unlike Enter, it does not check whether Ok is enabled
            // and does not clear the field afterwards.
            view.DeliveryNumber = barcode;
			OkClicked(barcode);
		}

		private String FormatOpenDeliveryNumbers(List<Delivery> deliveries)
		{
			// Builds a comma-separated list with a leading space so it can follow the message
			// text; numbers A, B, C give " A, B, C", and an empty list gives an empty string.
			String openDeliveries = String.Empty;
			foreach (Delivery delivery in deliveries) 
			{
				if (openDeliveries == String.Empty)
				{
					openDeliveries = " " + delivery.Number;
				}
				else 
				{
					openDeliveries = openDeliveries + ", " + delivery.Number;
				}
			}

			return openDeliveries;
		}

        private void ResetScanner()
        {
            // Used after a failed or aborted selection: clears the field, returns focus to it and
            // re-arms the scanner.
            view.DeliveryNumber = String.Empty;
            view.SetInputFocus();
            SetScanner();
        }
	}
}
