/*
 * Command that captures containerNumber and manufCylNumber at construction and passes both, in
 * that order, to SearchContainerOperation.Operate when Execute runs; the command adds no checks,
 * so empty or null values reach the operation as given.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command {
    public class SearchContainer : ICommand {
        private SearchContainerOperation operation;
        private string containerNumber, manufCylNumber;
        public SearchContainer(SearchContainerOperation operation, string containerNumber, string manufCylNumber) {
            this.operation = operation;
            this.containerNumber = containerNumber;
            this.manufCylNumber = manufCylNumber;
        }

        #region ICommand Member
        public void Execute() {
            operation.Operate(containerNumber, manufCylNumber);
        }
        #endregion
    }
}
