/*
 * Completes a toll manufacturing purchase order by posting its stock correction movement through
 * CompleteSorting, whose result is not checked, and then calling CompleteTollManufacturing. A
 * false result throws ActionAbortedException before UnlockAll runs, so the session locks are kept.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Process;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	internal class CompleteTollmanufactoringOperation
	{
        private BabelSession session = BabelSession.Instance;


		internal void Operate(PurchaseOrder purchaseOrder)
		{
			session.CompleteSorting(purchaseOrder.StockCorrectionMvt);

            if (!session.CompleteTollManufacturing(purchaseOrder, null))
            {
                throw new ActionAbortedException();
            }

			session.UnlockAll();
		}
	}
}
