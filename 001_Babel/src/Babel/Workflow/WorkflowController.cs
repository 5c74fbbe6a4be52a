using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow
{
    /// <summary>
    /// Runs a command of the workflow. The exceptions of the command's operation
    /// reach the caller, which decides where to go on.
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
        /// Runs the command and shows the wait cursor meanwhile.
        /// </summary>
        public void Process()
        {
            Process(true);
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="showWaitCursor">shows the wait cursor while the command runs</param>
        public void Process(bool showWaitCursor)
        {
            log.DebugFormat("WorkflowController - Process {0}", command.GetType().Name);

            // an outer controller may show the wait cursor already
            bool waitCursorShown = showWaitCursor && !WaitCursor.IsShown;
            if (waitCursorShown)
            {
                WaitCursor.Show();
            }

            try
            {
                command.Execute();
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
