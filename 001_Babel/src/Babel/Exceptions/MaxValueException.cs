using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Thrown when an entered value exceeds its maximum.
    /// </summary>
    public class MaxValueException : Exception
    {
        private decimal value;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The entered value.</param>
        public MaxValueException(decimal value)
        {
            // Keeps only the entered value; the maximum it exceeded is not carried.
            this.value = value;
        }

        public decimal Value
        {
            get { return this.value; }
        }
    }
}
