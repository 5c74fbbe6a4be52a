/*
 * Lets the user scan or type document numbers that attach deliveries to the session's scanned
 * offline ticket, then finishes that ticket as an unloading or a loading. Perform unlocks the
 * session and sends scans, the Add button and the Enter key to AddClicked. AddClicked runs a
 * ScanForOfflineTicket command through a WorkflowController and then redraws the list through
 * InitData. OkClicked picks the unloading or loading command from the session transaction and
 * chooses the next view. CancelClicked drops the ticket before the base cancel runs.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Transaction;


namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for LoadEnterSapDocNumberAction.
	/// </summary>
	public class LoadEnterSapDocNumberAction : AbstractAction
	{
		private Vallalor.Babel.Resources.BabelResourceManager manager = BabelResourceManager.Instance;
		private Vallalor.Babel.View.LoadEnterSapDocNumberView view;
		private string tour = string.Empty;
        private static readonly Utils.Logger.ILogger log = Utils.Logger.LogManager.GetLogger();
		private Vallalor.Babel.Session.BabelSession session = Vallalor.Babel.Session.BabelSession.Instance;
		/// <summary>
		/// Taken from ScannerFactory in Perform; InitData sets its scan callback and enables it
		/// again each time it rebuilds the view.
		/// </summary>
		private Vallalor.Babel.Scanner.IScanner scanner;

        public override void Navigate(string nextView)
		{
			// Hides this view before the navigator opens the named one.
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
        {
            session.UnlockAll();

            this.view = view as Vallalor.Babel.View.LoadEnterSapDocNumberView;

			scanner = Vallalor.Babel.Scanner.ScannerFactory.GetScanner();
			// A scanned barcode takes the same path as a typed number with the Add button: it goes
			// straight to AddClicked.
			scanner.SetOnScan(new Vallalor.Babel.Scanner.OnScan(AddClicked));
			scanner.Enable(true);
		    
			Navigator.ActionText = this.manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE") + "/" + this.manager.GetString("MODHEAD_ENTER_TOUR");
		    this.view.LoadedLabelText = this.manager.GetString("DELIVERY_INFO");
			this.view.DeliveryTourNumberLabelText = this.manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE") + "/" + this.manager.GetString("TOURNUMBER");
			this.view.TourNodeText = this.manager.GetString("TOUR");
			this.view.DeliveryNodeText = this.manager.GetString("DELIVERY");
		    this.view.AddButtonText = this.manager.GetString("ADD");
		    this.view.OkButtonText = this.manager.GetString("COMPLETE");

			this.view.Number = string.Empty;
		
			// Attach eventhandler methods
			if (this.view.OkButtonClicked == null) 
			{
				// Handlers are attached only while OkButtonClicked is still null, so a second
				// Perform on the same view does not subscribe again and make each click run twice.
				this.view.OkButtonClicked += new Vallalor.Babel.View.LoadEnterSapDocNumberView.OkButtonClickedEventHandler(this.OkClicked);
				this.view.AddButtonClicked += new Vallalor.Babel.View.LoadEnterSapDocNumberView.AddButtonClickedEventHandler(this.AddClicked);
			}

			// Show the view
			this.view.Show();
			// Runs after Show, so the shipment and delivery lists are filled into a visible view.
			InitData();

			// Escape goes to CancelClicked, so leaving with Escape also drops the offline ticket.
			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);

			// Set focus back to the input field
			this.view.SetInputFocus();
		}

		protected void EnterClicked()
		{
			// The typed number is handed on first and the field is cleared afterwards, so the next
			// entry starts empty.
			this.AddClicked(view.Number);
			view.Number = string.Empty;
		}
		
		/// <summary>
		/// Fill data container
		/// </summary>
		public void InitData()
		{
			 // The view is emptied and rebuilt from the ticket, so repeated calls after each add
			 // show the ticket's current deliveries without duplicates.
			 view.Clear();
			
			// Show the delivery list
			OfflineTicket ot = session.ScannedOfflineTicket;
			// The session must hold a scanned offline ticket here, because ot is dereferenced
			// without a check.
			Shipment sh = ot.Shipment;
			view.SetShipment(sh);

			foreach(Delivery delivery in ot.Deliveries)
			{
				view.AddDelivery(delivery);
			}
			
			// Switch the scanner on
			scanner.SetOnScan(new Vallalor.Babel.Scanner.OnScan(AddClicked));
			scanner.Enable(true);		
					
			view.SetInputFocus();
			view.BlockUserInput();
		}
		
		/// <summary>
		/// Adds a new Barcode
		/// </summary>
		/// <param name="number"></param>
		protected void AddClicked(string number)
		{
			try
			{
				// Load the delivery 
				Vallalor.Babel.Workflow.Operation.ScanForOfflineTicketOperation operation = new Vallalor.Babel.Workflow.Operation.ScanForOfflineTicketOperation(); 
				// The last argument is true only when the session transaction is Unloading.
				ScanForOfflineTicket cmd = new ScanForOfflineTicket(operation, number, session.Transaction.Transaction.Equals(Transactions.Unloading));				
				Vallalor.Babel.Workflow.WorkflowController workflow = new Vallalor.Babel.Workflow.WorkflowController(cmd);				
				workflow.Process(false);
			}
			catch(System.Exception ex)
			{
				// Any failure is only logged at debug level and the user sees no message.
				log.Debug("LoadEnterSapDocNumberAction: ScanForOfflineTicketOperation failed" + ex.Message);
			}
			// Runs whether the scan succeeded or failed, so the list always shows what the ticket
			// now holds.
			InitData();
		}
		
		protected void OkClicked()
		{
			if (session.Transaction.Transaction.Equals(Transactions.Unloading))
			{
				try
				{
					Vallalor.Babel.Workflow.Operation.UnloadingOperation operation = new Vallalor.Babel.Workflow.Operation.UnloadingOperation();
					Unloading cmd = new Unloading(operation);
					Vallalor.Babel.Workflow.WorkflowController workflow = new Vallalor.Babel.Workflow.WorkflowController(cmd);				
					workflow.Process();
					// Navigation happens only if Process returns normally; any exception is
					// swallowed and the user stays on this screen.
					Navigate("unloadScanContainersView");					
				}
				catch
                { }
			}
			else // load
			{
				try
				{
					Vallalor.Babel.Workflow.Operation.LoadOfflineTicketOperation operation = new Vallalor.Babel.Workflow.Operation.LoadOfflineTicketOperation();
					LoadOfflineTicket cmd = new LoadOfflineTicket(operation);				
					Vallalor.Babel.Workflow.WorkflowController workflow = new Vallalor.Babel.Workflow.WorkflowController(cmd);				
					workflow.Process();
					// Cleared only after the load command has finished without an exception.
					session.BabelIsOnline = false;
					// A ticket with a shipment goes to the performance data view, and one without
					// goes to delivery number entry.
					if (session.ScannedOfflineTicket.HasShipment)
					{
						Navigate("deliveryStartPerformanceDataView");					
					}
					else
					{
						Navigate("deliveryEnterDeliveryNumberView");
					}
				}
				catch(Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException)
				{
					// An aborted load sends the user to the login view, while any other exception
					// is swallowed and leaves the screen open.
					Navigate("glLoginView");
				}
				catch
				{}				
			}
		}

        public override void CancelClicked()
        {
            try
            {
                Vallalor.Babel.Workflow.Operation.DropOfflineTicketOperation operation
                        = new Vallalor.Babel.Workflow.Operation.DropOfflineTicketOperation();

                Vallalor.Babel.Workflow.Command.DropOfflineTicket cmd
                        = new Vallalor.Babel.Workflow.Command.DropOfflineTicket(operation, session.ScannedOfflineTicket, false);
                Vallalor.Babel.Workflow.WorkflowController workflow
                        = new Vallalor.Babel.Workflow.WorkflowController(cmd);
                workflow.Process(false);
            }
            catch(System.Exception ex)
            {
                // The failure is only logged, and base.CancelClicked still runs, so the screen is
                // left even if the drop failed.
                log.Debug("LoadEnterSapDocNumberAction: ResetOfflineTicketOperation failed" + ex.Message);
            }
            base.CancelClicked();
        }
    }
}
