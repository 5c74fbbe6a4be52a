/*
 * Captures a container and the noDeaggregation flag, so that Execute can later pass both unchanged
 * to the operation given at construction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class MdmSwitchContainerType : ICommand
    {
        MdmSwitchContainerTypeOperation operation;
        IContainer container;
        bool noDeaggregation;

        public MdmSwitchContainerType(MdmSwitchContainerTypeOperation operation, IContainer container, bool noDeaggregation)
        {
            this.operation = operation;
            this.container = container;
            this.noDeaggregation = noDeaggregation;
        }

        public void Execute()
        {
            operation.Operate(container, noDeaggregation);
        }
    }
}
