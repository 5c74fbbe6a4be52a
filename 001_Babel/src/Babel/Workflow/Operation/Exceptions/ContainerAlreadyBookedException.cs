using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when a container is already booked on another document.
    /// </summary>
    public class ContainerAlreadyBookedException : Exception
    {
        private string barcode;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="barcode">Barcode of the booked container.</param>
        public ContainerAlreadyBookedException(string barcode)
        {
            this.barcode = barcode;
        }

        public string Barcode
        {
            get { return this.barcode; }
        }
    }
}
