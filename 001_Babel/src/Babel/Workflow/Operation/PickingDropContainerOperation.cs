/*
 * Clears the picking state of a deliverable: a Shipment through ClearPickedItems, a Delivery
 * through ClearPicking. Any other type, and null as well, since both is checks fail for null,
 * throws NotSupportedException.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for PickingDropContainerOperation.
	/// </summary>
	/// 
	public sealed class PickingDropContainerOperation
	{
		private BabelSession session = BabelSession.Instance;

		public void Operate(IDeliverable deliverable)
		{
			if (deliverable is Shipment)
			{
				Shipment tour = deliverable as Shipment;
				tour.ClearPickedItems();				
			}
			else if (deliverable is Delivery)
			{
				Delivery delivery = deliverable as Delivery;
				delivery.ClearPicking();				
			}
			else
			{
				throw new System.NotSupportedException();
			}
		}
	}
}
