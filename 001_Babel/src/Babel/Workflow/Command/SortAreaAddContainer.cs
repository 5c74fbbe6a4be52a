/*
 * Command that captures the operation, a sorting area, a container and the calling container
 * action when it is built. Nothing runs until Execute, which passes all three to
 * SortAreaAddContainerOperation.Operate.
 */
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SortAreaAddContainer : ICommand 
    {
        private IContainer container;
        private SortAreaAddContainerOperation operation;
        private Process.SortingArea sortingArea;
        private AContainerAction action;

        public SortAreaAddContainer(SortAreaAddContainerOperation operation, IContainer container,
            Process.SortingArea sortingArea, AContainerAction action)
        {
            this.operation = operation;
            this.container = container;
            this.sortingArea = sortingArea;
            this.action = action;
        }

        public void Execute()
        {
            operation.Operate(sortingArea, container, action);
        }
    }
}
