using System;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Generata al fallimento dell'inizializzazione (vedi costruttore Context)
    /// </summary>
    public class InitializationException : System.ApplicationException
    {
        private Exception reason;
        /// <summary>
        /// L'eccezione passata dal livello inferiore
        /// </summary>
        public Exception Reason;

        public InitializationException(string message) : base(message)
        {
        }

        /// <summary>
        /// No message is given, so the base default message is used.
        /// </summary>
        public InitializationException(Exception ex)
        {
            this.reason = ex;
            this.Reason = ex;
        }

        public InitializationException(string message, Exception ex) : base(message)
        {
            this.reason = ex;
            this.Reason = ex;
        }
    }
}
