/*
 * Exception type carrying no message or data; callers tell it apart only by its type.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
	#region UpdateException
    internal class UpdateException : Exception
	{
        #region constructor
        public UpdateException()
		{
        }
        #endregion
    }
    #endregion
}
