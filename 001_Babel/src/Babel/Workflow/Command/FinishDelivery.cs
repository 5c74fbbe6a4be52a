/*
 * Holds a delivery, a date string and an online flag together with the operation that handles
 * them; Execute forwards all three to Operate, so the date is passed on as given without parsing
 * or checking.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Workflow.Operation;

    public class FinishDelivery : ICommand
    {
        private FinishDeliveryOperation operation;
        private Delivery delivery;
        private string date;
        private bool online;

        public FinishDelivery(FinishDeliveryOperation operation, Delivery delivery, string date, bool online)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.date = date;
            this.online = online;
        }

        public void Execute()
        {
            this.operation.Operate(this.delivery, this.date, this.online);
        }
    }
}
