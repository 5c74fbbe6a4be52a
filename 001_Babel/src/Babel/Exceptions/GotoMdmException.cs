using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when a scanned container has to be completed in the master data maintenance first.
    /// </summary>
    public class GotoMdmException : Exception
    {
        /// <summary>
        /// Carries no message or data; the exception type alone is the signal.
        /// </summary>
        public GotoMdmException()
        {
        }
    }
}
