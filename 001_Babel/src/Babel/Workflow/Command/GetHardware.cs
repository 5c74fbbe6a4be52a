/*
 * Command that keeps a hardware operation and a product number from its constructor and passes the
 * number to the operation's Operate when Execute runs.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class GetHardware : ICommand
    {
        private GetHardwareOperation operation;
        string productNumber = string.Empty;

        public GetHardware(GetHardwareOperation operation, string productNumber)
        {
            this.operation = operation;
            this.productNumber = productNumber;
        }

        public void Execute()
        {
            operation.Operate(productNumber);
        }
    }
}
