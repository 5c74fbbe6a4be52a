namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of RemoveContainerFromPallet.
	/// </summary>
	public class RemoveContainerFromPallet : ICommand 
    {
		private Vallalor.Babel.Workflow.Operation.RemoveContainerFromPalletOperation operation;
		private Vallalor.Babel.BO.Pallet pallet;
		/// <summary>
		/// Nothing here checks that the cylinder belongs to the pallet; any pairing reaches the
		/// operation as given.
		/// </summary>
		private Vallalor.Babel.BO.Cylinder cylinder;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.RemoveContainerFromPallet"/> class.
		/// </summary>
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.RemoveContainerFromPalletOperation"/>
		/// </param>		
		/// <param name="pallet">
		/// A <see cref="Vallalor.Babel.BO.Pallet"/>
		/// </param>
		public RemoveContainerFromPallet(Vallalor.Babel.Workflow.Operation.RemoveContainerFromPalletOperation operation, Vallalor.Babel.BO.Pallet pallet, Vallalor.Babel.BO.Cylinder cylinder)
		{
			this.operation = operation;			
			this.pallet = pallet;
			this.cylinder = cylinder;
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Pallet goes first, then cylinder, matching the constructor order; repeated calls
			// reuse the same pair.
			operation.Operate(this.pallet, this.cylinder);
		}
	}
}
