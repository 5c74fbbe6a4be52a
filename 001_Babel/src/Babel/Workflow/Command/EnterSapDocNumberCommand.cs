/*
 * Holds a SAP document number and passes it unchanged to EnterSapDocNumberOperation.Operate when
 * Execute runs.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class EnterSapDocNumber : ICommand
    {
        private EnterSapDocNumberOperation operation;
        private string sapDocNumber;

        /// <summary>
        /// The number is stored as given; no check runs here.
        /// </summary>
        public EnterSapDocNumber(EnterSapDocNumberOperation operation, string sapDocNumber)
        {
            this.operation = operation;
            this.sapDocNumber = sapDocNumber;
        }

        public void Execute()
        {
            operation.Operate(sapDocNumber);
        }
    }
}
