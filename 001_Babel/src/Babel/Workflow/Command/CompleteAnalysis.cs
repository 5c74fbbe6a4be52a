/*
 * Command that holds a CompleteAnalysisOperation and an Analysing value; Execute runs the
 * operation on that value.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    class CompleteAnalysis : ICommand
    {
        private CompleteAnalysisOperation operation;
        private Analysing analysing;

        public CompleteAnalysis(CompleteAnalysisOperation operation, Analysing analysing)
        {
            this.operation = operation;
            this.analysing = analysing;
        }

        public void Execute()
        {
            this.operation.Operate(this.analysing);
        }
    }
}
