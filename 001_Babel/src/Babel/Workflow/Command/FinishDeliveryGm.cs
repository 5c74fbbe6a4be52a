/*
 * Command pairing a delivery with its finishing operation; Execute passes the stored delivery to
 * that operation when the workflow runs it.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class FinishDeliveryGm : ICommand
    {
        private FinishDeliveryGmOperation operation;
        private Delivery delivery;
        public FinishDeliveryGm(FinishDeliveryGmOperation operation, Delivery delivery)
        {
            this.delivery = delivery;
            this.operation = operation;
        }
        public void Execute()
        {
            operation.Operate(delivery);
        }
    }
}
