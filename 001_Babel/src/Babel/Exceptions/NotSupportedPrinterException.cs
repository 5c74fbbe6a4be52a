/*
 * Exception for an unsupported printer that appends the printer language to its message.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class NotSupportedPrinterException : Exception
    {
        public NotSupportedPrinterException(string message, string type)
            : base(message + " - Language: " + type)
        {
        }
    }
}
