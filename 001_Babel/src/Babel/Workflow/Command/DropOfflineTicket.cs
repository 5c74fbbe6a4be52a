/*
 * Packages an offline ticket and a dbAction flag with their operation as a command; Execute passes
 * both to Operate unchanged, so the flag's effect is decided entirely by the operation.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Workflow.Operation;

    public class DropOfflineTicket : ICommand
    {
        private DropOfflineTicketOperation operation;
        private OfflineTicket ot;
        private bool dbAction;

        public DropOfflineTicket(DropOfflineTicketOperation operation, OfflineTicket ot, bool dbAction)
        {
            this.operation = operation;
            this.ot = ot;
            this.dbAction = dbAction;
        }

        public void Execute()
        {
            this.operation.Operate(this.ot, this.dbAction);
        }
    }
}
