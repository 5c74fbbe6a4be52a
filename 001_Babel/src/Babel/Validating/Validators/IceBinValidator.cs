/*
 * Checks an ice bin container before a transaction and records keyed, localized messages in
 * Errors. Validate first clears earlier errors. It then tests the retest value, the clean date,
 * the best-before flag and the minimum shelf life date. After that it runs CheckMandatoryFields,
 * which ends with its base check, and finally runs the base validation.
 * AddClientIncompleteClientDataError lets several checks share one general incomplete-data entry
 * next to their specific errors.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    public class IceBinValidator : AValidator
    {
        /// <summary>
        /// Both fields hold shared singleton instances: the resource manager supplies the localized
        /// message formats, and the session supplies the screen configuration and product lookups.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Validate(Transaction.Transactions code)
        {
            // Drops the entries of any earlier call, so Errors reflects only this run.
            ClearErrors();

            IceBin ice = Container as IceBin;

           // A retest value of zero or less counts as an expired test date, and the message is
           // formatted with NextImpDate.
           if (ice.CheckResult.Retest <= 0)
                Errors.Add(ValidatingError.ExpiredTestDate, String.Format(manager.GetString("ERROR_TEST_DATE_EXPIRED"), ice.NextImpDate));

            // The clean date is checked only when its screen property is visible and the date is
            // non-empty. It is split by the StringUtil helpers and rebuilt as a DateTime, so a
            // non-numeric part makes Int32.Parse throw and an impossible date makes the
            // constructor throw.
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate) && !ice.CleanDate.Equals(String.Empty))
            {
                string year = StringUtil.GetYearFromSapWasDate(ice.CleanDate);
                string month = StringUtil.GetMonthFromSapWasDate(ice.CleanDate);
                string day = StringUtil.GetDayFromSapWasDate(ice.CleanDate);

                DateTime tmpClean = new DateTime(Int32.Parse(year), Int32.Parse(month), Int32.Parse(day));
                // A clean date later than now adds both the incomplete-data error and the date
                // error built from ERROR_CLEANDATE.
                if (tmpClean > DateTime.Now)
                {
                    AddClientIncompleteClientDataError();
                    AddWrongDateTimeFormatError(manager.GetString("ERROR_CLEANDATE"));
                }
            }

            // Any non-empty flag counts as expired, whatever its content.
            if (!ice.CheckResult.BestBeforeExpiredFlag.Equals(String.Empty))
                Errors.Add(ValidatingError.ExpiredBestBeforeDate, manager.GetString("ERROR_BESTBEFORE_DATE_EXPIRED"));

            DateTime underRunMinShelfLifeDate = ice.MinShelfLifeUnderRunDate;
            
            // A date equal to or earlier than now means the minimum remaining shelf life is
            // underrun; the date is shown through StringUtil.ConvertDate.
            if(underRunMinShelfLifeDate <= DateTime.Now)
                Errors.Add(ValidatingError.UnderRunMinRemainingShelfLife, String.Format(manager.GetString("ERROR_MIN_SHELF_LIFE_UNDERRUN"), StringUtil.ConvertDate(underRunMinShelfLifeDate)));

            //Check for mandatory data
            CheckMandatoryFields(code);

            base.Validate(code);
        }

        /// <summary>
        /// Each missing field adds its own error plus, once per run, the shared incomplete-data
        /// error.
        /// </summary>
        public override void CheckMandatoryFields(Transactions code)
        {
            IceBin ice = Container as IceBin;
            if (ice.NextImpDate == null || ice.NextImpDate.Equals(String.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingNextImpdate, manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
            }


            // The clean date is required only when the session marks the property as mandatory.
            if (session.MdmPropertyIsMandatory(MdmScreenConfig.CleanDate) && ice.CleanDate.Equals(string.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingCleandate, manager.GetString("ERROR_EMPTY_CLEANDATE"));
            }

            // Content checks apply only to a full bin. The content material must exist in the
            // session and be flagged as ice bin content, and ActualAmount must be positive, so 0
            // fails.
            if (ice.IsFull)
            {
                Product tmpProduct = session.GetProduct(ice.ContentMatNr);

                if (tmpProduct == null || !tmpProduct.IsIceBinContent)
                {
                    AddClientIncompleteClientDataError();
                    Errors.Add(ValidatingError.NoValidContentMaterial, manager.GetString("ERROR_INVALID_CONTENTMATNR"));
                }

                if (ice.ActualAmount <= 0)
                {
                    AddClientIncompleteClientDataError();
                    Errors.Add(ValidatingError.NoValidActualAmount, manager.GetString("ERROR_INVALID_ACTUALAMOUNT"));
                }
            }

            base.CheckMandatoryFields(code);
        }

        /// <summary>
        /// Adds the general error only when it is not already present, so several failing checks
        /// leave a single entry.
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
