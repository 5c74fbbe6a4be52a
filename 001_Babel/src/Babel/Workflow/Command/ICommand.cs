/*
 * Command contract with a single parameterless Execute.
 */
namespace Vallalor.Babel.Workflow.Command
{
    public interface ICommand
	{
		void Execute();
	}
}
