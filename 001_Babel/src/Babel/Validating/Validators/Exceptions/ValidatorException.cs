using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    /// <summary>
    /// Thrown when a validator cannot validate its container.
    /// </summary>
    public class ValidatorException : Exception
    {
        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public ValidatorException(string message) : base(message)
        {
        }
    }
}
