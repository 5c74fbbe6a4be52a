/*
 * Command binding a container services object and one service to the operation that adds the
 * service.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerServicesAddService : ICommand
    {
        private ContainerServicesAddServiceOperation operation;
        private ContainerServices containerServices;
        private IService service;

        public ContainerServicesAddService(ContainerServicesAddServiceOperation operation,
            ContainerServices containerServices, IService service)
        {
            this.operation = operation;
            this.containerServices = containerServices;
            this.service = service;
        }

        public void Execute()
        {
            // Execute only forwards both stored values; nothing is validated here, so null values
            // reach the operation as they are.
            operation.Operate(containerServices, service);
        }
    }
}
