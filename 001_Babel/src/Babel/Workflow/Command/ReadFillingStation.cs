/*
 * Stores a filling station number and a User with a ReadFillingStationOperation; Execute later
 * passes both to Operate unchanged.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command {
	public class ReadFillingStation : ICommand {

		private ReadFillingStationOperation operation;
		private string number;
		private User user;

		public ReadFillingStation (ReadFillingStationOperation operation, string number, User user) {
			this.operation = operation;
			this.number = number;
			this.user = user;
		}

		public void Execute () {
			this.operation.Operate (this.number, this.user);
		}
	}
}
