/*
 * Looks up an inventory in the shared BabelSession from five keys and stores it as the session's
 * scanned deliverable. If the lookup returns null, ActionAbortedException is thrown and the
 * previous deliverable stays unchanged.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
	public class LoadInventoryOperation {

		private BabelSession session = BabelSession.Instance;

		public void Operate (string inventory, string storageLocation, string stockType, string status, string fiscalYear) {
			Inventory scannedInventory = this.session.GetInventory (inventory, storageLocation, stockType, status, fiscalYear);
			if (scannedInventory == null) {
				throw new ActionAbortedException ();
			} else {
				this.session.ScannedDeliverable = scannedInventory;
			}
		}
	}
}
