/*
 * Command that binds a SortAreaCompleteOperation to one sorting area and runs Operate for that
 * area when Execute is called. The area is fixed at construction and cannot be changed later.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SortAreaComplete : ICommand
    {
        private SortAreaCompleteOperation operation;

        private SortingArea sortingArea;

        public SortAreaComplete(SortAreaCompleteOperation operation, SortingArea sortingArea)
        {
            this.operation = operation;
            this.sortingArea = sortingArea;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate(this.sortingArea);
        }

        #endregion
    }
}
