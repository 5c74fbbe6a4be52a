/*
 * Internal command that keeps an operation and, on Execute, calls its lower-case operate method,
 * so the step can run later through ICommand.
 */
namespace Vallalor.Babel.Workflow.Command
{
    using Vallalor.Babel.Workflow.Operation;

    internal class CreateProductTable : ICommand
    {
        private CreateProductTableOperation operation;

        public CreateProductTable(CreateProductTableOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            this.operation.operate();
        }
    }
}
