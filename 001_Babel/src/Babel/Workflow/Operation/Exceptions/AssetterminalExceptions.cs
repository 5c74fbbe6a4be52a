/*
 * Exception types that workflow operations throw for customer number, container lookup, empty
 * barcode, initial password and running-session conditions. Two of them carry a message and three
 * take no arguments.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{		
	internal class InvalidCustomerNumberException : Exception
	{
		public InvalidCustomerNumberException(String message) : base (message)
		{

		}
	}

	public class NoContainerFoundException : Exception
	{
		public NoContainerFoundException()
		{
		}
	}

	public class EmptyBarcodeException : Exception
	{
		public EmptyBarcodeException()
		{
		}
	}

	public class InitialPasswdException : Exception
	{
		public InitialPasswdException()
		{
		}
	}

	internal class UserAlreadyRunsASession : Exception
	{
		public UserAlreadyRunsASession(string message) : base (message)
		{

		}
	}


}
