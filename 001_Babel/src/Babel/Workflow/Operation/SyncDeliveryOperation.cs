/*
 * Finishes work on a delivery and commits the persistence undo transaction. An empty claim that
 * was just created for this delivery is detached and removed. Otherwise the auto-service
 * processing runs for SDO, return-empties, cash-sales, cash-sales EC and claim deliveries.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for SyncDeliveryOperation.
	/// </summary>
	public class SyncDeliveryOperation
	{
		private BabelSession session = BabelSession.Instance;

		public void Operate(Delivery delivery, DeliveryItemType deliveryItemType)
		{
			// remove scanned empty claim
			if (session.SelectedClaim != null
				&& session.SelectedClaim.ParentNumber.Equals(delivery.Number) 
				&& session.SelectedClaim.UpdateFlag.Equals("I")
				&& session.SelectedClaim.Items.Count == 0)
			{
				// Reached only when the selected claim belongs to this delivery, has update flag
				// "I" and no items; its parent number is cleared before it is removed from the
				// delivery's claims.
				session.SelectedClaim.ParentNumber = string.Empty;
				delivery.Claims.Remove(session.SelectedClaim);
			}
			else 
			{
				// AutoService process
				if (delivery.IsSdo || delivery.IsReturnEmpties || delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsClaim)
					AutoServiceUtil.Instance.ProcessAutoService(delivery, deliveryItemType);
			}
			// The commit runs on both branches, including when neither the claim removal nor auto
			// service applied.
			PersistenceConnection.Instance.CommitUndoTransaction();			
		}
	}
}
