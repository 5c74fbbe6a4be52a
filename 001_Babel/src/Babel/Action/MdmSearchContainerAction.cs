/*
 * Lets the user look up a container by owner number and manufacturer number. Perform clears both
 * inputs, turns the scanner off, and sets the title and the manufacturer field's visibility from
 * the session's selected container type. It also wires the buttons once. ContinueClicked
 * upper-cases the inputs, runs a search workflow, and opens the result list only when
 * session.SearchResults has entries; otherwise focus stays on the form.
 */
using System;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	public class MdmSearchContainerAction : AbstractAction
	{
        MdmSearchContainerView view;
	    readonly BabelResourceManager manager = BabelResourceManager.Instance;
	    readonly BabelSession session = BabelSession.Instance;
	    private static readonly ILogger log = LogManager.GetLogger();

	    public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(Controls.BabelView view)
		{
            this.view = view as MdmSearchContainerView;
			ScannerFactory.GetScanner().Enable(false);

			// This title is overwritten by the switch for the five listed types; any other type
			// keeps it.
			Navigator.ActionText = manager.GetString("");

			this.view.ManufCylNumber = string.Empty;
			this.view.ContainerNumb = string.Empty;

			switch(session.SelectedContainerType)
			{
				case BO.ContainerType.Bundle:
					Navigator.ActionText = manager.GetString("ENTER_BUNDLE");
					this.view.ManufacturerVisible = false;
					break;
				case BO.ContainerType.Cylinder:
					Navigator.ActionText = manager.GetString("CYLINDERNRINPUT");
					// Only cylinders show the manufacturer number field.
					this.view.ManufacturerVisible = true;
					break;
				case BO.ContainerType.Generic:
					Navigator.ActionText = manager.GetString("ENTER_GENERIC");
					this.view.ManufacturerVisible = false;
					break;
				case BO.ContainerType.IceBin:
					Navigator.ActionText = manager.GetString("ENTER_ICEBIN");
					this.view.ManufacturerVisible = false;
					break;
				case BO.ContainerType.Pallet:
					Navigator.ActionText = manager.GetString("ENTER_PALLET");
					this.view.ManufacturerVisible = false;
					break;
			}

			this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
			this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
			this.view.ContinueButtonText = manager.GetString("PROCEED");
			this.view.CancelButtonText = manager.GetString("END");

			// The handlers are attached only once per view object, so repeated Perform calls do
			// not double them.
			if (this.view.ContinueButtonClicked == null)
			{
				this.view.ContinueButtonClicked += new MdmSearchContainerView.ContinueButtonClickedEventHandler(ContinueClicked);
				this.view.CancelButtonClicked += new MdmSearchContainerView.CancelButtonClickedEventHandler(CancelClicked);
			}

			// Enter goes through EnterPressed, which searches with the current fields and then
			// clears them.
			Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterPressed);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

			this.view.SetInputFocus();
			this.view.Show();			
		}

		protected void EnterPressed()
		{
			ContinueClicked(view.ContainerNumb, view.ManufCylNumber);

			// The fields are cleared after ContinueClicked returns, even when it has already
			// navigated away.
			view.ContainerNumb = string.Empty;
			view.ManufCylNumber = string.Empty;
		}

		protected void ContinueClicked(string containerNumb, string manufCylNumber)
		{
			containerNumb = containerNumb.ToUpper();
			manufCylNumber = manufCylNumber.ToUpper();

		    // With both fields empty in Testing, the user goes to the decide view instead of
		    // searching; in other transactions an empty search still runs.
		    if (containerNumb.Equals(string.Empty) && manufCylNumber.Equals(string.Empty) &&
			    session.Transaction.Transaction == Transaction.Transactions.Testing)
		    {
		        Navigate("mdmDecideSearchOrMdmView");
		        return;
		    }

		    try
			{
				Workflow.Operation.SearchContainerOperation operation = new Workflow.Operation.SearchContainerOperation();
				Workflow.Command.SearchContainer command = new Workflow.Command.SearchContainer(operation, containerNumb, manufCylNumber);
				Workflow.WorkflowController workflowController = new Workflow.WorkflowController(command);
				workflowController.Process(false);
			}
			catch (Exception ex)
			{
				log.Debug("MdmSearchContainerAction - ContinueClicked", ex);
			}

		    if (session.SearchResults != null && session.SearchResults.Count > 0)
			{
				Navigate("mdmContainerListView");
				return;
			}

		    view.SetInputFocus();
		}

		/// <summary>
		/// A return mark takes priority over a plain step back in history.
		/// </summary>
		public override void CancelClicked()
		{
			if (Navigator.HasReturnMark())
			{
				Navigator.BackToLastMark();
			}
			else
			{
				Navigator.HistoryStepBack();
			}
		}
	}
}
