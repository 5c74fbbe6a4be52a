/*
 * Command that hands the login data held in a PoLoginOk to LoginOkOperation when executed; an
 * exception from the operation reaches the caller unchanged, since the catch only rethrows it.
 */
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command{
    public sealed class LoginOk : ICommand {

        /// <summary>
        /// Set once in the constructor together with poLoginOk; Execute always passes that same
        /// PoLoginOk.
        /// </summary>
        private LoginOkOperation action;
        private PoLoginOk poLoginOk;

        public LoginOk(LoginOkOperation action, PoLoginOk poLoginOk) {
            this.poLoginOk = poLoginOk;
            this.action = action;
        }
        #region ICommand Member
        public void Execute() {
            try {
                action.Operate(poLoginOk);
            } catch {                
                throw;
            }
        }
        #endregion
    }
}
