using Vallalor.Babel.Controls;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow
{
    /// <summary>
    /// Runs a command of the workflow in a transaction of the local database. The exceptions of the
    /// command's operation roll the transaction back and reach the caller, which decides where to go on.
    /// </summary>
    public class WorkflowController
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private ICommand command;

        public WorkflowController(ICommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Runs the command in a transaction of its own and shows the wait cursor meanwhile.
        /// </summary>
        public void Process()
        {
            Process(true);
        }

        /// <summary>
        /// Runs the command and shows the wait cursor meanwhile.
        /// </summary>
        /// <param name="transaction">starts and commits a transaction of its own; false for a command
        /// that runs inside the transaction of an outer command</param>
        public void Process(bool transaction)
        {
            log.DebugFormat("WorkflowController - Process {0}", command.GetType().Name);

            // an outer controller may show the wait cursor already
            bool waitCursorShown = !WaitCursor.IsShown;
            if (waitCursorShown)
            {
                WaitCursor.Show();
            }

            try
            {
                if (transaction)
                {
                    PersistenceConnection.Instance.StartTransaction();
                }
                command.Execute();
                if (transaction)
                {
                    PersistenceConnection.Instance.CommitTransaction();
                }
            }
            catch
            {
                if (transaction)
                {
                    PersistenceConnection.Instance.RollbackTransaction();
                }
                throw;
            }
            finally
            {
                if (waitCursorShown)
                {
                    WaitCursor.Hide();
                }
            }
        }
    }
}
