/*
 * Wraps an AnalysisCheckAnalysisCompleteOperation as an ICommand: Execute calls the operation's
 * Operate with no arguments, and the command holds no other state.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    /// Command um analysecomplete für eine Zwischenanalyse aufzurufen
    internal class AnalysisCheckAnalysisComplete : ICommand
    {
        private AnalysisCheckAnalysisCompleteOperation operation;

        public AnalysisCheckAnalysisComplete(AnalysisCheckAnalysisCompleteOperation operation)
        {
            this.operation = operation;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate();
        }

        #endregion
    }
}
