/*
 * Internal message-less exception, recognisable to callers only by its type.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
	internal class InvalidUserPlantException: Exception
	{
		public InvalidUserPlantException() 
		{
			//nothing
		}//Constructor
	}//InvalidUserPlantException
}//Vallalor.Babel.Exceptions
