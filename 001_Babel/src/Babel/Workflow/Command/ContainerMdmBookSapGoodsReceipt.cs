/*
 * Command that holds an operation and a container; Execute passes the container to the operation's
 * Operate, so the work happens only when the command is executed.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerMdmBookSapGoodsReceipt : ICommand
    {
        private ContainerMdmBookSapGoodsReceiptOperation operation;
        private IContainer container;

        public ContainerMdmBookSapGoodsReceipt(ContainerMdmBookSapGoodsReceiptOperation operation, IContainer container)
        {
            this.operation = operation;
            this.container = container;
        }

        public void Execute()
        {
            // Work is deferred to this call, which a workflow controller makes when it processes
            // the command.
            operation.Operate(container);
        }
    }
}
