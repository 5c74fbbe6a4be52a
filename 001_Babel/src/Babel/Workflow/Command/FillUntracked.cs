/*
 * Internal command that binds one filling to a FillUntrackedOperation and runs the operation with
 * it only when the workflow controller calls Execute.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    internal class FillUntracked : ICommand
    {
        private FillUntrackedOperation operation;
        private Filling filling;

        public FillUntracked(FillUntrackedOperation operation, Filling filling)
        {
            this.operation = operation;
            this.filling = filling;
        }

        public void Execute()
        {
            operation.Operate(filling);
        }
    }
}
