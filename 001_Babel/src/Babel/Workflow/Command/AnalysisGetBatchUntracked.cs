/*
 * Defers a call to the operation's parameterless Operate: the constructor stores the operation and
 * Execute invokes it through the ICommand interface.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.Workflow.Operation;

    public class AnalysisGetBatchUntracked : ICommand
    {
        private AnalysisGetBatchUntrackedOperation operation;

        public AnalysisGetBatchUntracked(AnalysisGetBatchUntrackedOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            this.operation.Operate();
        }
    }
}
