/*
 * Validator contract: Container is write-only input and Validate takes a transaction code. Results
 * surface through HasErrors, Errors, IsError and GetErrorMessage.
 */
using System.Collections;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    public interface IValidator
    {
        void Validate(Transactions code);
        bool IsError(ValidatingError error);
        string GetErrorMessage(ValidatingError error);
        IContainer Container { set; }
        bool HasErrors { get; }
        Hashtable Errors { get; }
    }
}
