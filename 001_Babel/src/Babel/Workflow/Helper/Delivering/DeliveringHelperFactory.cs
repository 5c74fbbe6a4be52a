/*
 * Picks a delivering helper class from the delivery item type and passes the delivery and
 * container into its constructor. The second overload builds an untracked helper for any item
 * type.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Delivering {
	public class DeliveringHelperFactory {
		public static IDeliveringHelper GetInstance (DeliveryItemType deliveryItemType, Delivery delivery, IContainer container) {
			switch (deliveryItemType) {
				case DeliveryItemType.Claim:
					return new DeliveringClaimHelper (delivery, container);
				case DeliveryItemType.AnyDeliver:
					return new DeliveringDeliverHelper (delivery, container);
				case DeliveryItemType.AnyReturn:
					return new DeliveringReturnHelper (delivery, container);
				case DeliveryItemType.Component:
					return new DeliveringComponentHelper (delivery, container);
				// DeliverReturnsPo uses the same component helper as Component.
				case DeliveryItemType.DeliverReturnsPo:
					return new DeliveringComponentHelper (delivery, container);
				case DeliveryItemType.Stock:
					return new DeliveringStockHelper (delivery, container);
				// Any other item type returns null, so callers must handle a missing helper.
				default:
					return null;
			}
		}

		public static IUntrackedHelper GetInstance(DeliveryItemType deliveryItemType, Delivery delivery, IUntracked untracked) {
			return new DeliveringUntrackedHelper (deliveryItemType, delivery, untracked);
		}
	}
}
