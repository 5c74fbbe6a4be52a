/*
 * Keeps a delivery number and an online flag and forwards them to SelectDeliveryOperation.Operate,
 * so the selection is deferred until Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SelectDelivery : ICommand
    {
        private SelectDeliveryOperation operation = null;
        private string number = null;
        private bool online = false;

        public SelectDelivery(SelectDeliveryOperation operation, string number, bool online)
        {
            this.operation = operation;
            this.number = number;
            this.online = online;
        }

        public void Execute()
        {
            operation.Operate(number, online);
        }
    }
}
