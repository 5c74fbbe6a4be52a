/*
 * Exception without message or extra data, identified only by type.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
	public class WasConnectionErrorException: Exception
	{
		public WasConnectionErrorException() 
		{
		}//Constructor
	}//WasConnectionErrorException
}//Vallalor.Babel.Exceptions
