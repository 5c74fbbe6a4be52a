/*
 * Clears the session's offline ticket, optionally removing it from the persistence store first,
 * and logs the reset.
 */
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class DropOfflineTicketOperation
    {
        #region Member Variables

        private BabelSession session = BabelSession.Instance;
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion

        #region Operate: DropOfflineTicketOperation

        public void Operate(OfflineTicket ot, bool dbAction)
        {
            try
            {
                if (dbAction)
                {
                    // Backup runs before the delete. If either throws, the session ticket is not
                    // reset and nothing is logged.
                    PersistenceConnection.Instance.Backup();
                    PersistenceConnection.Instance.DeleteOfflineTicket();
                }

                session.ResetOfflineTicket();
                log.Info("Offline ticket reset");
            }
            catch
            {
                // The exception is rethrown unchanged, keeping its stack trace.
                throw;
            }
        }
        #endregion
    }
}
