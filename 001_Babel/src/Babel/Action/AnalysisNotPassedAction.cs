/*
 * Drives the screen shown when an analysis did not pass. Perform fills the button captions from
 * the resource manager, hides the downgrade button for group fillings, wires the view's click
 * events once and then shows the view. Both scrap buttons store a result code on the session's
 * Analysing object and run a CompleteAnalysis command through a WorkflowController. The screen
 * moves on to mdmScanContainerView only when that workflow returns without an exception. Downgrade
 * leaves the result untouched and goes to analysisDowngradeView, while Escape and the End button
 * both go to CancelClicked.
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
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action
{
    public class AnalysisNotPassedAction : AbstractAction
    {
        private AnalysisNotPassedView view;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Navigate(string nextView)
        {
            this.view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as AnalysisNotPassedView;
            Navigator.ActionText = this.manager.GetString("");
            this.view.ScrapGasButtonText = this.manager.GetString("SCRAP_GAS");            
            this.view.ScrapAllButtonText = this.manager.GetString("SCRAP_GAS_AND_CONTENT");
            this.view.DowngradeButtonText = this.manager.GetString("DOWNGRADE");
            this.view.CancelButtonText = this.manager.GetString("END");
            // Downgrade is offered only when the analysis is not part of a group filling.
            this.view.DowngradeButtonVisible = !this.session.Analysing.IsGroupFilling;

            // Handlers are attached only while the scrap event has no subscribers, so calling
            // Perform again on the same view does not add them a second time and fire each click
            // twice.
            if (this.view.ScrapGasButtonClicked == null)
            {
                this.view.ScrapGasButtonClicked += new AnalysisNotPassedView.ScrapGasButtonClickedEventHandler(this.ScrapGasClicked);
                this.view.DowngradeButtonClicked += new AnalysisNotPassedView.DowngradeButtonClickedEventHandler(this.DowngradeClicked);
                this.view.CancelButtonClicked += new AnalysisNotPassedView.CancelButtonClickedEventHandler(this.CancelClicked);
                this.view.ScrapAllButtonClicked += new AnalysisNotPassedView.ScrapAllButtonClickedEventHandler(this.ScrapAllClicked);
            }
            // Assigning the property replaces whatever Escape handler the previous screen set, so
            // it is rebound on every Perform.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            this.view.Show();
            this.view.SetInputFocus();
        }

        protected void ScrapGasClicked()
        {
            // The code has to be set before PerformOperation, because that method hands this same
            // Analysing object to the CompleteAnalysis command.
            session.Analysing.AnalysisResult = "03";
            if (this.PerformOperation())
                Navigate("mdmScanContainerView");
        }

        protected void ScrapAllClicked()
        {
            session.Analysing.AnalysisResult = "04";
            if (this.PerformOperation())
                Navigate("mdmScanContainerView");
        }

        protected void DowngradeClicked()
        {
            Navigate("analysisDowngradeView");
        }

        /// <summary>
        /// Returns false when any exception escapes the workflow, which keeps the user on this
        /// screen; the exception itself is discarded without being logged.
        /// </summary>
        private bool PerformOperation()
        {
            try
            {
                CompleteAnalysisOperation caOperation = new CompleteAnalysisOperation();
                CompleteAnalysis completeAnalysisCommand = new CompleteAnalysis(caOperation, session.Analysing);
                WorkflowController caWorkflowController = new WorkflowController(completeAnalysisCommand);
                caWorkflowController.Process(false);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
