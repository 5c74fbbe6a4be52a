/*
 * Holds one container until Execute hands it to the operation supplied at construction; no checks
 * are made here.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerListAddContainer : ICommand
    {
        ContainerListAddContainerOperation operation;
        IContainer container;

        public ContainerListAddContainer(ContainerListAddContainerOperation operation, IContainer container)
        {
            this.operation = operation;
            this.container = container;
        }

        public void Execute()
        {
            operation.Operate(container);
        }
    }
}
