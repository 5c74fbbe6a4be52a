using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when a scanned barcode has not a valid format.
    /// </summary>
    public class InvalidBarcodeException : Exception
    {
        public InvalidBarcodeException(string message) : base(message)
        {
        }
    }
}
