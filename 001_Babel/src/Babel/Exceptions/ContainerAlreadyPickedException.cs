using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when a container has already been picked.
    /// </summary>
    public class ContainerAlreadyPickedException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ContainerAlreadyPickedException()
        {
        }
    }
}
