using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for BarcodeChangeFailed.
	/// </summary>
	public class BarcodeChangeFailedException:Exception
	{
		/// <summary>
		/// No message or inner exception; only the type signals failure.
		/// </summary>
		public BarcodeChangeFailedException()
		{
		}
	}
}
