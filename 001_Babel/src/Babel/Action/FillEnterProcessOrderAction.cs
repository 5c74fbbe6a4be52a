/*
 * Reads a process order number, typed or scanned, for the current filling and picks the next
 * filling screen. OkClicked writes the number into the session's fill batch and runs
 * ReadProcessOrder against that filling and the batch's inspection plan. It navigates only when a
 * process order was attached to the filling. Tracked products go to barcode scanning with the
 * product's container type selected, and all others go to quantity entry. The class holds its own
 * scanner reference, set up in the private SetScanner, and a scan feeds the same OkClicked path.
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
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action
{
    public class FillEnterProcessOrderAction : AbstractAction
    {
        private FillEnterProcessOrderView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Fetched again from ScannerFactory on every SetScanner call.
        /// </summary>
        private IScanner scanner;
        private static readonly ILogger log = LogManager.GetLogger();

        public override void Navigate(string nextView)
        {
            this.view.Hide();
            SetScanner(false);
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {            
            this.view = view as FillEnterProcessOrderView;
            // Enabling the scanner here routes scans to BarcodeScanned.
            SetScanner(true);
            Navigator.ActionText = this.manager.GetString("MODHEAD_ENTER_PROCESSORDER");
            this.view.ProcessOrderLabelText = this.manager.GetString("LABEL_PROCESSORDER");
            this.view.OkButtonText = this.manager.GetString("OK");
            this.view.CancelButtonText = this.manager.GetString("END");
            this.view.ProcessOrder = string.Empty;

            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new FillEnterProcessOrderView.OkButtonClickedEventHandler(this.OkClicked);
                this.view.CancelButtonClickedEvent += new FillEnterProcessOrderView.CancelButtonClickedEventHandler(this.CancelClicked);
            }
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
            
            this.view.SetInputFocus();
            this.view.Show();
        }

        protected void OkClicked()
        {
            // An empty entry is ignored without a message.
            if (!this.view.ProcessOrder.Equals(string.Empty))
            {
                try
                {
                    // The number is stored on the filling before the read, because the command
                    // receives that same filling object.
                    this.session.FillBatch.GetFilling().ProcessOrderNumber = this.view.ProcessOrder;

                    ReadProcessOrderOperation operation = new ReadProcessOrderOperation();
                    ReadProcessOrder readCommand = new ReadProcessOrder(operation, this.session.FillBatch.GetFilling(),
                        this.session.FillBatch.InspectionPlan);
                    WorkflowController workflowController = new WorkflowController(readCommand);
                    workflowController.Process(false);

                    // A null ProcessOrder after the read leaves the user on this screen with no
                    // message.
                    if (this.session.FillBatch.GetFilling().ProcessOrder != null)
                    {
                        if (this.session.FillBatch.Product.IsTracked)
                        {
                            // Tracked products carry their container type into the session before
                            // going to barcode scanning.
                            this.session.SelectedContainerType = this.session.FillBatch.Product.TypeOfContainer;
                            Navigate("fillScanBarcodeView");
                        }
                        else
                        {
                            Navigate("glEnterQuantityView");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including one from the read, is only logged, and the screen
                    // stays.
                    log.Error("FillEnterProcessOrderAction - OkClicked", ex);
                }
            }
        }

        /// <summary>
        /// Each call fetches the scanner from ScannerFactory and rebinds its scan callback to this
        /// action before enabling or disabling it.
        /// </summary>
        private void SetScanner(bool enabled)
        {
            this.scanner = ScannerFactory.GetScanner();
            this.scanner.SetOnScan(new OnScan(this.BarcodeScanned));
            this.scanner.Enable(enabled);
        }

        /// <summary>
        /// A scan overwrites the typed number and submits at once.
        /// </summary>
        private void BarcodeScanned(string barcode)
        {
            this.view.ProcessOrder = barcode;
            this.OkClicked();    
        }
    }    
}
