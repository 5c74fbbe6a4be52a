/*
 * Command that holds a delivery and an item type; Execute passes both to the sync operation, so
 * the item type decides which items the operation gets.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SyncDelivery : ICommand
    {
        private SyncDeliveryOperation operation;
        private Delivery delivery;
        private DeliveryItemType deliveryItemType;

        public SyncDelivery(SyncDeliveryOperation operation, Delivery delivery, DeliveryItemType deliveryItemType)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.deliveryItemType = deliveryItemType;
        }

        public void Execute()
        {
            operation.Operate(delivery, deliveryItemType);
        }
    }
}
