/*
 * Command that holds a delivery and a language; Execute passes both to the print operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class PrintDelivery : ICommand
    {
        private PrintDeliveryOperation operation;
        private Delivery delivery;
        private string lang;

        public PrintDelivery(PrintDeliveryOperation operation, Delivery delivery, string lang)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.lang = lang;
        }

        public void Execute()
        {
            // Printing happens only when this is executed, not when the command is built.
            operation.Operate(delivery, lang);
        }
    }
}
