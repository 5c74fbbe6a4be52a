/*
 * Validates a pallet container. In palletisation each cylinder is first validated by the validator
 * the factory returns, and those with errors are collected. Then the checks common to all
 * containers run, so the pallet's own errors are recorded in Errors before the collected cylinder
 * validators are thrown.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators.Exceptions;

namespace Vallalor.Babel.Validating.Validators
{
    public class PalletValidator : AValidator
    {
        /// <summary>
        /// Validates the pallet; in palletisation also its cylinders, whose errors come back
        /// in an IncompleteChildException after the pallet's own.
        /// </summary>
        /// <param name="code">the transaction</param>
        public override void Validate(Transactions code)
        {
            IncompleteChildException incompleteChildException = new IncompleteChildException();
            Pallet pallet = Container as Pallet;

            // Hashtable.Add throws on a key that is already present, so errors left from an
            // earlier run must be cleared before the checks add them again.
            ClearErrors();

            CheckMandatoryFields(code);

            switch (code)
            {
                case Transactions.Palletisation:
                    // The pallet comes from casting Container, so in palletisation the container
                    // must be a Pallet.
                    foreach (Cylinder cylinder in pallet.Cylinder)
                    {
                        IValidator cylinderValidator = ValidatorFactory.Instance.GetValidator(cylinder);
                        cylinderValidator.Validate(code);
                        if (cylinderValidator.HasErrors) incompleteChildException.Validators.Add(cylinderValidator as CylinderValidator);
                    }
                    break;
            }

            base.Validate(code);

            // Thrown only after base.Validate, so a caller that catches it still finds the
            // pallet's own errors in Errors.
            if (incompleteChildException.Validators.Count > 0) throw incompleteChildException;
        }
    }
}
