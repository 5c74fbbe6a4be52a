/*
 * Asks at the end of a fill batch whether to print labels for the filled containers, then closes
 * the batch. The quantity field starts at the number of containers in session.FillBatch. OK prints
 * that many labels through the PrintLabel workflow and then saves; No only saves. SaveContainer
 * runs the CompleteFilling workflow and clears session.FillBatch when it succeeds. If it fails,
 * the same view is opened again.
 */
#region

using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;

#endregion

namespace Vallalor.Babel.Action
{
	public class FillPrintLabelsAction : AbstractAction
	{
		#region Fields
		/// <summary>
		/// Set in Perform and used by Navigate and the click handlers.
		/// </summary>
		private FillPrintLabelsView view;
		
        private BabelResourceManager manager = BabelResourceManager.Instance;

        private BabelSession session = BabelSession.Instance;

        // logging instance
        private static readonly ILogger log = LogManager.GetLogger();
		#endregion

		#region AbstractAction members

		public override void Navigate(string nextView)
		{
			view.Hide();
            Navigator.Call(nextView);
        }

		public override void Perform(BabelView view)
		{
			this.view = view as FillPrintLabelsView;

			Navigator.ActionText = manager.GetString("MODHEAD_BATCH_LABEL_PRINT");
			this.view.MessageLabelText = manager.GetString("QUESTION_PRINT_LABELS");
			this.view.QtyLabelText= manager.GetString("AMOUNT") + ":";
			this.view.OkButtonText = manager.GetString("OK");
			this.view.NoButtonText = manager.GetString("NO");

			// The default label count is the number of containers, so a batch of 12 containers
			// shows "12". The user may change it before pressing OK.
			this.view.Quantity = session.FillBatch.Container.Count.ToString();


			// The view is reused across Perform calls, so the handlers are attached only while
			// none are set.
			if (this.view.OkButtonClicked == null) 
			{
				this.view.OkButtonClicked += new FillPrintLabelsView.OkButtonClickedEventHandler(this.OkClicked);
				this.view.NoButtonClicked += new FillPrintLabelsView.NoButtonClickedEventHandler(this.NoClicked);

			}

			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
			
			this.view.Show();
		}
		#endregion
		
		#region Events
		protected void NoClicked()
		{
			// After a successful save the user goes to station and product selection. After a
			// failed save this view opens again so the user can retry.
			if (this.SaveContainer())
			{
				Navigate("fillInputStationProductView");
			}
			else
			{
				Navigate("fillPrintLabelsView");
			}
		}

		protected void OkClicked()
		 {
	            try
	            {
	                // Printing must come before saving because SaveContainer sets
	                // session.FillBatch to null, and PrintContainer does nothing without a batch.
	                // Text that is not a number makes Int32.Parse throw. The catch below only
	                // logs, so nothing is printed or saved and the screen stays.
	                PrintContainer(Int32.Parse(view.Quantity));
	                if (SaveContainer())
	                {
	                    Navigate("fillInputStationProductView");
	                } else
	                {
	                    Navigate("fillPrintLabelsView");
	                }
	            }
	            catch (Exception e)
	            {
	                log.Error("FillPrintLabelsAction - OkClicked", e);
	            }
		}

		#endregion

		protected bool SaveContainer()
		{
			// complete filling op
			try
			{
				CompleteFillingOperation compleFillingOp = new CompleteFillingOperation();
			    ICommand compleFillingCmd = new CompleteFilling(compleFillingOp, session.FillBatch);
				WorkflowController controller = new WorkflowController(compleFillingCmd);
				controller.Process(false);
				// Clearing the batch here marks it as finished; later code sees no batch in the
				// session.
				session.FillBatch = null;
				return true;
			}
			catch (ActionAbortedException)
			{
				// An aborted action gets the specific completion error; any other exception is
				// logged and its message is shown.
				Dialog.BabelDialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
				return false;
			}
			catch (Exception e)
			{
				log.Error("FillPrintLabelsAction - SaveContainer", e);
				Dialog.BabelDialog.Show(e.Message);
				return false;
			}	
		}

		protected void PrintContainer(int qty)
		{
			// With no batch in the session nothing is printed and no message appears.
			if (session.FillBatch != null)
			{
				try
				{
					PrintLabelOperation printOp = new PrintLabelOperation();
				    ICommand printCmd = new PrintLabel(printOp, session.FillBatch, qty);
					WorkflowController controller = new WorkflowController(printCmd);
					controller.Process(false);
				}
				catch (Exception e)
				{
					// A print failure is only logged, so OkClicked still goes on to save the
					// batch.
					log.Error("FillPrintLabelsAction - PrintContainer", e);
				}
			}
		}
	}
}
