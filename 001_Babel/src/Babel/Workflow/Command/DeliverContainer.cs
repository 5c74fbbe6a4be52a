/*
 * Command that records one container, its delivery, its delivery item type and a container action.
 * Execute then gives them to the deliver operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class DeliverContainer : ICommand
    {
        private DeliverContainerOperation operation;
        private Delivery delivery;
        private IContainer container;
        private DeliveryItemType deliveryItemType;
        private IContainerAction action;

        public DeliverContainer(DeliverContainerOperation operation, Delivery delivery, IContainer container,
            DeliveryItemType deliveryItemType, IContainerAction action)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.container = container;
            this.deliveryItemType = deliveryItemType;
            this.action = action;
        }

        public void Execute()
        {
            // All four values are forwarded as stored at construction, in this order, with no
            // checks of their own.
            operation.Operate(delivery, container, deliveryItemType, action);
        }
    }
}
