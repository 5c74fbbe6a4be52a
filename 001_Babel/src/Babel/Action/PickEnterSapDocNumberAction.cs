/*
 * Lets the user enter or scan a delivery or tour number, runs the enter-document workflow for it,
 * and opens the full-container picking list when that workflow leaves a deliverable in the
 * session. Perform releases all session locks, labels the view and clears the number. It routes
 * the OK and Cancel buttons, the Enter and Escape keys and the scanner to OkClicked and
 * CancelClicked, then shows the view. A scan fills the number field and goes through the same
 * OkClicked path as a typed entry.
 */
using System;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Picking: entry of the delivery or tour to pick.
	/// </summary>
	public class PickEnterSapDocNumberAction : AbstractAction
	{
		private static readonly ILogger log = LogManager.GetLogger();
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private PickEnterSapDocNumberView view;

		/// <summary>
		/// Switch to the nextview
		/// </summary>
		/// <param name="nextView"></param>
		public override void Navigate(string nextView)
		{
			// The scanner is switched off before the next view is called, so scans stop reaching
			// this action's BarcodeScanned.
			ScannerFactory.GetScanner().Enable(false);
			view.Hide();
			Navigator.Call(nextView);
		}

		/// <summary>
		/// Initializes the view
		/// </summary>
		/// <param name="view">BabelView</param>
		public override void Perform(BabelView view)
		{
			session.UnlockAll();

			this.view = view as PickEnterSapDocNumberView;
			Navigator.ActionText = manager.GetString("MODHEAD_ENTER_DELIVERYNUMBER");
			this.view.TourDeliveryLabelText = manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE") + "/" + manager.GetString("TOURNUMBER");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.Number = string.Empty;

			// The view keeps its event subscriptions across visits, so they are added only while
			// OkClicked has no handler; otherwise each Perform would subscribe again.
			if (this.view.OkClicked == null)
			{
				this.view.OkClicked += new PickEnterSapDocNumberView.OkClickedEventHandler(OkClicked);
				this.view.CancelClicked += new PickEnterSapDocNumberView.CancelClickedEventHandler(CancelClicked);
			}
			// Unlike the view events, the Navigator key handlers are replaced on every Perform.
			Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

			ScannerFactory.GetScanner().SetOnScan(new OnScan(BarcodeScanned));
			ScannerFactory.GetScanner().Enable(true);

			this.view.SetInputFocus();
			this.view.Show();
		}

		protected void BarcodeScanned(string barcode)
		{
			view.Number = barcode;
			OkClicked();
		}

		/// <summary>
		/// Loads the tour or delivery and opens its picking list.
		/// </summary>
		protected void OkClicked()
		{
			// An empty number does nothing; the view stays as it is.
			if (view.Number.Equals(string.Empty))
			{
				return;
			}

			// the operation leaves the previous document in place when the new one is refused
			session.ScannedDeliverable = null;
			session.DeliveryToProcess = null;
			// Exceptions from the workflow are only logged; success is judged afterwards by
			// looking at the session.
			try
			{
				EnterSapDocNumberOperation operation = new EnterSapDocNumberOperation();
				EnterSapDocNumber command = new EnterSapDocNumber(operation, view.Number);
				WorkflowController workflow = new WorkflowController(command);
				workflow.Process(false);
			}
			catch (Exception ex)
			{
				log.Error("PickEnterSapDocNumberAction - OkClicked", ex);
			}

			// Both session fields were cleared above, so a non-null deliverable here can only come
			// from this workflow run.
			if (session.ScannedDeliverable != null)
			{
				Navigate("pickFullContainerListView");
				return;
			}
			// On failure the field is emptied and focused for the next entry or scan.
			view.Number = string.Empty;
			view.SetInputFocus();
		}
	}
}
