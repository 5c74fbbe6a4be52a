/*
 * Records the medical batch number for the fill batch in session.FillBatch. The number can be
 * typed, scanned or generated. When the user parameter AUTO_BATCH_CREATOR is non-empty, Perform
 * takes a number from session.GetAutoBatch and submits it without ever showing the view, or steps
 * back in history if none comes back. Otherwise the scanner is enabled and the view is shown.
 * OkClicked stores the number and then goes either to label printing, when a BATCHLABEL_PRINTER
 * parameter is set, or completes the filling through a CompleteFilling workflow and returns to the
 * product input view.
 */
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using System;
namespace Vallalor.Babel.Action {
    public class FillEnterBatchNumberAction : AbstractAction {
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private FillEnterBatchNumberView view;
        private IScanner scanner;
        /// <summary>
        /// Change view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView) {
            view.Hide();
            Navigator.Call(nextView);
        }


        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="view">view</param>
        public override void Perform(BabelView view) {
            this.view = view as FillEnterBatchNumberView;
            Navigator.ActionText = manager.GetString("SCAN_CYLINDER");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.BarcodeLabelText = manager.GetString("MEDICAL_BATCH_NUMBER");
            // The OK handler is attached only once per view instance.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += OkClicked;
            }
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            // In the automatic branch the view is never shown and the scanner is never enabled.
            if (!session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(string.Empty)) {
                this.view.BatchNumber = session.GetAutoBatch();
                if (!this.view.BatchNumber.Equals(string.Empty)) {
                    OkClicked();
                } else {
                    Navigator.HistoryStepBack();
                }
            } else {
                InitData();
                this.view.SetInputFocus();
                this.view.Show();
            }
        }


        /// <summary>
        /// The scanner is fetched from the factory on each call, and BatchScanned is registered as
        /// its scan callback.
        /// </summary>
        protected void SetScanner() {
            this.scanner = ScannerFactory.GetScanner();
            this.scanner.SetOnScan(this.BatchScanned);
            this.scanner.Enable(true);
        }


        /// <summary>
        /// A scan fills the field and submits it at once. The scanner is not re-enabled here.
        /// </summary>
        protected void BatchScanned(string batchNumber) {
            view.BatchNumber = batchNumber;
            OkClicked();
        }


        protected void InitData() {
            SetScanner();
        }


        protected void OkClicked() {
            // Whitespace-only input is ignored without any message. A non-blank number is stored
            // untrimmed.
            if (!this.view.BatchNumber.Trim().Equals(string.Empty)) {
                session.FillBatch.BatchNumber = this.view.BatchNumber;
                // The field is cleared before leaving, so the next visit starts empty.
                view.BatchNumber = string.Empty;
                if (!session.User.GetParameterValue("BATCHLABEL_PRINTER").Equals(string.Empty)) {
                    Navigate("fillPrintLabelsView");
                } else {
                    try {
                        CompleteFillingOperation completeFillingOperation = new CompleteFillingOperation();
                        CompleteFilling completeFilling = new CompleteFilling(completeFillingOperation, session.FillBatch);
                        WorkflowController workflow = new WorkflowController(completeFilling);
                        workflow.Process(false);
                        // FillBatch is cleared only after the workflow succeeds. On either
                        // exception it stays set and the navigator steps back.
                        session.FillBatch = null;
                        Navigate("fillInputStationProductView");
                    } catch (ActionAbortedException) {
                        // An aborted action gets a fixed message. Any other exception is logged
                        // and its own message is shown.
                        BabelDialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                        Navigator.HistoryStepBack();
                    } catch (Exception ex) {
                        log.Error("FillEnterBatchNumberAction - OkClicked", ex);
                        BabelDialog.Show(ex.Message);
                        Navigator.HistoryStepBack();
                    }
                }
            }
        }
    }
}
