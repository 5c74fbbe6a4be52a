/*
 * Holds the given MdmArrangeBundleOkOperation with a cylinder and a bundle, and when executed
 * hands both to that operation's Operate, cylinder first.
 */
using Vallalor.Babel.BO;

using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class MdmArrangeBundleOk : ICommand
    {
        private MdmArrangeBundleOkOperation operation = null;

        private Bundle bundle;
        private Cylinder cylinder;


        public MdmArrangeBundleOk(MdmArrangeBundleOkOperation operation, Cylinder cylinder, Bundle bundle)
        {
            this.operation = operation;
            this.bundle = bundle;

            this.cylinder = cylinder;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate(cylinder, bundle);
        }

        #endregion
    }
}
