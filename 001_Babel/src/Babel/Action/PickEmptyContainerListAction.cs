/*
 * Prepares the empty-container pick list on top of APickContainerListAction. It sets the status
 * and button texts, lets the base Perform do its setup and loads the pickables. Last, it titles
 * the navigator with the delivery or tour being picked.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Pick action for empty containers
	/// </summary>
	public class PickEmptyContainerListAction : APickContainerListAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Switch to the nextview
		/// </summary>
		/// <param name="nextView"></param>
		public override void Navigate(string nextView)
		{
			// The scanner is switched off before this view is hidden and the next one is called.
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
			status = "01";
            this.view = view as PickEmptyContainerListView;
			this.view.Show();
			// Only a placeholder title: the lines after InitPickables always replace it.
			Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.CancelButtonText = manager.GetString("END");
            this.view.EmptyContainerButtonText = manager.GetString("FULL");
			base.Perform(view);
			InitPickables();
			
			// A delivery chosen for processing takes priority; otherwise ScannedDeliverable must
			// be set, and it is titled as a tour when it is a Shipment and as a delivery number
			// otherwise.
			if (session.DeliveryToProcess != null)
			{
				Navigator.ActionText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER") + " " + session.DeliveryToProcess.Number;
			}
			else
			{
				Navigator.ActionText = (session.ScannedDeliverable is Shipment ? 
					manager.GetString("TOUR") :
					manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER")) + " " + session.ScannedDeliverable.Number;				
			}
		}

		/// <summary>
		/// Set focus to input field or radiogroup
		/// </summary>
		public override void SetInputFocus()
		{
			view.SetInputFocus();
		}
	}
}
