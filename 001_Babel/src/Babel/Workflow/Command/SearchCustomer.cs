/*
 * Stores a search term and a partner function with a SearchCustomerOperation so the search runs
 * only when ICommand.Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Command {
	public class SearchCustomer : ICommand {

		private SearchCustomerOperation operation;
		private string searchTerm;
		private string partnerFunction;

		public SearchCustomer (SearchCustomerOperation operation, string searchTerm, string partnerFunction) {
			this.operation = operation;
			this.searchTerm = searchTerm;
			this.partnerFunction = partnerFunction;
		}

		public void Execute () {
			this.operation.Operate (this.searchTerm, this.partnerFunction);
		}
	}
}
