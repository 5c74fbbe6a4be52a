/*
 * Captures a barcode scan as a deferred command. A constructor stores the operation with the
 * barcode, container type, active flag and three lookup switches, and Execute forwards all six
 * values to the operation's Operate in one call. The two shorter constructors chain into the full
 * one, so callers can leave out the trailing switches.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Workflow.Operation;

    public class ContainerScanned : ICommand
    {
        private ContainerScannedOperation operation;
        private string barcode;
        private ContainerType type;
        private string activeFlag;
        private bool scanForContainerOnly;
        private bool allowTrackedUntracked;
        private bool getLastMovement;

        /// <summary>
        /// Chains with allowTrackedUntracked and getLastMovement both false.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly) : this(operation, barcode, type, activeFlag, scanForContainerOnly, false)
        {
        }

        /// <summary>
        /// Chains with getLastMovement false.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked) : this(operation, barcode, type, activeFlag, scanForContainerOnly, allowTrackedUntracked, false)
        {
        }

        /// <summary>
        /// Only stores the values; nothing is checked or looked up until Execute runs.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked, bool getLastMovement)
        {
            this.operation = operation;
            this.barcode = barcode;
            this.type = type;
            this.activeFlag = activeFlag;
            this.scanForContainerOnly = scanForContainerOnly;
            this.allowTrackedUntracked = allowTrackedUntracked;
            this.getLastMovement = getLastMovement;
        }

        public void Execute()
        {
            this.operation.Operate(this.barcode, this.type, this.activeFlag, this.scanForContainerOnly, this.allowTrackedUntracked, this.getLastMovement);
        }
    }
}
