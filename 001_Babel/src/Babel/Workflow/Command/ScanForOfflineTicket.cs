/*
 * Stores a number and an unloading flag, then passes both as given to
 * ScanForOfflineTicketOperation.Operate when Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ScanForOfflineTicket : ICommand
    {
        private ScanForOfflineTicketOperation operation = null;
        private string number;
        private bool forUnloading;

        public ScanForOfflineTicket(ScanForOfflineTicketOperation operation, string number, bool forUnloading)
        {
            this.operation = operation;
            this.number = number;
            this.forUnloading = forUnloading;
        }

        public void Execute()
        {
            operation.Operate(number, forUnloading);
        }
    }
}
