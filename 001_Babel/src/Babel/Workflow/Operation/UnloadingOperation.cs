/*
 * Prepares unloading of the offline ticket in the session. With no complete deliveries it shows a
 * message and throws LoadPickableException. Otherwise it loads the unloading deliverable, and
 * throws ActionAbortedException if none comes back.
 */
using System;

using Vallalor.Babel.BO;

using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class UnloadingOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate()
        {
            OfflineTicket ticket = this.session.ScannedOfflineTicket as OfflineTicket;
            
            if (ticket.CompleteDeliveries.Count == 0)
            {
                BabelDialog.Show(this.manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"), String.Empty);

                throw new LoadPickableException();
            }

            // The result is assigned even when null, so a failed load also clears the previous
            // deliverable.
            this.session.ScannedDeliverable = this.session.GetUnloading();
            
            if (this.session.ScannedDeliverable == null)
                throw new ActionAbortedException();
        }
    }
}
