/*
 * Runs the individual analysis screen, where containers are scanned one at a time into the
 * session's Analysing record. Each barcode, typed and confirmed with OK or delivered by the
 * scanner, goes through OkClicked. A ContainerScanned workflow resolves it first. The container in
 * session.ScannedContainer must be batchable and pass CheckContainer. Two more workflows then
 * fetch the batch container and analyse the scanned one. After each scan InitData rebuilds the
 * list from the session and steps back in navigation history when the list is empty. Completion
 * and the dew point prompt follow the same rules as the batch screen, switched by the user
 * parameter held in qmUsed.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Action
{
    public class AnalysisIndividualMainAction : AAnalyseMainAction
    {
        BabelResourceManager manager = BabelResourceManager.Instance;
        BabelSession session = BabelSession.Instance;
        AnalysisIndividualMainView view;
        /// <summary>
        /// Read from the user parameter on each Perform; when set, the success button leads to
        /// value entry and the fail button is hidden.
        /// </summary>
        bool qmUsed;
        static readonly ILogger log = LogManager.GetLogger();
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as AnalysisIndividualMainView;

            qmUsed = session.User.ParameterActive("ANALYSIS_ENTER_VALUES");

            // Clears any container type chosen earlier in the session before scanning starts on
            // this screen.
            session.SelectedContainerType = Vallalor.Babel.BO.ContainerType.None;

            Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.AlreadyScannedText = manager.GetString("SCANNEDCONTAINERS");
            this.view.AnalysisSuccessfulButtonText = qmUsed ? manager.GetString("COMPLETE") : manager.GetString("ANALYSIS_PASSED");
            this.view.AnalysisNotSuccessfulButtonText = manager.GetString("ANALYSIS_FAILED");
            this.view.AnalysisNotSuccessfulButtonVisible = !qmUsed;
            this.view.CancelButtonText = manager.GetString("END");
            this.view.OkButtonText = manager.GetString("OK");

            // All four handlers are subscribed together, so testing one of them keeps a repeated
            // Perform from subscribing them twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.AnalysisSuccessfulButtonClicked += AnalysisSuccessfulClicked;
                this.view.AnalysisNotSuccessfulButtonClicked += AnalysisNotSuccessfulClicked;
            }
            Navigator.EscapeHandler = CancelClicked;
            // The Enter key takes the same path as the OK button, and Escape the same as cancel.
            Navigator.EnterHandler = OkClicked;

            this.view.Show();

            InitData();
        }

        #region protected methods

        /// <summary>
        /// The scanned barcode is put into the input field, so scanned and typed barcodes are
        /// processed by the same OkClicked path.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }

        /// <summary>
        /// With leftover dew point and analysis values, the user is asked whether to complete;
        /// otherwise both are emptied and the method recurses once. It then re-enables the scanner,
        /// rebuilds the barcode list from the session, updates the quantity label and sets focus.
        /// </summary>
        protected void InitData()
        {
            if (!session.Analysing.DewPoint.Equals(string.Empty) && !session.Analysing.AnalysisValue.Equals(string.Empty))
            {
                CompanyCodeSpecificText warningMessage = session.GetText("ANALYSIS");
                if (warningMessage != null)
                {
                    Dialog.DialogResult result = Dialog.BabelDialog.Show(warningMessage.FormattedText, string.Empty, MessageBoxButtons.YesNo);
                    switch (result)
                    {
                        case Dialog.DialogResult.Yes:
                            AnalysisSuccessfulClicked();
                            break;
                        default:
                            session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                            // Emptying both values makes the recursive call skip this branch, so
                            // it stops after one level.
                            InitData();
                            break;
                    }
                }
                else
                {
                    session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                    InitData();
                }
                return;
            }

            SetScanner(true);
            // The list is cleared first so repeated calls after every scan rebuild it without
            // duplicates.
            view.ClearBarcodes();
            foreach (IContainer container in session.Analysing.Container)
            {
                view.AddBarcode(container.Barcode);
            }
            view.SetQtyLabelText();
            view.SetInputFocus();

            // Example: when the session holds no containers, the screen steps back in history
            // right after being filled, so it is not left open with an empty list.
            if (session.Analysing.Container.Count.Equals(0))
            {
                Navigator.HistoryStepBack();
            }
        }

        /// <summary>
        /// Two stages run in order. The first resolves the barcode through the ContainerScanned
        /// workflow. The second works on session.ScannedContainer, checks it and adds it to the
        /// analysis. A cleared input field and a rebuilt list follow unless a stage returns early.
        /// </summary>
        protected void OkClicked()
        {
            #region fill new analysing data
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, true);
                WorkflowController workflowController = new WorkflowController(command);
                workflowController.Process(false);
            }
            catch (EmptyBarcodeException) { } 
            catch (NoContainerFoundException)
            {
                // Only the not-found case gets its own handling. Empty barcode, legacy mapping and
                // connection errors are swallowed, and the second stage still runs.
                HandleNoContainerFound(view.Barcode);
            }
            catch (LegacyMappingException) { } 
            catch (WasConnectionErrorException) { } 
            catch (Exception exc)
            {
                // Other errors are logged, and processing still continues with the second stage.
                log.Error("AnalysisIndividualMainAction - OkClicked", exc);
            }

            try
            {
                // A null or non-batchable scanned container shows a message, clears the input,
                // re-enables the scanner and returns without rebuilding the list.
                IBatchable scannedBatchable = session.ScannedContainer as IBatchable;
                if (scannedBatchable == null)
                {
                    BabelDialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                    view.Barcode = string.Empty;
                    view.SetInputFocus();
                    SetScanner(true);
                    return;
                }

                // The workflows below run only when CheckContainer accepts the container; a
                // rejected one falls through to clearing the input and rebuilding the list.
                if (CheckContainer(scannedBatchable))
                {
                    
                    try
                    {
                        // The batch container is fetched before the scanned container is analysed;
                        // the two workflows run in this order.
                        AnalysisGetBatchContainerOperation operation = new AnalysisGetBatchContainerOperation();
                        AnalysisGetBatchContainer command = new AnalysisGetBatchContainer(operation);
                        WorkflowController workflowController = new WorkflowController(command);
                        workflowController.Process(false);

                        AnalyseContainerOperation operation2 = new AnalyseContainerOperation();
                        AnalyseContainer command2 = new AnalyseContainer(operation2, scannedBatchable);
                        workflowController = new WorkflowController(command2);
                        workflowController.Process(false);
                    }
                    catch (ActionAbortedException)
                    {
                        // An abort from either workflow resets the input and scanner and returns
                        // before InitData, so the shown list stays as it was.
                        view.Barcode = string.Empty;
                        view.SetInputFocus();
                        SetScanner(true);
                        return;
                    }
                }
            }
            catch (GotoMdmException)
            {
                // Returns without clearing the input or rebuilding the list.
                return;
            }
            catch (Exception exc)
            {
                // Errors are logged, and the input is still cleared and the list rebuilt below.
                log.Error("AnalysisIndividualMainAction - OkClicked", exc);
            }
            #endregion

            // Reached on success, on rejection by CheckContainer, or after a logged error.
            // InitData may step back in history if no containers remain.
            view.Barcode = string.Empty;
            InitData();
        }

        protected void AnalysisSuccessfulClicked()
        {
            if (qmUsed)
                Navigate("analysisEnterValuesQmView");
            else
            {
                try
                {
                    // Example: an always-batched product gets result "05", any other "01".
                    session.Analysing.AnalysisResult = (session.Analysing.Product.IsAlwaysBatched) ? "05" : "01";
                    CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                    CompleteAnalysis command = new Vallalor.Babel.Workflow.Command.CompleteAnalysis(operation,session.Analysing);
                    WorkflowController workflowController = new WorkflowController(command);
                    workflowController.Process(false);
                }
                catch (Exception exc)
                {
                    log.Error("AnalysisIndividualMainAction - AnalysisSuccessfulClicked", exc);
                    // Returning skips the navigation below, so the screen stays open when
                    // completion fails.
                    return;
                }
                Navigate("mdmScanContainerView");
            }
        }

        protected void AnalysisNotSuccessfulClicked()
        {
            Navigate("analysisNotPassedView");
        }

        #endregion
    }
}
