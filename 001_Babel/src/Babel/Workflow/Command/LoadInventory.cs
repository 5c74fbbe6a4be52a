/*
 * Command that stores the inventory selection criteria and, on Execute, passes them to the load
 * operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class LoadInventory : ICommand
    {
        private LoadInventoryOperation operation;
        /// <summary>
        /// The empty-string defaults are always replaced by the constructor arguments; null
        /// arguments are stored and passed on as null.
        /// </summary>
        private string inventory = string.Empty;
        private string storageLocation = string.Empty;
        private string stockType = string.Empty;
        private string status = string.Empty;
        private string fiscalYear = string.Empty;

        public LoadInventory(LoadInventoryOperation operation, string inventory, string storageLocation, string stockType, string status, string fiscalYear)
        {
            this.operation = operation;
            this.inventory = inventory;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
            this.status = status;
            this.fiscalYear = fiscalYear;
        }

        public void Execute()
        {
            // Arguments are passed in the same order the constructor takes them.
            operation.Operate(inventory, storageLocation, stockType, status, fiscalYear);
        }
    }
}
