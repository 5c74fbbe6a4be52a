/*
 * Toggles a container between full and empty. A batchable container that becomes empty loses its
 * batch number and best-before date, then the session updates it with the given flag.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation
{
    public class MdmSwitchContainerTypeOperation
    {
        BabelSession session = BabelSession.Instance;

        public void Operate(IContainer container, bool noDeaggregation)
        {
            container.IsFull = ! container.IsFull;
            if (container is IBatchable && ! container.IsFull)
            {
                ((IBatchable)container).BatchNumber = string.Empty;
                ((IBatchable)container).BestBeforeDate = string.Empty;
            }
            session.UpdateContainer(container, noDeaggregation);
        }
    }
}
