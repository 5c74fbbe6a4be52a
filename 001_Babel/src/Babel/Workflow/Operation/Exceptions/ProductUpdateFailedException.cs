using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when the products could not be updated at login.
    /// </summary>
    public class ProductUpdateFailedException : Exception
    {
        public ProductUpdateFailedException()
        {
        }
    }
}
