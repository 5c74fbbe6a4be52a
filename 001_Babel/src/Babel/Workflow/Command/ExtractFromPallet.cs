/*
 * Wraps one pallet extraction as a command: the constructor stores the operation and its three
 * arguments, and Execute later hands them unchanged to the operation, so a WorkflowController can
 * run it inside its transaction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ExtractFromPallet : ICommand
    {
        private ExtractFromPalletOperation operation;
        private Pallet pallet;
        private Cylinder cylinder;
        private bool updateMovement;

        public ExtractFromPallet(ExtractFromPalletOperation operation, Pallet pallet, Cylinder cylinder, bool updateMovement)
        {
            this.operation = operation;
            this.pallet = pallet;
            this.cylinder = cylinder;
            this.updateMovement = updateMovement;
        }

        public void Execute()
        {
            // Exceptions of the operation are not caught here; they reach the WorkflowController,
            // which rolls its transaction back.
            operation.Operate(pallet, cylinder, updateMovement);
        }
    }
}
