/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class NoValidContainerNumbException : Exception
    {
        public NoValidContainerNumbException(string message) : base(message)
        {
        }
    }
}
