/*
 * Completes sorting of a goods movement through the session, then clears the scanned deliverable
 * even when completion failed, aborting with ActionAbortedException on failure.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    class CompleteSortingOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(IGoodsMovement goodsMovement)
        {                        
            bool success = session.CompleteSorting(goodsMovement);
            session.ScannedDeliverable = null;

            if (!success)
            {
                throw new Exceptions.ActionAbortedException();
            }
        }
    }
}
