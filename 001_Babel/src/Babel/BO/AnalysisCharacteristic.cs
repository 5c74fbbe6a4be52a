/*
 * Wraps one inspection characteristic value record and exposes its fields for displaying and
 * entering a measured result. SetMeanValue is the validated way to store a result: it rejects a
 * blank value on an obligatory characteristic, and it rejects values that do not parse for
 * quantitative or count types. The private converters it uses return MaxValue instead of throwing.
 * The same marker drives UpperLimitDecimal and LowerLimitDecimal, which turn an unparseable limit
 * into 0. Instances sort by Id through IComparable.
 */
using System;

using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
  /**
   * Einzelne Analysemerkmale
   */
  public class AnalysisCharacteristic : IComparable
  {
    /// <summary>
    /// Every property read and write below goes through this record.
    /// </summary>
    private ZMCT_S_INSPCHAR_VALUE inspCharValue;

    public AnalysisCharacteristic(ZMCT_S_INSPCHAR_VALUE inspCharValue) {
      this.inspCharValue = inspCharValue;
    }

    #region Constants
    private const string degreeCelsius = "oC";
    private const string degreeCelsiusCorrected = "°C";
    #endregion

    #region Analysis Characteristic types
    // siehe MACHARTYP
    private const string charTypeQuantitative = "01";
    private const string charTypeAttribute = "02";
    private const string charTypeNumberOfNonconformingUnits = "03";
    private const string charTypeNumberOfDefects = "04";
    #endregion

    #region Properties
    public ZMCT_S_INSPCHAR_VALUE InspCharValue {
      get { return inspCharValue; }
    }
    public string MeanValue {
      get { return inspCharValue.MEAN_VALUE; }
      set { inspCharValue.MEAN_VALUE = value; }
    }
    public string Description {
      get { return inspCharValue.CHAR_DESCR; }
    }
    public bool IsObligatory {
      get { return inspCharValue.OBLIGATORY.Equals("X"); }
    }
    public string UpperLimit {
      get { return inspCharValue.UP_TOL_LMT; }
    }
    public string LowerLimit {
      get { return inspCharValue.LW_TOL_LMT; }
    }
    /// <summary>
    /// A limit that cannot be parsed, including an empty or null one, comes back as MaxValue and is
    /// reported as 0, so callers cannot tell it apart from a real limit of zero.
    /// </summary>
    public decimal UpperLimitDecimal {
      get {
        decimal result = convertValue2Decimal(inspCharValue.UP_TOL_LMT);
        if (result.Equals(decimal.MaxValue)) {
          return 0;
        }
        return result;
      }
    }
    public decimal LowerLimitDecimal {
      get {
        decimal result = convertValue2Decimal(inspCharValue.LW_TOL_LMT);
        if (result.Equals(decimal.MaxValue)) {
          return 0;
        }
        return result;
      }
    }

    
    public string Unit {
      get {
        // Replaces each 'oC' in the unit text with '°C'; a unit without 'oC' is returned as
        // stored.
        if (inspCharValue.MEAS_UNIT.IndexOf(degreeCelsius) >= 0) {
          return inspCharValue.MEAS_UNIT.Replace(degreeCelsius, degreeCelsiusCorrected);
        }
        return inspCharValue.MEAS_UNIT;
      }
    }


    /// <summary>
    /// Joins operation and master characteristic with a space; CompareTo sorts on this string.
    /// </summary>
    public string Id {
      get { return inspCharValue.INSPOPER + " " + inspCharValue.MSTR_CHAR; }
    }

    public string Default {
      get { return inspCharValue.DEFAULT_VALUE; }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Converts whichever of '.' or ',' is used to the current culture's decimal separator before
    /// parsing. With a ',' culture, '12.5' becomes '12,5' and parses to 12.5. If a '.' appears
    /// after the first character, only dots are replaced; otherwise only commas are. Any exception,
    /// including one from a null or empty value, yields decimal.MaxValue as a failure marker.
    /// </summary>
    private decimal convertValue2Decimal(string value) {
      decimal d = 0;
      try {
        string decSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        if (value.IndexOf('.') > 0) {
          d = decimal.Parse(value.Replace('.', decSep[0]));
        } else {
          d = decimal.Parse(value.Replace(',', decSep[0]));
        }
      } catch {
        return decimal.MaxValue;
      }
      return d;
    }

    /// <summary>
    /// Parses with the current culture; any failure gives int.MaxValue as the marker.
    /// </summary>
    private int convertValue2Integer(string value) {
      int i = 0;
      try {
        i = int.Parse(value);
      } catch {
        return int.MaxValue;
      }
      return i;
    }

    #endregion

    #region IComparable Members

    /// <summary>
    /// Anything that is not an AnalysisCharacteristic, null included, counts as smaller, so this
    /// instance sorts after it.
    /// </summary>
    public int CompareTo(object obj) {
      AnalysisCharacteristic compareTo = obj as AnalysisCharacteristic;
      if (compareTo == null) {
        return 1;
      }
      return this.Id.CompareTo(compareTo.Id);
    }

    #endregion

    /// <summary>
    /// Returns false and leaves MEAN_VALUE untouched when the value is rejected; on success it
    /// stores the value exactly as given, untrimmed. Unlike the MeanValue setter, it checks the
    /// value against the characteristic type.
    /// </summary>
    public bool SetMeanValue(string value) {
      // Ein obligatorisches Merkmal darf nicht mit leerem Wert belegt werden.
      if (inspCharValue.OBLIGATORY.Equals("X") && value.Trim().Equals(string.Empty)) {
        return false;
      }

      // Quantitative characteristics need a decimal: '3,7' passes while 'abc' is refused. A blank
      // value is allowed here because an obligatory blank was already refused above.
      if (inspCharValue.CHAR_TYPE.Equals(charTypeQuantitative)) {
        if (!value.Trim().Equals(string.Empty) && convertValue2Decimal(value).Equals(decimal.MaxValue)) {
          return false;
        }
      } else if (inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfDefects) ||
                 inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfNonconformingUnits)) {
        // Count characteristics need a whole number in int range; '2.5' fails int.Parse and is
        // refused.
        if (!value.Trim().Equals(string.Empty) && convertValue2Integer(value).Equals(Int32.MaxValue)) {
          return false;
        }
      }
      // Alle sonstigen merkmale sind textlich und müssen nicht geprüft werden.
      inspCharValue.MEAN_VALUE = value;
      return true;
    }
  }
}
