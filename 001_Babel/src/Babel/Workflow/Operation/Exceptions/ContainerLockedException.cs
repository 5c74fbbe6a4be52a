using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for ContainerLockedException.
	/// </summary>
	class ContainerLockedException:Exception
	{
		/// <summary>
		/// The class is internal, and the message goes to Exception unchanged.
		/// </summary>
		public ContainerLockedException(string message) : base(message)
		{
			
		}
	}
}
