using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when the version of Babel is not valid anymore.
    /// </summary>
    public class InvalidVersionException : Exception
    {
        /// <summary>
        /// Carries no message or data; the catcher only needs the exception type.
        /// </summary>
        public InvalidVersionException()
        {
        }
    }
}
