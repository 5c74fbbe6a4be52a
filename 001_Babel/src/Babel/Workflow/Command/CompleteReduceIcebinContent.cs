/*
 * Stores an ice bin and its new quantity until Execute passes both to the operation given at
 * construction; the command itself checks and changes nothing.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class CompleteReduceIcebinContent : ICommand
    {
        CompleteReduceIcebinContentOperation operation;
        IceBin icebin;
        decimal newQuantity;

        public CompleteReduceIcebinContent(CompleteReduceIcebinContentOperation operation, IceBin icebin, decimal newQuantity)
        {
            this.operation = operation;
            this.newQuantity = newQuantity;
            this.icebin = icebin;
        }

        public void Execute()
        {
            operation.Operate(icebin, newQuantity);
        }
    }
}
