using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    public class GenericContainerValidator : AValidator
    {
        /// <summary>
        /// Validates a generic container by the checks common to all containers.
        /// </summary>
        /// <param name="code">the transaction</param>
        public override void Validate(Transactions code)
        {
            // Errors of an earlier run are cleared first, since the checks below add to the same
            // table and a repeated key would throw.
            ClearErrors();

            CheckMandatoryFields(code);

            base.Validate(code);
        }
    }
}
