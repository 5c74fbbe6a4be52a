/*
 * Command that holds a fill batch, a container and the calling container action. Execute hands all
 * three to FillContainerOperation.Operate unchanged.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Action;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for FillContainer.
	/// </summary>
	public class FillContainer:ICommand
	{
		private FillContainerOperation operation;
		private FillBatch fillBatch;
		private IContainer container;
		private AContainerAction action;

		public FillContainer(FillContainerOperation operation, FillBatch fillBatch, IContainer container, AContainerAction action) 
		{
			this.operation		= operation;
			this.fillBatch		= fillBatch;
			this.container      = container;
            this.action = action;
		}

		public void Execute() 
		{
			// The operation gets the same objects the constructor received.
			this.operation.Operate(this.fillBatch, this.container, this.action);
		}
	}
}
