/*
 * Stores a claim number, description and delivery type with a CreateClaimOperation so the claim
 * can be created later through ICommand; Execute passes the three values in constructor order.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command {
	public class CreateClaim : ICommand {

		private CreateClaimOperation operation;
		private string number;
		private string description;
		private string deliveryType;

		public CreateClaim (CreateClaimOperation operation, string number,
			string description, string deliveryType) {

			this.operation = operation;
			this.number = number;
			this.description = description;
			this.deliveryType = deliveryType;
		}

		public void Execute () {
			this.operation.Operate (this.number, this.description, this.deliveryType);
		}
	}
}
