/*
 * Collects a production order number, typed or scanned, and creates a delivery for it through the
 * workflow layer. Perform sets the view's texts, routes the navigator's Enter and Escape keys and
 * the view's buttons to the handlers, then shows the view and turns the scanner on. A scan fills
 * the field and goes straight through OkClicked. OkClicked converts the number to internal format
 * and runs a CreateDelivery command through a WorkflowController. On success it navigates to the
 * delivery main view; on an exception it logs it, clears the field and re-arms input for another
 * try.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    class DeliveryCreateDeliveryOnProductionOrderAction : AContainerAction
    {
        #region private variables

        private DeliveryCreateDeliveryOnProductionOrderView view;

        private static readonly ILogger log = LogManager.GetLogger();
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;



        #endregion

        #region abstract overrides

        public override void Navigate(string nextView)
        {
            view.Hide();
            // The scanner is switched off before the next view is called, so this action stops
            // taking scans once it is hidden.
            SetScanner(false);
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {

            this.view = view as DeliveryCreateDeliveryOnProductionOrderView;
            Navigator.ActionText = manager.GetString("DELIVERY_INFO");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ProductionOrderLabelText = manager.GetString("PRODUCTION_ORDER");
            this.view.ProductionOrder = String.Empty;
            // Enter and Escape run the same handlers as the on-screen OK and Cancel buttons.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);

            // Perform can run again on the same view, so the handlers are attached only while the
            // OK event is still null; without this check each click would run OkClicked once per
            // earlier Perform.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new DeliveryCreateDeliveryOnProductionOrderView.OkButtonClickedEventHandler(OkClicked);
                this.view.CancelButtonClickedEvent += new DeliveryCreateDeliveryOnProductionOrderView.CancelButtonClickedEventHandler(CancelClicked);
            }

            this.view.Show();
            this.view.SetInputFocus();
            SetScanner(true);
        }

        protected override void BarcodeScanned(String barcode)
        {
            // A scan goes into the same field as typed input, so OkClicked treats both the same
            // way.
            view.ProductionOrder = barcode;
            OkClicked();
        }

        #endregion

        #region event handlers

        public void OkClicked()
        {
            // Empty input only re-enables the scanner; no delivery is attempted.
            if (view.ProductionOrder.Equals(String.Empty))
            {
                SetScanner(true);
                return;
            }

            // The conversion runs before the try block, so an exception thrown while building the
            // ProductionOrder is not caught by this handler.
            ProductionOrder proOrder = new ProductionOrder(StringUtil.ConvertProductionOrderNumberToInternalFormat(view.ProductionOrder));

            try
            {
                CreateDeliveryOperation operation = new CreateDeliveryOperation();
                CreateDelivery createDelivery = new CreateDelivery(operation, proOrder);
                WorkflowController controller = new WorkflowController(createDelivery);
                // If Process throws, the navigation below is skipped and control passes to the
                // catch block.
                controller.Process();

                Navigate("deliveryMainView");
                return;
            }
            catch (Exception ex)
            {
                // This handler only logs the failure; it shows no message itself.
                log.Error("DeliveryCreateDeliveryOnCostcenterAction - OkClicked", ex);
            }

            // Reached only after a failure: the field is cleared and focus and scanner are
            // restored so the user can retry.
            view.ProductionOrder = String.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }
        #endregion

    }
}
