/*
 * Command with no arguments: Execute only calls Operate on the UnloadingOperation it was built
 * with.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class Unloading : ICommand
    {
        private UnloadingOperation operation = null;

        public Unloading(UnloadingOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate();
        }
    }
}
