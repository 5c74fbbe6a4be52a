/*
 * Uploads the offline ticket on a new background thread and reports the result through
 * UploadReadyEvent. Operate stores the handler before starting the thread, and Upload passes it to
 * the session. A WasConnectionErrorException becomes success false with the broken flag true. The
 * event is raised on the background thread, not on the caller's.
 */
using System;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using System.Threading;

namespace Vallalor.Babel.Workflow.Operation
{
	public class UploadOfflineTicketOperation
	{
        public delegate void UploadReadyEventHandler(bool success, bool broken);
        public UploadReadyEventHandler UploadReadyEvent;


        public void Operate(EventHandler handler)
        {
            this.handler = handler;
            Thread t = new Thread(new ThreadStart(Upload));
            t.Start();
        }

        protected void Upload()
        {
            bool wasConnectionError = false;
            bool success = true;

            try
            {
                success = BabelSession.Instance.UploadOfflineTicket(handler);
            }
            catch(WasConnectionErrorException)
            {
                wasConnectionError = true;
                success = false;
            }

            if(UploadReadyEvent != null)
            {
                UploadReadyEvent(success, wasConnectionError);
            }
        }

        private EventHandler handler;

	}
}
