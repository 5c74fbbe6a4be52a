/*
 * Runs the batch analysis screen. Perform labels the view from resources, wires its buttons once,
 * shows it, and then calls InitData to fill it from the shared session's Analysing record. If dew
 * point and analysis values are already in that record, InitData first asks whether to complete
 * the analysis; on any other answer it clears them and fills the view. The user parameter read
 * into qmUsed decides what the success button does. With it set, the button opens the value entry
 * view and the fail button is hidden. Without it, the button completes the analysis at once and
 * returns to the container scan view.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class AnalysisBatchMainAction : AAnalyseMainAction
    {
        /// <summary>
        /// Both fields hold the shared singletons, so the Analysing record read here is the one
        /// other screens and workflow operations also change.
        /// </summary>
        BabelResourceManager manager = BabelResourceManager.Instance;
        BabelSession session = BabelSession.Instance;
        AnalysisBatchMainView view;
        /// <summary>
        /// Set on each Perform from the user parameter and read again when the success button is
        /// pressed.
        /// </summary>
        bool qmUsed;
        static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Hides this view before the navigator opens the next one.
        /// </summary>
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            // The as cast gives null for any other view type, and every member access that follows
            // would then throw.
            this.view = view as AnalysisBatchMainView;

            qmUsed = session.User.ParameterActive("ANALYSIS_ENTER_VALUES");

            Navigator.ActionText = manager.GetString("ANALYZE_BATCH");

            this.view.BarcodeColumnText = manager.GetString("BARCODE");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.FillingStationLabelText = manager.GetString("STATIONNR");
            this.view.UserLabelText = manager.GetString("USER");
            this.view.ChargeLabelText = manager.GetString("BATCH");
            this.view.ChargeSizeLabelText = manager.GetString("BATCH_SIZE");
            // Example: with the parameter active the button reads the "OK" text and the fail
            // button is hidden, so only one way forward is offered.
            this.view.AnalysisSuccessfulButtonText = qmUsed ? manager.GetString("OK") : manager.GetString("ANALYSIS_PASSED");
            this.view.AnalysisNotSuccessfulButtonText = manager.GetString("ANALYSIS_FAILED");
            this.view.AnalysisNotSuccessfulButtonVisible = !qmUsed;

            // All three handlers are subscribed together, so checking one of them keeps a repeated
            // Perform on the same view from subscribing them twice.
            if (this.view.AnalysisSuccessfulButtonClicked == null)
            {
                this.view.AnalysisSuccessfulButtonClicked += AnalysisSuccessfulClicked;
                this.view.AnalysisNotSuccessfulButtonClicked += AnalysisNotSuccessfulClicked;
                this.view.CancelButtonClicked += CancelClicked;
            }
            Navigator.EscapeHandler = CancelClicked;


            this.view.Show();

            // InitData runs after Show, so the completion question it may raise appears with this
            // screen already visible.
            InitData();
        }
        #region protected methods

        /// <summary>
        /// The first branch runs only when both values are non-empty. Yes completes the analysis;
        /// any other answer, or no company text, empties both values and recurses. The second call
        /// then skips the branch and fills the view.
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
                            // Emptying both values before recursing makes the second call fail the
                            // check above, so recursion stops after one level.
                            session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                            InitData();
                            break;
                    }
                }
                else
                {
                    session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                    InitData();
                }
                // Returns so the view is not filled again after completion or after the recursive
                // call has already filled it.
                return;
            }

            try
            {
                Analysing analysing = session.Analysing;
                view.ProductDescription = analysing.ProductDescription;
                // Filling station and user are shown only for FillingStationBatchAnalysis. Any
                // other analysis kind hides both.
                view.FillingStationVisible = view.UserVisible = analysing.Analysis == Analysis.FillingStationBatchAnalysis;
                view.FillingStation = analysing.FillingStation;
                view.User = session.Analysing.User;
                view.BatchNumber = analysing.BatchNumber;
                view.BatchSize = analysing.BatchSize;
                view.InitContainerList();
                // foreach casts each element to IBatchable; an element that is not one throws here
                // and is logged below, leaving the list only partly filled.
                foreach (IBatchable container in analysing.Container)
                {
                    view.AddBarcode(container.Barcode);
                }
                view.SetInputFocus();
            }
            catch (Exception exc)
            {
                // Errors are only logged; the screen stays shown with whatever was filled before
                // the failure.
                log.Error("AnalysisBatchMainAction - InitData", exc);
            }
        }

        protected void AnalysisSuccessfulClicked()
        {
            if (qmUsed)
                Navigate("analysisEnterValuesQmView");
            else
            {
                try
                {
                    // The result code depends only on the product flag. Example: an always-batched
                    // product gets "05", any other "01".
                    session.Analysing.AnalysisResult = (session.Analysing.Product.IsAlwaysBatched) ? "05" : "01";
                    CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                    CompleteAnalysis command = new Vallalor.Babel.Workflow.Command.CompleteAnalysis(operation, session.Analysing);
                    WorkflowController workflowController = new WorkflowController(command);
                    workflowController.Process(false);
                }
                catch (Exception exc)
                {
                    log.Error("AnalysisBatchMainAction - AnalysisSuccessfulClicked", exc);
                    // Returning skips the navigation below, so the user stays on this screen when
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

        /// <summary>
        /// Scans are ignored here because the containers come from the session's Analysing record.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            // nothing to do here
        }

        #endregion
    }
}
