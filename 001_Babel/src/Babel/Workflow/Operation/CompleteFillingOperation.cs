using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CompleteFillingOperation
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Books the filling of the batch, then saves the pallets its cylinders were put on
        /// (FillPalletisingAction) with them. The callers tell the user when the booking fails.
        /// </summary>
        /// <param name="fillBatch">the filled batch</param>
        public void Operate(FillBatch fillBatch)
        {
            if (!session.CompleteFilling(fillBatch))
            {
                throw new ActionAbortedException();
            }

            foreach (Pallet pallet in fillBatch.Pallets)
            {
                session.SaveContainer(pallet);
            }
        }
    }
}
