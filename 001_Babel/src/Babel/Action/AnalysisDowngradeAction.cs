/*
 * Lets the user enter a product number to complete a pending analysis as a downgrade, then moves
 * on to the MDM container scan. Perform wires the view and its events once. ProductNumberChanged
 * shows a description only for products OkClicked would accept. OkClicked writes the product and
 * result into session.Analysing and runs the CompleteAnalysis workflow.
 */
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using ILogger=Vallalor.Utils.Logger.ILogger;
using LogManager=Vallalor.Utils.Logger.LogManager;
using System;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// </summary>
	public class AnalysisDowngradeAction : AbstractAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		
		private AnalysisDowngradeView view;

		/// <summary>
		/// </summary>
		public AnalysisDowngradeAction() : base()
		{
		}

		/// <summary>
		/// </summary>
		public override void Navigate(string nextView)
		{
			// The current view is hidden before the next one is called.
			view.Hide();
			Babel.Navigation.Navigator.Call(nextView);
		}

		/// <summary>
		/// </summary>
		public override void Perform(BabelView view)
		{
			this.view = view as AnalysisDowngradeView;

			Navigator.ActionText = manager.GetString("PRODUCT");
			Navigator.EscapeHandler = CancelClicked;
			Navigator.EnterHandler = OkClicked;

			this.view.ProductLabelText = manager.GetString("PRODUCT");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.ProductDescriptionLabelText = "--";

			// The view is reused, and a null OK event marks the first visit, so the handlers are
			// subscribed only once.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += OkClicked;
				this.view.CancelButtonClicked += CancelClicked;
				this.view.ProductNumberChanged += ProductNumberChanged;
			}

			this.view.SetInputFocus();
			this.view.ProductNumber = string.Empty;
			this.view.Show();
		}

		/// <summary>
		/// </summary>
		protected void OkClicked()
		{
			Vallalor.Babel.BO.Product product = session.GetProduct(view.ProductNumber);
			if(product != null)
			{
				// Empty products and always-batched products are rejected with a dialog. Execution
				// then falls through to clear the entry field.
				if(product.IsEmpty)
				{
					Vallalor.Babel.Dialog.BabelDialog.Show(manager.GetString("ERROR_EMPTY_DOWNGRADE_PRODUCT"));
				}
				else
				{
                    if (product.IsAlwaysBatched)
                    {
                        Vallalor.Babel.Dialog.BabelDialog.Show(
                            string.Format(manager.GetString("ERROR_BATCHABLE_PRODUCT_NOT_ALLOWED"), view.ProductNumber));
                    }
                    else
                    {
                        session.Analysing.DowngradeProduct = view.ProductNumber;
                        // The analysis result is set to "02" together with the downgrade product
                        // before the workflow runs.
                        session.Analysing.AnalysisResult = "02";
                        try
                            {
                            CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                            CompleteAnalysis completeAnalysis = new CompleteAnalysis(operation, session.Analysing);
                            WorkflowController workflowController = new WorkflowController(completeAnalysis);
                            workflowController.Process(false);
                            }
                            catch
                            {
                                return;
                            }
                            session.Analysing = null;
                        Navigate("mdmScanContainerView");
				}
			}
			}
			else
			{
				// An empty entry only returns focus; an unknown non-empty number also shows an
				// error.
				if(! view.ProductNumber.Equals(string.Empty))
				{
					Vallalor.Babel.Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_PRODUCT_DOES_NOT_EXIST"), view.ProductNumber));
				}
				view.SetInputFocus();
				return;
			}
			// Reached after a rejection dialog or after a completed downgrade, so the field is
			// emptied in both cases.
			view.ProductNumber = string.Empty;
		}

		/// <summary>
		/// </summary>
		protected string ProductNumberChanged(string matNr)
		{
			Vallalor.Babel.BO.Product product = session.GetProduct(matNr);
            // The same empty and always-batched checks as OkClicked. Rejected or unknown products
            // return an empty description.
            if (product != null && !product.IsEmpty && !product.IsAlwaysBatched)
			{
				// The description language is the navigator culture's two-letter name.
				return product.GetProductDescription(Vallalor.Babel.Navigation.Navigator.CultureInfo.TwoLetterISOLanguageName).Description;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
