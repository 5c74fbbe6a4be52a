using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when a new password is not accepted.
    /// </summary>
    public class BadPasswordException : Exception
    {
        public BadPasswordException()
        {
        }
    }
}
