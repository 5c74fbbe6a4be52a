/*
 * Checks a Bundle container for expired dates and missing mandatory fields, putting the errors
 * into the shared Errors collection. For master-data maintenance it also validates each contained
 * Cylinder with its own validator. The order is: clear errors, date checks, CheckMandatoryFields,
 * the cylinder loop, then the base class's Validate. Cylinder validators that still have errors
 * after four tolerated kinds are removed go into an IncompleteChildException. That exception is
 * thrown only after the bundle's own checks, so the bundle's errors are complete when the caller
 * catches it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Validating.Validators
{
    public class BundleValidator : AValidator
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Validate(Transaction.Transactions code)
        {
            IncompleteChildException incompleteChildException = new IncompleteChildException();
            // Assumes Container is a Bundle; any other type gives null here and fails at the first
            // member access.
            Bundle bundle = Container as Bundle;

            // Clearing first keeps errors from an earlier call from carrying over into this one.
            ClearErrors();

            // A Retest value of zero or below counts as an expired test date.
            if (bundle.CheckResult.Retest <= 0)
            {
                Errors.Add(ValidatingError.ExpiredTestDate, String.Format(manager.GetString("ERROR_TEST_DATE_EXPIRED"), bundle.NextImpDate));
            }
            // Any non-empty flag text, whatever it says, marks the best-before date as expired.
            if (!bundle.CheckResult.BestBeforeExpiredFlag.Equals(String.Empty))
            {
                Errors.Add(ValidatingError.ExpiredBestBeforeDate, manager.GetString("ERROR_BESTBEFORE_DATE_EXPIRED"));
            }
            // The shelf-life check is skipped once best-before expiry is reported, so at most one
            // of these two date errors appears.
            if (!Errors.Contains(ValidatingError.ExpiredBestBeforeDate))
            {
                DateTime minShelfLifeRunOutDate = bundle.MinShelfLifeUnderRunDate;
                // A run-out date at or before the current local time is reported as an underrun.
                if (minShelfLifeRunOutDate <= DateTime.Now)
                {
                    Errors.Add(ValidatingError.UnderRunMinRemainingShelfLife, String.Format(manager.GetString("ERROR_MIN_SHELF_LIFE_UNDERRUN"), StringUtil.ConvertDate(minShelfLifeRunOutDate)));
                }
            }

            CheckMandatoryFields(code);

            switch (code)
            {
                case Transactions.MasterdataMaintenance:
                    foreach (Cylinder cy in bundle.Cylinder)
                    {
                        IValidator cylinderValidator = ValidatorFactory.Instance.GetValidator(cy);
                        cylinderValidator.Validate(code);
                        // These four kinds are removed from the cylinder validator, so they don't
                        // count against a bundled cylinder; only errors that remain put the
                        // validator into the exception.
                        if (cylinderValidator.IsError(ValidatingError.BundledCylinderScanned)) cylinderValidator.Errors.Remove(ValidatingError.BundledCylinderScanned);
                        if (cylinderValidator.IsError(ValidatingError.ContainerMessage)) cylinderValidator.Errors.Remove(ValidatingError.ContainerMessage);
                        if (cylinderValidator.IsError(ValidatingError.WrongCompanyCode)) cylinderValidator.Errors.Remove(ValidatingError.WrongCompanyCode);
                        if (cylinderValidator.IsError(ValidatingError.WrongPlant)) cylinderValidator.Errors.Remove(ValidatingError.WrongPlant);
                        if (cylinderValidator.HasErrors) incompleteChildException.Validators.Add(cylinderValidator as CylinderValidator);
                    }
                    break;
            }

            base.Validate(code);

            // Thrown last, so the bundle's own errors and the base checks are already recorded
            // when it is caught.
            if (incompleteChildException.Validators.Count > 0) throw incompleteChildException;
        }

        /// <summary>
        /// Reports a missing next inspection date always, and an empty text on cylinder only when
        /// the session marks that property mandatory; each miss also adds the general
        /// incomplete-data error.
        /// </summary>
        public override void CheckMandatoryFields(Transaction.Transactions code)
        {
            Bundle container = Container as Bundle;

            if (container.NextImpDate == null || container.NextImpDate.Equals(String.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingNextImpdate, manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
            }

            // TextOnCyl must be non-null when the property is mandatory, since it is compared with
            // Equals.
            if (session.MdmPropertyIsMandatory(MdmScreenConfig.TextOnCyl) && container.TextOnCyl.Equals(string.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingTextoncyl, manager.GetString("ERROR_EMPTY_TEXTONCYL"));
            }

            base.CheckMandatoryFields(code);
        }

        /// <summary>
        /// Adds the general incomplete-data error only if it is absent, so several missing fields
        /// produce a single entry.
        /// </summary>
        public void AddClientIncompleteClientDataError()
        {
            if (!Errors.Contains(ValidatingError.IncompleteClientData))
            {
                Errors.Add(ValidatingError.IncompleteClientData, manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }
        }
    }
}
