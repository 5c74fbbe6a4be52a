/*
 * Chooses the helper class for a picking step from the runtime type of the deliverable. The
 * container variant of GetInstance tests the known deliverable types in a fixed order and fails on
 * any other type. The untracked variant has special helpers for deliveries and unload collections
 * and a general helper for everything else.
 */
using System;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class PickingHelperFactory
    {
        public static IPickingHelper GetInstance(IDeliverable deliverable, IContainer container)
        {
            // The checks run from top to bottom and the first matching type wins, so a deliverable
            // that fits several of these types gets the earliest helper.
            if (deliverable is Shipment)
            {
                return new ShipmentPickingHelper(deliverable, container);
            }
            else if (deliverable is Delivery)
            {
                return new DeliveryPickingHelper(deliverable, container);
            }
            else if (deliverable is PurchaseOrder)
            {
                return new POPickingHelper(deliverable, container);
            }
            else if (deliverable is Inventory)
            {
                return new InventoryPickingHelper(deliverable, container);
            }
            else if (deliverable is IGoodsMovement)
            {
                return new GoodsMovementPickingHelper(deliverable, container);
            }
            else if (deliverable is UnloadCollection)
            {
                return new UnloadPickingHelper(deliverable, container);
            }

            // An unmatched deliverable, null included, raises a plain Exception instead of
            // returning null.
            throw new Exception("The method or operation is not implemented.");
        }

        public static IUntrackedHelper GetInstance(IDeliverable deliverable, IUntracked untracked, string status)
        {
            if (deliverable is Delivery)
            {
                return new DeliverUntrackedPickingHelper(deliverable, untracked, status);
            }
            else if (deliverable is UnloadCollection)
            {
                return new UnloadUntrackedPickingHelper(deliverable, untracked, status);
            }

            // No exception is raised here: any deliverable without a special helper, null
            // included, gets the general helper.
            return new UntrackedPickingHelper(deliverable, untracked, status);
        }
    }
}
