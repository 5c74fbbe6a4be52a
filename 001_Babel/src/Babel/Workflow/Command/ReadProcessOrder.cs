/*
 * Defers a read of process orders. The operation, filling and inspection plan given to the
 * constructor are kept unchanged and only passed to the operation's Operate when Execute runs, so
 * the read happens at that point and not before.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Vereinigung der Prozessaufträge über verschiedene Backendsysteme (SAP und Oracle)
    /// </summary>
    public class ReadProcessOrder : ICommand
    {
        private ReadProcessOrderOperation operation;

        private Filling filling;

        private string inspectionPlan;

        public ReadProcessOrder(ReadProcessOrderOperation operation, Filling filling, string inspectionPlan)
        {
            this.operation = operation;
            this.filling = filling;
            this.inspectionPlan = inspectionPlan;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate(filling, inspectionPlan);
        }

        #endregion
    }
}
