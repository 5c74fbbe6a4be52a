/*
 * Keeps an EventHandler and passes it, as received, to UploadOfflineTicketOperation.Operate when
 * Execute is called.
 */
using System;

using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class UploadOfflineTicket : ICommand
    {
        private UploadOfflineTicketOperation operation = null;
        private EventHandler handler = null;

        public UploadOfflineTicket(UploadOfflineTicketOperation operation, EventHandler handler)
        {
            this.operation = operation;
            this.handler = handler;
        }

        public void Execute()
        {
            operation.Operate(handler);
        }
    }
}
