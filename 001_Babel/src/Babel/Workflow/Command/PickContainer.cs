/*
 * Captures every value a container pick needs when it is constructed and passes them unchanged to
 * PickContainerOperation.Operate on Execute. The operation therefore runs later with the values
 * that were fixed at construction.
 */
using Vallalor.Babel.BO;

using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public sealed class PickContainer : ICommand
    {
        private PickContainerOperation operation;

        private IContainer container;

        private string status;

        private IDeliverable deliverable;

        private IContainerAction action;

        private bool knownPalletProcessingMode;

        public PickContainer(PickContainerOperation operation, IDeliverable deliverable, IContainer container, string status, IContainerAction action, bool knownPalletProcessingMode) 
        {
            this.operation = operation;
            this.container = container;
            this.status = status;
            this.deliverable = deliverable;
            this.action = action;
            this.knownPalletProcessingMode = knownPalletProcessingMode;
        }

        public void Execute()
        {
            // The constructor takes the deliverable before the container, but Operate receives the
            // container first.
            operation.Operate(container, status, deliverable, action, knownPalletProcessingMode);
        }
    }
}
