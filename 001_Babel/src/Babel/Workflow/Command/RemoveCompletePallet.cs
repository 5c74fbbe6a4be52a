/*
 * Command wrapper that holds a RemoveCompletePalletOperation from the constructor and runs its
 * parameterless Operate when Execute is called. It adds no checks of its own.
 */
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Command um einen kompletten Pallet zu löschen.
    /// </summary>
    public class RemoveCompletePallet : ICommand
    {
        private RemoveCompletePalletOperation operation;

        public RemoveCompletePallet(RemoveCompletePalletOperation operation)
        {
            this.operation = operation;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate();
        }

        #endregion
    }
}
