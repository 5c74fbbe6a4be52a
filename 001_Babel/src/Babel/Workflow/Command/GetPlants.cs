namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of GetPlants.
	/// </summary>
	public class GetPlants : ICommand
    {
		private Vallalor.Babel.Workflow.Operation.GetPlantsOperation operation;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.GetPlants"/> class.
		/// </summary>		
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.GetPlantsOperation"/>
		/// </param>
		public GetPlants(Vallalor.Babel.Workflow.Operation.GetPlantsOperation operation)
		{
			this.operation = operation;		
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Holds no data of its own; a null operation fails here rather than in the
			// constructor.
			operation.Operate();
		}
	}
}
