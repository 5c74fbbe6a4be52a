using System;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of PrintLabel.
	/// </summary>
	public class PrintLabel : ICommand 
    {
		private Vallalor.Babel.Workflow.Operation.PrintLabelOperation operation;
		private Vallalor.Babel.Process.FillBatch fillBatch;
		/// <summary>
		/// Quantity is stored without a range check, so zero or negative values reach the operation
		/// as given.
		/// </summary>
		private int quantity;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.PrintLabel"/> class.
		/// </summary>
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.PrintLabelOperation"/>
		/// </param>		
		/// <param name="fillBatch">
		/// A <see cref="Vallalor.Babel.Process.FillBatch"/>
		/// </param>
		/// <param name="quantity">
		/// A <see cref="System.Int32"/>
		/// </param>
		public PrintLabel(Vallalor.Babel.Workflow.Operation.PrintLabelOperation operation, Vallalor.Babel.Process.FillBatch fillBatch, int quantity)
		{
			this.operation = operation;			
			this.fillBatch = fillBatch;			
			this.quantity = quantity;
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Uses the batch and quantity captured at construction, so each Execute call repeats
			// the same request.
			operation.Operate(this.fillBatch, this.quantity);
		}
	}
}
