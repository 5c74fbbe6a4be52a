/*
 * Extends the start-of-trip performance screen to collect end-of-trip data: end distance, rest
 * time and end plant. Perform runs the base setup, then sets its own labels and empties the
 * inputs. OkClicked parses the input, runs SetEndPerformanceData for the shipment of the scanned
 * offline ticket, and opens the offline delivery sync view only if that command succeeds. If the
 * input is invalid or processing fails, the user stays on the screen with input focus restored.
 */
using System;

using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class DeliveryEndPerformanceDataAction : DeliveryStartPerformanceDataAction
    {
        #region Variables
        private static readonly ILogger log = LogManager.GetLogger();

        private BabelResourceManager manager = BabelResourceManager.Instance;

        // Session
        private BabelSession session = BabelSession.Instance;

        private DeliveryEndPerformanceDataView view;
        #endregion

        #region Methods

        public override void Perform(BabelView view)
        {
            // Assigned before base.Perform runs, so the typed view is set even if the base setup
            // calls back into overridden members.
            this.view = view as DeliveryEndPerformanceDataView;

            base.Perform(view);

            this.view.DistanceLabelText = manager.GetString("LABEL_END_MILES");
            this.view.RestLabelText = manager.GetString("LABEL_RESTTIME");
            this.view.RestDescriptionLabelText = manager.GetString("HH_MM");
            this.view.EndPlantlabelText = manager.GetString("ENDPLANT");

            // Distance and end plant start empty each time Perform runs.
            this.view.Distance = string.Empty;
            this.view.EndPlant = string.Empty;
        }

        protected override void OkClicked()
        {
            try
            {
                SetEndPerformanceDataOperation operation = new SetEndPerformanceDataOperation();
                // Non-numeric distance or rest text makes decimal.Parse throw FormatException,
                // which the general handler below logs. A null text gives ArgumentNullException,
                // which the ArgumentException handler catches. The end plant is upper-cased before
                // it is passed on.
                SetEndPerformanceData endCommand = new SetEndPerformanceData(operation, view.Date, view.Time, decimal.Parse(view.Distance), view.DistanceUnit, decimal.Parse(view.RestTime), view.EndPlant.ToUpper(), session.ScannedOfflineTicket.Shipment);
                WorkflowController workflowController = new WorkflowController(endCommand);
                workflowController.Process();
                // Reached only when Process returns without throwing.
                Navigate("deliverySyncOfflineDeliveryView");
            }
            catch (ArgumentException)
            {
                // Invalid input -> focus the input again
                view.SetInputFocus();
                return;
            }
            catch (Exception e)
            {
                // Any other failure is logged, and the user stays on this screen.
                log.Error("DeliveryEndPerformanceDataAction - OkClicked", e);
                view.SetInputFocus();
            }
        }

        #endregion
    }
}
