using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when the product of a container is not known.
    /// </summary>
    public class ProductNotFoundException : Exception
    {
        private string matNr;
        private string barcode;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="matNr">Material number that was not found.</param>
        /// <param name="barcode">Barcode of the container that refers to it.</param>
        public ProductNotFoundException(string matNr, string barcode)
        {
            // Both values are stored as given and may be null.
            this.matNr = matNr;
            this.barcode = barcode;
        }

        /// <summary>
        /// The material number for which no product was found.
        /// </summary>
        public string MatNr
        {
            get { return this.matNr; }
        }

        /// <summary>
        /// Barcode of the scanned container whose material number could not be resolved.
        /// </summary>
        public string Barcode
        {
            get { return this.barcode; }
        }
    }
}
