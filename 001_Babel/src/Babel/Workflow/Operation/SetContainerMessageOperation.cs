/*
 * Saves a container message through the session, and aborts the workflow when saving fails.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class SetContainerMessageOperation
    {
        private BabelSession session = BabelSession.Instance;

        public SetContainerMessageOperation()
        {
        }

        internal void Operate(ContainerMessage message, bool delete)
        {
			// A false result is turned into ActionAbortedException, which the calling workflow
			// treats as an abort.
			if (!session.SetContainerMessage(message, delete))
			{
				throw new ActionAbortedException();
			}
        }
    }
}
