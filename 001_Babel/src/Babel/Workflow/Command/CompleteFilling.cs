/*
 * Command that holds a fill batch and its completing operation until Execute passes the batch to
 * that operation.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class CompleteFilling : ICommand
    {
        private CompleteFillingOperation operation;
        private FillBatch fillBatch;

        public CompleteFilling(CompleteFillingOperation operation, FillBatch fillBatch)
        {
            this.operation = operation;
            this.fillBatch = fillBatch;
        }

        public void Execute()
        {
            // Nothing is checked here; the operation decides what completing the batch means.
            operation.Operate(fillBatch);
        }
    }
}
