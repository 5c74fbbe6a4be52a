using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// This exception is triggert when something unexpected happened and the action has to be aborted.
	/// </summary>
	public class ActionAbortedException:Exception
	{
		/// <summary>
		/// Carries no message; handlers react to the type alone.
		/// </summary>
		public ActionAbortedException()
		{
		}
	}
}
