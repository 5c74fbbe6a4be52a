using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Base of the main views of the analysis (batch and individual analysis).
    /// </summary>
    public abstract class AAnalyseMainAction : AContainerAction
    {
        /// <summary>
        /// Validates a scanned container for the analysis; the errors are handled as in every scan.
        /// </summary>
        /// <param name="batchable">the scanned container</param>
        /// <returns>true if the container may be analysed</returns>
        /// <exception cref="Vallalor.Babel.Exceptions.GotoMdmException">the view was left for the master data maintenance</exception>
        protected bool CheckContainer(IBatchable batchable)
        {
            IContainer container = batchable as IContainer;
            IValidator validator = ValidatorFactory.Instance.GetValidator(container);
            validator.Validate(Transactions.Analysis);

            // A container without validation errors passes at once. Otherwise the error handler
            // decides, and it may leave the view for the master data maintenance by throwing
            // GotoMdmException.
            return !validator.HasErrors || ErrorsHandled(this, validator.Errors, Transactions.Analysis, container);
        }
    }
}
