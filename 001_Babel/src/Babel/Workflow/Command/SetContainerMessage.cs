/*
 * Command that stores a container message, a delete flag and the operation to use. On Execute it
 * passes the message and the flag to the operation's Operate, and the operation decides what the
 * flag changes.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    /// Command für das Aktualisieren der Container message im Backend
    internal class SetContainerMessage : ICommand
    {
        private SetContainerMessageOperation operation;

        private ContainerMessage message;

        private bool delete;

        public SetContainerMessage(SetContainerMessageOperation operation, ContainerMessage message, bool delete)
        {
            this.operation = operation;
            this.message = message;
            this.delete = delete;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate(message, delete);
        }

        #endregion
    }
}
