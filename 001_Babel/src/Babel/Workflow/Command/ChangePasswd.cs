/*
 * Holds a user, a new password and its repetition, and passes them to
 * ChangePasswdOperation.Operate in that order when Execute runs.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for ChangePasswd.
	/// </summary>
	public class ChangePasswd: ICommand
	{
		private ChangePasswdOperation operation;
		private string passwd;
		private string matchingPasswd;
		private string user;

		public ChangePasswd(ChangePasswdOperation operation, string user, string passwd, string matchingPasswd)
		{
			this.operation= operation;
			this.passwd = passwd;
			this.matchingPasswd = matchingPasswd;
			this.user = user;
		}

		public void Execute() 
		{
			this.operation.Operate(this.user, this.passwd, this.matchingPasswd);
		}
	}
}
