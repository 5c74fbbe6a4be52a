/*
 * Wraps an AnalysisGetBatchContainerOperation as a command, so that Execute runs the operation's
 * parameterless Operate on the session's scanned container.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Command {
    class AnalysisGetBatchContainer : ICommand {

        private AnalysisGetBatchContainerOperation operation;

        public AnalysisGetBatchContainer(AnalysisGetBatchContainerOperation operation) {
            this.operation = operation;
        }

        #region ICommand Member

        public void Execute() {
            operation.Operate();            
        }

        #endregion
    }
}
