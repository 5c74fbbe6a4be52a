/*
 * Command whose Execute runs the operation given at construction, with no arguments and no checks
 * of its own.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class LoadOfflineTicket : ICommand
    {
        private LoadOfflineTicketOperation operation;

        public LoadOfflineTicket(LoadOfflineTicketOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            this.operation.Operate();
        }
    }
}
