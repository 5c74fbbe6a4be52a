/*
 * Validates a scanned cylinder and records each problem as a keyed entry in the inherited Errors
 * collection instead of throwing. Validate clears earlier errors, checks bundling, test date and
 * shelf-life dates, runs CheckMandatoryFields, adds date checks for master data maintenance and
 * then calls the base validation. Mandatory-field checks follow the session's screen
 * configuration. AddClientIncompleteClientDataError adds one general incomplete-data entry next to
 * the specific errors. Validation also writes back to the cylinder: dates are normalized through
 * StringUtil.ConvertDate, and a manufacturer cylinder number starting with "TEMP_" is cleared.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Validating.Validators {
   
   public class CylinderValidator : AValidator
   {
      private const string tempManufCylNumberPrefix = "TEMP_";

      private BabelResourceManager manager = BabelResourceManager.Instance;
      private BabelSession session = BabelSession.Instance;

      public override void Validate( Transactions code )
      {
         Cylinder cylinder = Container as Cylinder;
         // Errors are cleared before any check, so a validator reused for several cylinders
         // reports only the current one.
         ClearErrors();
         
         // Only a Cylinder container is accepted. Anything else, including no container at all,
         // stops validation with an exception instead of an error entry.
         if ( cylinder == null )
            throw new Exceptions.ValidatorException( manager.GetString( "ERROR_UNEXPECTED" ) );

         if ( cylinder.Bundle != null )
            Errors.Add( ValidatingError.BundledCylinderScanned, manager.GetString("ERROR_BUNDLED_CYLINDER_SCANNED") );

         
         // A retest value of zero or below counts as an expired test date, and the message shows
         // NextImpDate.
         if ( cylinder.CheckResult.Retest <= 0 )
            Errors.Add( ValidatingError.ExpiredTestDate, string.Format( manager.GetString( "ERROR_TEST_DATE_EXPIRED" ), cylinder.NextImpDate ) );

         if ( ! cylinder.CheckResult.BestBeforeExpiredFlag.Equals( string.Empty ) )
            Errors.Add( ValidatingError.ExpiredBestBeforeDate, manager.GetString( "ERROR_BESTBEFORE_DATE_EXPIRED" ) );

         // The minimum shelf-life check is skipped once the best-before date has expired, so these
         // two shelf-life errors never appear together.
         if ( ! Errors.Contains( ValidatingError.ExpiredBestBeforeDate ) )
         {
            DateTime minShelfLife = cylinder.MinShelfLifeUnderRunDate;
            if ( minShelfLife <= DateTime.Now )
               Errors.Add( ValidatingError.UnderRunMinRemainingShelfLife, string.Format( manager.GetString( "ERROR_MIN_SHELF_LIFE_UNDERRUN" ), StringUtil.ConvertDate(minShelfLife) ) );
         }

         // Runs before the maintenance block below, so the mandatory checks see ManufDate and
         // NextImpDate as entered; the manufacturer lookup converts its own copy.
         CheckMandatoryFields( code );

         switch (code)
         {
            case Transactions.MasterdataMaintenance:

               // The date is processed when it is configured as mandatory or when any value was
               // entered; an empty optional date is skipped.
               if ( session.MdmPropertyIsMandatory(MdmScreenConfig.ManufDate) || ! cylinder.ManufDate.Equals( string.Empty ) )
               {
                  try
                  {
                     // The normalized date is written back to the cylinder and then split into
                     // year, month and day. Any failure in conversion, parsing or building the
                     // DateTime lands in the catch below.
                     cylinder.ManufDate = StringUtil.ConvertDate( cylinder.ManufDate );
                     string manufDateYear = StringUtil.GetYearFromSapWasDate(cylinder.ManufDate);
                     string manufDateMonth = StringUtil.GetMonthFromSapWasDate(cylinder.ManufDate);
                     string manufDateDay = StringUtil.GetDayFromSapWasDate(cylinder.ManufDate);
                     DateTime manufDate = new DateTime(int.Parse(manufDateYear), int.Parse(manufDateMonth), int.Parse(manufDateDay));
                     // A manufacturing date later than now adds the incomplete-data error and a
                     // date error with the ERROR_MANUFDATE text.
                     if(manufDate > DateTime.Now)
                     {
                        this.AddClientIncompleteClientDataError();
                        this.AddWrongDateTimeFormatError(manager.GetString("ERROR_MANUFDATE"));
                     }
                  }
                  catch 
                  {
                     this.AddClientIncompleteClientDataError();
                     this.AddWrongDateTimeFormatError(manager.GetString("INVAL_BOOKING_DATE") + ": " + cylinder.ManufDate );
                  }
               }


               try
               {
                  // Only a non-empty next inspection date is normalized; an empty one has already
                  // been reported by CheckMandatoryFields.
                  if ( cylinder.NextImpDate != null && ! cylinder.NextImpDate.Equals( string.Empty ) )
                     cylinder.NextImpDate = StringUtil.ConvertDate( cylinder.NextImpDate );
               }
               catch 
               {
                  this.AddClientIncompleteClientDataError();
                  this.AddWrongDateTimeFormatError(manager.GetString("INVAL_BOOKING_DATE") + ": " + cylinder.NextImpDate );
               }

               break;
            
         }

         base.Validate( code );

      }

      public override void CheckMandatoryFields( Transactions code ) 
      {
         // There is no null check here, so when this method is called on its own the container
         // must already be a Cylinder.
         Cylinder cylinder = Container as Cylinder;

         #region check manufacturer data

         // Runs only for a cylinder without a container id or whose TempContFlag is "M". The
         // lookup result is stored in the session and stays there after validation. If a different
         // cylinder has the same manufacturer id, number and date, an error naming both barcodes
         // is added.
         if ( cylinder.ContainerId.Equals( string.Empty ) || cylinder.CheckResult.TempContFlag.Equals( "M" ) )
         {
            try
            {
               // If conversion or lookup throws, the empty catch below ignores it: no error is
               // added and ExistingManufDataCylinder keeps its earlier value.
               string manufDate = StringUtil.ConvertDate(cylinder.ManufDate);
               session.ExistingManufDataCylinder = session.GetCylinderByManufacturerData(cylinder.ManufacturerId, cylinder.ManufCylNr, manufDate);

               if ( session.ExistingManufDataCylinder != null && ! session.ExistingManufDataCylinder.Equals( cylinder ) )
                  Errors.Add( ValidatingError.ExistingManufDataCylinder, string.Format( manager.GetString( "DIALOG_EXISTING_MANUF_DATA_CYLINDER" ), cylinder.Barcode, session.ExistingManufDataCylinder.Barcode ) );
            }
            catch {}
         }

         #endregion
         
         // A numeric field counts as missing when it is zero or negative, and a text field when it
         // is empty, but only if the session marks that field mandatory. Each miss adds the
         // general incomplete-data error and its own specific error.
         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.ActualTare ) && cylinder.ActualTare <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingActualtare, manager.GetString( "ERROR_EMPTY_ACTUALTARE" ) );
         }
      
         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.CertifNumber ) && cylinder.CertifNumber.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingCertifnumber, manager.GetString( "ERROR_EMPTY_CERTIFNUMBER" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.CompleteTare ) && cylinder.CompleteTare <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingCompletetare, manager.GetString( "ERROR_EMPTY_COMPLETETARE" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.ManufBatch ) && cylinder.ManufBatch.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingManufbatch, manager.GetString( "ERROR_EMPTY_MANUFBATCH" ) );
         }

         // A "TEMP_" number is cleared on the cylinder itself, after the manufacturer lookup above
         // has used it, so from here on it counts as missing.
         if (cylinder.ManufCylNr.StartsWith(tempManufCylNumberPrefix))
         {
            cylinder.ManufCylNr = string.Empty;
         }
         
         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.ManufCylNumber ) && cylinder.ManufCylNr.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingManufcylnumber, manager.GetString( "ERROR_EMPTY_MANUFCYLNUMBER" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.ManufDate ) && cylinder.ManufDate.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingManufdate, manager.GetString( "ERROR_EMPTY_MANUFDATE" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.TestPressure ) && cylinder.TestPressure <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingTestPressure, manager.GetString( "ERROR_EMPTY_TESTPRESSURE" ) );
         }
         
         // The valve serial number is required only when it is configured as mandatory and the
         // full product exists and is always batched.
         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.Valvesernumber ) && cylinder.FullProduct != null && cylinder.FullProduct.IsAlwaysBatched && cylinder.ValveSerNumber.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingValvesernumber, manager.GetString( "ERROR_EMPTY_VALVESERNUMBER" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.WaterCapa ) && cylinder.WaterCapa <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingWatercapa, manager.GetString( "ERROR_EMPTY_WATERCAPA" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.Weight ) && cylinder.Weight <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingWeight, manager.GetString( "ERROR_EMPTY_WEIGHT" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.WorkingPressure ) && cylinder.WorkingPressure <= 0 )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingWorkingpressure, manager.GetString( "ERROR_EMPTY_WORKINGPRESSURE" ) );
         }

         if ( session.MdmPropertyIsMandatory( MdmScreenConfig.TextOnCyl ) && cylinder.TextOnCyl.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingTextoncyl, manager.GetString( "ERROR_EMPTY_TEXTONCYL" ) );
         }

         // The next inspection date is required regardless of configuration, and a null value
         // counts as missing.
         if ( cylinder.NextImpDate == null || cylinder.NextImpDate.Equals( string.Empty ) )
         {
            this.AddClientIncompleteClientDataError();
            Errors.Add( ValidatingError.MissingNextImpdate, manager.GetString( "ERROR_EMPTY_NEXTIMPDATE" ) );
         }

         base.CheckMandatoryFields( code );
      }

      public void AddClientIncompleteClientDataError()
      {
         // The Contains check keeps the general error to a single entry, however many fields are
         // missing.
         if (!Errors.Contains(ValidatingError.IncompleteClientData))
            Errors.Add(ValidatingError.IncompleteClientData, manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
      }

   }
}
