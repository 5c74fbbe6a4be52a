using System;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of BreakPallet.
	/// </summary>
	public class BreakPallet : ICommand 
    {
		/// <summary>
		/// Arguments are only stored, never checked, so a null operation fails when Execute runs
		/// rather than at construction.
		/// </summary>
		private Vallalor.Babel.Workflow.Operation.BreakPalletOperation operation;
		private Vallalor.Babel.BO.Pallet pallet;
		private bool updateMovement;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.BreakPallet"/> class.
		/// </summary>
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.BreakPalletOperation"/>
		/// </param>		
		/// <param name="pallet">
		/// A <see cref="Vallalor.Babel.BO.Pallet"/>
		/// </param>		
		/// <param name="updateMovement">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public BreakPallet(Vallalor.Babel.Workflow.Operation.BreakPalletOperation operation, Vallalor.Babel.BO.Pallet pallet, bool updateMovement)
		{
			this.operation = operation;
			this.pallet = pallet;
			this.updateMovement = updateMovement;
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Each call passes the same stored pallet and flag, so calling Execute twice repeats
			// the operation.
			operation.Operate(this.pallet, this.updateMovement);
		}
	}
}
