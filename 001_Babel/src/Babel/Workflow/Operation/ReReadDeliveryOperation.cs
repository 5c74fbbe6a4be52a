/*
 * Operate rolls back the undo transaction held by the shared PersistenceConnection instance; it
 * takes no arguments and returns nothing.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.Workflow.Operation {
    internal class ReReadDeliveryOperation {
		
		private BabelSession session = BabelSession.Instance;

		public void Operate() {
			PersistenceConnection.Instance.RollbackUndoTransaction();
		}
    }
}
