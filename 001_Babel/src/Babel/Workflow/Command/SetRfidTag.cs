/*
 * Command pairing a container id with an RFID tag value; Execute forwards both strings to
 * SetRfidTagOperation.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SetRfidTag : ICommand
    {
        private SetRfidTagOperation operation;
        private string containerId;
        /// <summary>
        /// Neither string is checked here, so empty or null values reach the operation as given.
        /// </summary>
        private string rfidTag;

        public SetRfidTag(SetRfidTagOperation operation, string containerId, string rfidTag)
        {
            this.operation = operation;
            this.containerId = containerId;
            this.rfidTag = rfidTag;
        }

        public void Execute()
        {
            operation.Operate(containerId, rfidTag);
        }
    }
}
