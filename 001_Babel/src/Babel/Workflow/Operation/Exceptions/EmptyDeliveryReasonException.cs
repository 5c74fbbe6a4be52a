using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for EmptyDeliveryReasonException.
	/// </summary>
	public class EmptyDeliveryReasonException : Exception
	{
		/// <summary>
		/// Carries no message; only the exception type matters to handlers.
		/// </summary>
		public EmptyDeliveryReasonException()
		{
		}
	}
}
