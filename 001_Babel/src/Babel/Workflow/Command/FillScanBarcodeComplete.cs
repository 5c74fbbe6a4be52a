/*
 * Defers completing a batch scan: the scanned containers are held until Execute passes them to the
 * operation when the workflow controller runs the command.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class FillScanBarcodeComplete : ICommand
    {
        private FillScanBarcodeCompleteOperation operation;
        /// <summary>
        /// Only the reference to the list is stored, so changes the caller makes before Execute are
        /// seen by the operation.
        /// </summary>
        private List<IBatchable> container;

        public FillScanBarcodeComplete(FillScanBarcodeCompleteOperation operation, List<IBatchable> container)
        {
            this.operation = operation;
            this.container = container;
        }

        public void Execute()
        {
            operation.Operate(container);
        }
    }
}
