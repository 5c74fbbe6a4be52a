/*
 * Command that holds a purchase order and its completion operation, so that a workflow controller
 * can later call Execute, which hands the order to the operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    class CompleteTollmanufactoring :ICommand
    {

        private PurchaseOrder purchaseOrder;
        private CompleteTollmanufactoringOperation operation;
        public CompleteTollmanufactoring(CompleteTollmanufactoringOperation operation, PurchaseOrder purchaseOrder)
        {
            this.purchaseOrder = purchaseOrder;
            this.operation = operation;
        }
        public void Execute()
        {
            operation.Operate(purchaseOrder);
        }

    }
}
