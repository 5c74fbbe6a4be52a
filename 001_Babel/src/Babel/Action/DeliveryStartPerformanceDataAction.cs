/*
 * Collects the start data of an offline delivery (date, time, start distance and unit) and submits
 * it through the workflow. Perform labels the view, wires OK and the Enter and Escape keys, fills
 * date and time from the clock and resets the distance. OkClicked builds a SetStartPerformanceData
 * command for the shipment of the session's scanned offline ticket, runs it, and moves on to the
 * delivery number view. On any failure the view stays open and gets input focus back.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using System.Diagnostics;
using Vallalor.Babel.Util;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class DeliveryStartPerformanceDataAction : AbstractAction
    {
        private static readonly ILogger log = LogManager.GetLogger();
        private DeliveryStartPerformanceDataView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Navigate(string nextView)
        {
            #region implementation

            view.Hide();
            Navigator.Call(nextView);
            #endregion
        }

        public override void Perform(BabelView view)
        {
            #region implementation

            // The cast gives null for any other view type, so the view passed in must be a
            // DeliveryStartPerformanceDataView.
            this.view = view as DeliveryStartPerformanceDataView;

            Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY"); 

            this.view.OkButtonText = manager.GetString("OK");
            this.view.DateLabelText = manager.GetString("DATE");
            this.view.TimeLabelText = manager.GetString("TIME");
            this.view.DistanceLabelText = manager.GetString("LABEL_START_MILES");
            this.view.DistanceUnitLabelText = manager.GetString("UNIT");

            // start initalization of the view
            Navigator.ActionText = String.Empty;

            // OkClicked is subscribed only while no handler is attached, so calling Perform again
            // on the same view does not add it twice and submit once per subscription.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new DeliveryStartPerformanceDataView.OkButtonClickedEventHandler(OkClicked);
            }

            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            

            #region Prepare the window
                       
                        
            // A single DateTime feeds both strings, so the date and time fields describe the same
            // instant.
            DateTime now = DateTime.Now;

            this.view.Date = StringUtil.GetSapDateString(now);
            this.view.Time = StringUtil.GetSapTimeString(now);

            #endregion


            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            InitData();

            this.view.Show();
            this.view.SetInputFocus();
            #endregion
        }

        /// <summary>
        /// Offers KM as the only distance unit, selects it and clears the distance, so each Perform
        /// starts without a leftover entry; virtual so a subclass can supply other units.
        /// </summary>
        protected virtual void InitData()
        {
            #region implementation

            view.ClearDistanceUnits();
            view.AddDistanceUnit("KM");
            view.DistanceUnit = "KM";
            view.Distance = string.Empty;
            
            #endregion
        }

        protected virtual void OkClicked()
        {
            #region implementation

            try
            {
                SetStartPerformanceDataOperation operation = new SetStartPerformanceDataOperation();
                // decimal.Parse throws a FormatException for the empty text left by InitData,
                // which reaches the general catch and is logged; a null distance gives
                // ArgumentNullException, which the ArgumentException catch takes without logging.
                SetStartPerformanceData command = new SetStartPerformanceData(operation, view.Date, view.Time, decimal.Parse(view.Distance), view.DistanceUnit, session.ScannedOfflineTicket.Shipment);
                WorkflowController controller = new WorkflowController(command);

                controller.Process();

                // Reached only after Process returns without throwing, so a failed command never
                // leaves the view.
                session.InitInfoDialog();

                Navigate("deliveryEnterDeliveryNumberView");
                
            }
            catch (ArgumentException)
            {
                view.SetInputFocus();
            }
            catch (Exception ez)
            {
                log.Error("DeliveryPerformanceDataAction - OkClicked", ez);
                view.SetInputFocus();
            }
            #endregion
        }
    }
}
