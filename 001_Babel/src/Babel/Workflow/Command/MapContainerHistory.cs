/*
 * Command that keeps a container id and a temporary barcode from construction and hands both to
 * MapContainerHistoryOperation.Operate when Execute runs, so the values are fixed once the command
 * exists.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command{
    public class MapContainerHistory : ICommand {
        private string containerid, tempBarcode;
        private MapContainerHistoryOperation operation;
        public MapContainerHistory(MapContainerHistoryOperation operation, string containerid, string tempBarcode) {
            this.operation = operation;
            this.containerid = containerid;
            this.tempBarcode = tempBarcode;
        }

        #region ICommand Member

        public void Execute() {
            operation.Operate(containerid, tempBarcode);
        }

        #endregion
    }
}
