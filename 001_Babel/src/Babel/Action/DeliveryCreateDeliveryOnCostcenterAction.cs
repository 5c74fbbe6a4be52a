/*
 * Lets the user type or scan a cost center and creates a delivery for it. Perform clears the entry
 * field, binds Enter, Escape and both buttons, and enables the scanner. A scan copies the barcode
 * into the field and runs the same OkClicked path as the OK button. OkClicked looks the cost
 * center up through the session, runs a CreateDelivery command and moves to deliveryMainView. If
 * the cost center is unknown or the workflow fails, it clears the field, refocuses it and
 * re-enables the scanner so the user can try again.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Utils.Logger;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action
{
    public class DeliveryCreateDeliveryOnCostcenterAction : AContainerAction
    {
        private DeliveryCreateDeliveryOnCostcenterView view;
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private static readonly ILogger log = LogManager.GetLogger();

        public override void Navigate(string nextView)
        {
            this.view.Hide();
            // Scanning is turned off before leaving, and Perform turns it back on when this screen
            // is shown again.
            SetScanner(false);
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as DeliveryCreateDeliveryOnCostcenterView;
            Navigator.ActionText = manager.GetString("DELIVERY_INFO");
            this.view.OkButtonText = this.manager.GetString("OK");
            this.view.CancelButtonText = this.manager.GetString("END");
            this.view.CostcenterLabelText = this.manager.GetString("COSTCENTER");
            this.view.Costcenter = string.Empty;
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
            
            // The buttons are wired only once per view instance, so repeated Perform calls do not
            // stack duplicate handlers.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new DeliveryCreateDeliveryOnCostcenterView.OkButtonClickedEventHandler(this.OkClicked);
                this.view.CancelButtonClickedEvent += new DeliveryCreateDeliveryOnCostcenterView.CancelButtonClickedEventHandler(this.CancelClicked);
            }
            this.view.Show();
            this.view.SetInputFocus();
            SetScanner(true);
        }

        /// <summary>
        /// A scan overwrites anything already typed and submits at once.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Costcenter = barcode;
            OkClicked();
        }

        public void OkClicked()
        {
            Costcenter costcenter = null;
            try
            {
                // An unknown cost center throws InvalidCostcenterException, which is swallowed so
                // that costcenter stays null and the retry path below runs.
                costcenter = session.GetCostcenter(this.view.Costcenter);
            }
            catch (InvalidCostcenterException)
            { }
            
            if(costcenter != null)
            {
                try
                {
                    CreateDeliveryOperation operation = new CreateDeliveryOperation();
                    CreateDelivery createDeliveryCommand = new CreateDelivery(operation, costcenter);
                    WorkflowController contractWorkflow = new WorkflowController(createDeliveryCommand);
                    contractWorkflow.Process();

                    // The return skips the reset below, which serves only the failure paths.
                    Navigate("deliveryMainView");
                    return;
                }
                catch (Exception ex)
                {
                    // Workflow failures are only logged, and the user sees just the cleared field.
                    log.Error("DeliveryCreateDeliveryOnCostcenterAction - OkClicked", ex);
                }
            }

            // Reached when the lookup threw, returned null, or the delivery workflow failed.
            view.Costcenter = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }
    }
}
