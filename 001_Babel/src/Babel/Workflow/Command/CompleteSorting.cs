/*
 * Wraps a CompleteSortingOperation and a goods movement, so the operation runs on that stored
 * goods movement only when Execute is called.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	class CompleteSorting : ICommand
	{
        private IGoodsMovement goodsMovement;
        private CompleteSortingOperation operation;

        public CompleteSorting(CompleteSortingOperation operation, IGoodsMovement goodsMovement)
		{
            this.goodsMovement = goodsMovement;
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate(goodsMovement);
        }
	}
}
