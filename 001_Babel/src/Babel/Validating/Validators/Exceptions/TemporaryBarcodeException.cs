using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    /// <summary>
    /// Format validation for temporary barcodes(temporary cylinders).
    /// </summary>
    public class TemporaryBarcodeException : Exception
    {
        /// <summary>
        /// Carries no message or data; callers react to the type alone.
        /// </summary>
        public TemporaryBarcodeException() : base()
        { }
    }
}
