/*
 * Captures a container and the container-services context, so that Execute can pass both unchanged
 * to the operation given at construction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerServicesAddContainer : ICommand
    {
        ContainerServicesAddContainerOperation operation;
        IContainer container;
        ContainerServices testing;

        public ContainerServicesAddContainer(ContainerServicesAddContainerOperation operation, IContainer container, ContainerServices testing)
        {
            this.operation = operation;
            this.container = container;
            this.testing = testing;
        }

        public void Execute()
        {
            operation.Operate(container, testing);
        }
    }
}
