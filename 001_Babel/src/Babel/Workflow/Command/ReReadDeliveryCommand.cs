/*
 * Wraps a ReReadDeliveryOperation behind ICommand; Execute forwards the call with no arguments.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    internal class ReReadDelivery : ICommand
    {
        private ReReadDeliveryOperation operation;

        public ReReadDelivery(ReReadDeliveryOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
           operation.Operate();
        }
    }
}
