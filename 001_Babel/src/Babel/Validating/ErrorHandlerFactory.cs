using System;
using System.Collections;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.ErrorHandler;

namespace Vallalor.Babel.Validating
{
    /// <summary>
    /// Factory to get IValidationErrorHandler.
    /// </summary>
    public class ErrorHandlerFactory
    {		
        #region Variables

        private const string defaultKey = "default";

        private Hashtable handler = new Hashtable();

        /// <summary>
        /// The constructor is private and only called here, so it runs at most once.
        /// </summary>
        private static readonly ErrorHandlerFactory Instance = new ErrorHandlerFactory();

		#endregion
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        private ErrorHandlerFactory()
        {
            Configuration.Init();
        }

        private object getKey(Type type, Transactions transactions)
        {
            // Builds keys of the form "Type#Transaction". For example, type A.B with transaction T
            // gives "A.B#T".
            return type.ToString() + "#" + transactions.ToString();
        }

        #region Static methods
        
        /// <summary>
        /// Returns IValidationErrorHandler for given Type and Transaction.
        /// </summary>
        /// <param name="obj">Class of type of obj.</param>
        /// <param name="transaction">Transaction.</param>
        /// <returns>IValidationErrorHandler.</returns>
        public static IValidationErrorHandler GetHandler(object obj, Transactions transaction)
        {
            // Handler selection is delegated to Configuration, which receives both obj and the
            // transaction.
            return Configuration.GetHandler(obj, transaction);
        }

		#endregion

    }
}
