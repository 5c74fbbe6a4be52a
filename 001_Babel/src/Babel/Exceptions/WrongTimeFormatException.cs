/*
 * Exception with only a parameterless constructor, so it carries no message or extra data.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
	public class WrongTimeFormatException : Exception
	{
		public WrongTimeFormatException()
			:base()
		{
         
		}
	}
}
