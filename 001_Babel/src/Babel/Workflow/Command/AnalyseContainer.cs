/*
 * Wraps one analysis request as a command: the constructor captures the operation and a batchable
 * item, and Execute later passes that item to the operation's Operate.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Workflow.Operation;

    public class AnalyseContainer : ICommand
    {
        private AnalyseContainerOperation operation;
        private IBatchable chargeable;

        public AnalyseContainer(AnalyseContainerOperation operation, IBatchable chargeable)
        {
            this.operation = operation;
            this.chargeable = chargeable;
        }

        public void Execute()
        {
            this.operation.Operate(this.chargeable);
        }
    }
}
