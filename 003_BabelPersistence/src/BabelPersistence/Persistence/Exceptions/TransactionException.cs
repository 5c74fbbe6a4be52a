/*
 * Exception for failed transaction handling that can wrap a lower-level exception, exposed
 * read-only through Reason.
 */
using System;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Errori nell'esecurione di un transazione
    /// </summary>
    public class TransactionException : System.ApplicationException
    {
        private Exception reason;

        public TransactionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only this constructor stores an inner exception; the message constructor leaves Reason
        /// null.
        /// </summary>
        public TransactionException(Exception ex)
        {
            this.reason = ex;
        }

        public Exception Reason
        {
            get
            {
                return this.reason;
            }
        }
    }
}
