/*
 * Command that stores a delivery and, on Execute, hands it to FinishNewDeliveryPickOperation;
 * nothing is done until the controller runs it.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class FinishNewDeliveryPick : ICommand
    {
        private FinishNewDeliveryPickOperation operation;
        private Delivery delivery;

        public FinishNewDeliveryPick(FinishNewDeliveryPickOperation operation, Delivery delivery)
        {
            this.operation = operation;
            this.delivery = delivery;
        }

        public void Execute()
        {
            operation.Operate(delivery);
        }
    }
}
