/*
 * Completes a sorting area through the session and logs the outcome.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SortAreaCompleteOperation
    {
        private BabelSession session = BabelSession.Instance;
        private static readonly ILogger log = LogManager.GetLogger();

        public void Operate(SortingArea sortingArea)
        {
            // The boolean from CompleteSortingArea only chooses the log message and is not
            // returned to the caller.
            if(this.session.CompleteSortingArea(sortingArea))
            {
                log.Info("SortAreaCompleteOperation - complete sorting successfully finished");
            }
            else
            {
                log.Info("SortAreaCompleteOperation - complete sorting finished with errors");
            }
        }
    }
}
