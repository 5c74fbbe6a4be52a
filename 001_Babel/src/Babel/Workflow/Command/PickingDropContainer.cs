/*
 * Command that keeps an operation and a deliverable from construction and, on each Execute, passes
 * that same deliverable to the operation's Operate.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public sealed class PickingDropContainer : ICommand
    {
        PickingDropContainerOperation operation;
        IDeliverable deliverable;

        public PickingDropContainer(PickingDropContainerOperation operation, IDeliverable deliverable)
        {
            this.operation = operation;
            this.deliverable = deliverable;
        }

        public void Execute()
        {
            this.operation.Operate(this.deliverable);
        }
    }
}
