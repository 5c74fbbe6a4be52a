/*
 * Drives the screen for creating a stock delivery from the session's current plant to another
 * plant. Perform sets the texts and fills the defaults from the session user and plant, attaches
 * the view handlers once, then calls InitData. InitData rebuilds the receiving-plant list only
 * when it is needed. OkClicked checks the required fields, runs the CreateDeliveryStock workflow
 * and returns to the delivery main view. The two receiving-plant handlers keep the typed plant
 * text and the selected plant in step.
 */
#region

using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Controls;

#endregion

namespace Vallalor.Babel.Action
{
	public class DeliveryCreateDeliveryStockAction : AbstractAction
	{
		#region Fields
		/// <summary>
		/// Set in Perform; Navigate and every handler read it, so Perform must run before any of
		/// them.
		/// </summary>
		DeliveryCreateDeliveryStockView view;

		// global session data (application data)
		private BabelSession session = BabelSession.Instance;

		private BabelResourceManager manager = BabelResourceManager.Instance;
	    /// <summary>
	    /// Plant the receiving list was last built for; InitData compares it with session.Plant to
	    /// decide whether to reload.
	    /// </summary>
	    private Plant actualPlant;

		// logger
		private static readonly ILogger log = LogManager.GetLogger();

	    #endregion

		#region AbstractAction member

		public override void Navigate(string nextView)
		{
			// The current view is hidden before Navigator.Call opens the next one.
			view.Hide();
            Navigator.Call(nextView);
        }

		public override void Perform(BabelView view)
		{
			this.view = view as DeliveryCreateDeliveryStockView;

			Navigator.ActionText = manager.GetString("DELIVERY_INFO");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.PurchOrgLabelText = manager.GetString("PURCHASING_ORGANIZATION");
			this.view.PurchGroupLabelText = manager.GetString("PURCHASING_GROUP");
			this.view.ReceivingPlantLabelText = manager.GetString("RECEIVING_PLANT");
			this.view.SupplyingPlantLabelText = manager.GetString("SUPPLYING_PLANT");
			this.view.EmptiesCheckBoxText = manager.GetString("STOCK_DELIVERY_EMPTY");
			this.view.ConfirmStatusChangeCheckBoxText = manager.GetString("CONFIRM_STATUS_CHANGE");
            
			// The supplying plant is always the session plant, and InitData leaves it out of the
			// receiving list, so it must be set before InitData runs.
			this.view.SupplyingPlant = session.Plant.Werks;
			this.view.PurchOrg = session.User.EkOrg;
			this.view.PurchGroup = session.User.EkGrp;
			// The field can be edited only when the user record has no value. A user with an empty
			// EkGrp can type a group, while a user with a stored EkGrp sees it locked.
			this.view.PurchGroupEnabled = this.view.PurchGroup.Equals(string.Empty);
			this.view.PurchOrgEnabled = this.view.PurchOrg.Equals(string.Empty);
			this.view.EmtpiesCheckBoxChecked = false;

			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);

			// The view instance is reused on every Perform. A null OkButtonClicked means no
			// handlers are attached yet, so this guard keeps each handler from being added twice.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new DeliveryCreateDeliveryStockView.OkButtonClickedEventHandler(this.OkClicked);
				this.view.ReceivingPlantChangedEvent += new DeliveryCreateDeliveryStockView.ReceivingPlantChanged(this.ReceivingPlantChanged);
                this.view.SelectedRecPlantChangedEvent += new DeliveryCreateDeliveryStockView.SelectedRecPlantChanged(this.SelectedReceivingPlantChanged);
			}

			InitData();

			this.view.Show();
		}
		#endregion

		#region Event member

		private void InitData()
		{
            // The list is reloaded on the first call, after the session plant changes, or when
            // session.PlantList is empty; otherwise the list built earlier stays on screen.
            if (actualPlant == null || !actualPlant.Equals(session.Plant) || session.PlantList.Count == 0)
			{
				view.ClearReceivingPlants();

				GetPlantsOperation getPlantOP = new GetPlantsOperation();
			    ICommand getPlantCmd = new GetPlants(getPlantOP);
				WorkflowController controller = new WorkflowController(getPlantCmd);
				controller.Process(false);

				// This loop reads session.PlantList after the GetPlants workflow has run.
				foreach (Plant plant in session.PlantList)
				{
					// Skips the supplying plant, so a plant is never offered as the receiver of
					// its own delivery.
					if (!plant.Werks.Equals(view.SupplyingPlant))
					{
						view.AddReceivingPlant(plant);
					}
				}

				actualPlant = session.Plant;
			}
			view.SetInputFocus();
		}
		public void OkClicked()
		{
			// If the receiving plant, purchasing group or purchasing organisation is empty, the
			// user sees the missing-data message and stays on this screen.
			if (view.ReceivingPlant.Werks.Equals(string.Empty)
				|| view.PurchGroup.Equals(string.Empty)
				|| view.PurchOrg.Equals(string.Empty))
			{
				BabelDialog.Show(manager.GetString("ERROR_MISSING_DATA"));
				view.SetInputFocus();
				return;
			}
			// proceed
			try
			{
				CreateDeliveryStockOperation createOp = new CreateDeliveryStockOperation();
			    // Organisation and group are upper-cased before they are passed on, so "abc" and
			    // "ABC" are sent the same way.
			    ICommand createCmd = new CreateDeliveryStock(createOp, this.view.SupplyingPlant, view.ReceivingPlant.Werks, view.PurchOrg.ToUpper(), view.PurchGroup.ToUpper(), view.EmtpiesCheckBoxChecked, view.ConfirmStatusChangeCheckBoxChecked);
				WorkflowController controller = new WorkflowController(createCmd);
				controller.Process();
			}
			catch
			{
				// Any exception from the workflow keeps the user on this screen with focus
				// restored; the screen is left only on success.
				view.SetInputFocus();
				return;
			}
			this.Navigate("deliveryMainView");
		}

        /// <summary>
        /// p50411 - event for pop-up window
        /// </summary>
        private void ReceivingPlantChanged()
		{
			// fill with last selected plant
			if (!view.ReceivingPlant.Werks.Equals(view.ReceivingPlantText.ToUpper()))
			{
				// The typed text is upper-cased before it is compared, so typing "abcd" for plant
				// "ABCD" counts as a match and nothing changes.
				view.SetSelectedReceivingPlant();
			}
		}
        /// <summary>
        /// p50411 - event for pop-up window
        /// </summary>
        private void SelectedReceivingPlantChanged()
        {
            // fill with selected plant
            if (!view.ReceivingPlant.Werks.Equals(string.Empty) && !view.ReceivingPlant.Werks.Equals(view.ReceivingPlantText.ToUpper()))
            {
                // Skipped while no receiving plant is selected, so an empty selection never
                // overwrites the typed text.
                view.SetEnteredReceivingPlant();
                
            }
        }

		#endregion
	}
}
