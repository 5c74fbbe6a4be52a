/*
 * Command that keeps the plants, purchasing data and two flags for creating a stock delivery.
 * Execute passes them to the operation in the same order as the constructor takes them.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class CreateDeliveryStock : ICommand
    {
        private CreateDeliveryStockOperation operation;
        private string supplyingPlant;
        private string receivingPlant;
        private string purchOrg;
        private string purchGroup;
        private bool isEmpties;
        private bool confirmStatusChange;

        /// <summary>
        /// The four string parameters share a type, so swapped arguments compile silently;
        /// supplying plant comes before receiving plant, and purchasing organisation before
        /// purchasing group.
        /// </summary>
        public CreateDeliveryStock(CreateDeliveryStockOperation operation, string supplyingPlant, string receivingPlant,
            string purchOrg, string purchGroup, bool isEmpties, bool confirmStatusChange)
        {
            this.operation = operation;
            this.supplyingPlant = supplyingPlant;
            this.receivingPlant = receivingPlant;
            this.purchOrg = purchOrg;
            this.purchGroup = purchGroup;
            this.isEmpties = isEmpties;
            this.confirmStatusChange = confirmStatusChange;
        }

        public void Execute()
        {
            // Both flags are passed through as given.
            operation.Operate(supplyingPlant, receivingPlant, purchOrg, purchGroup, isEmpties, confirmStatusChange);
        }
    }
}
