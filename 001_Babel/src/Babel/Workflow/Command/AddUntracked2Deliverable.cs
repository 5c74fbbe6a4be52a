/*
 * Holds back the adding of an untracked item to a deliverable until Execute runs. The constructor
 * used decides which Operate overload is called: one taking a status string, one for deliveries
 * taking an item type and an extra-load flag, or one for purchase orders.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class AddUntracked2Deliverable : ICommand
    {
        IDeliverable deliverable;
        IUntracked untracked;
        DeliveryItemType deliveryItemType;
        /// <summary>
        /// Starts empty, so only the status constructor with a non-empty value sends Execute to the
        /// status overload.
        /// </summary>
        string status = string.Empty;
        bool autoExtraLoad;
        AddUntracked2DeliverableOperation operation;

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, IDeliverable deliverable, IUntracked untracked, DeliveryItemType deliveryItemType, bool autoExtraLoad)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.deliveryItemType = deliveryItemType;
            this.autoExtraLoad = autoExtraLoad;
        }

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, PurchaseOrder deliverable, IUntracked untracked)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
        }

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, IDeliverable deliverable, IUntracked untracked, string status)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.status = status;
        }

        public void Execute()
        {
            // Status takes priority over type: a non-empty status always uses the status overload,
            // whatever the deliverable is.
            if (!status.Equals(string.Empty))
            {
                operation.Operate(deliverable, untracked, status);
            }
            else if (deliverable is Delivery)
            {
                // Item type and extra-load flag hold the values from the first constructor; when
                // another constructor was used they keep their type defaults.
                operation.Operate(deliverable as Delivery, untracked, deliveryItemType, autoExtraLoad);
            }
            else
            {
                // Any remaining deliverable is cast with as, so one that is neither a delivery nor
                // a purchase order reaches Operate as null.
                operation.Operate(deliverable as PurchaseOrder, untracked);
            }
        }
    }
}
