using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when a container of another type than expected was scanned.
    /// </summary>
    public class WrongContainerTypeException : Exception
    {
        private string typeOfContainer;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeOfContainer">Name of the type of the scanned container.</param>
        public WrongContainerTypeException(string typeOfContainer)
        {
            this.typeOfContainer = typeOfContainer;
        }

        public string TypeOfContainer
        {
            get { return this.typeOfContainer; }
        }
    }
}
