/*
 * Static helpers that convert between the application's date and time strings and SAP-style
 * formats, pad or trim numbers to fixed widths, and build user-facing message and list texts. Date
 * input goes through ConvertDate(string), which accepts several dotted and undotted shapes and
 * either returns DD.MM.YYYY or throws WrongDateFormatException; the DateTime overload and
 * ContainerServices.TestDate rely on it. Padding goes through FillLeading, which the zero and
 * blank variants wrap. The message formatters read templates from BabelResourceManager, and most
 * list builders share one comma-and-newline layout.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Util
{
	/// <summary>
	/// StringUtil contains some methods to provide often used functionalities.
	/// </summary>
	public class StringUtil
	{
		/// <summary>
		/// Used only by HandleQuotationMarks for debug output and by the SapWas date and time
		/// getters for error output.
		/// </summary>
		private static readonly Vallalor.Utils.Logger.ILogger log = Vallalor.Utils.Logger.LogManager.GetLogger();
		
		/// <summary>
		/// Compared case-insensitively by FlagIsActive.
		/// </summary>
		public const String ActiveFlag = "X";
		public const String EmptyString = "--";
		/// <summary>
		/// ConvertDate(string) searches for this separator and puts it between day, month and year
		/// in its result.
		/// </summary>
		public const char   DateSeparator = '.';
		public const String PiecesUnit = "ST";
		public const String Blank = " ";
		public const String CommaSeparator = ",";
		public const String OpeningBracket = "(";
		public const String ClosingBracket = ")";
    public const String NewLine = "\n";
    public const String MinusSeparator = " - ";
    public const String Colon = ":";
		
    public const String SlashSeparator = "/";
    public const String MultipleChoiceSeparator = "\r";
    
		/// <summary>
		/// Removes zeros one at a time while the text starts with 0, so "0042" becomes "42" and
		/// "000" becomes an empty string; text without a leading zero is returned as is.
		/// </summary>
		public static String StripLeadingZeros(String val) 
		{
			Regex regEx = new Regex("^0");
			Match m = regEx.Match(val);
			String result = val;
			while(m.Success) 
				{
				result = result.Substring(1,result.Length-1);
				m = regEx.Match(result);
				}

			return result;
		}

		/// <summary>
		/// Drops every double quote by splitting on it and rejoining the pieces without a
		/// separator, so a"b"c becomes abc; the result is logged at debug level.
		/// </summary>
		public static String HandleQuotationMarks(String input)
		{
			StringBuilder builder = new StringBuilder();
			String[] parts = input.Split('"');
			foreach(String part in parts)
				builder.Append(part);

			log.Debug(String.Format(@"[StringUtil.handleQuotationMarks] new string {0}", builder.ToString()));

			return builder.ToString();
		}

		/// <summary>
		/// Zero-pads day and month to two digits and the year to four, giving DD.MM.YYYY.
		/// </summary>
		public static string GetDateString(DateTime dt)
		{
			string result;
			result = FillLeadingZeros(dt.Day.ToString(),2);
			result = result + "." + FillLeadingZeros(dt.Month.ToString(),2);
			result = result + "." + FillLeadingZeros(dt.Year.ToString(),4);
			return result;
		}

    /// <summary>
    /// Uses the current culture's short date and time patterns, so the output depends on the
    /// machine's regional settings.
    /// </summary>
    public static string GetDateTimeString(DateTime dt)
    {
      return dt.ToShortDateString() + " " + dt.ToShortTimeString();
    }

    /// <summary>
    /// Same as GetDateString except the year is not padded.
    /// </summary>
    public static string GetSapDateString(DateTime dt)
    {
      return FillLeadingZeros(dt.Day.ToString(),2) + '.' +
        FillLeadingZeros(dt.Month.ToString(),2) + '.' +
        dt.Year.ToString();
    }

    /// <summary>
    /// Creates a string HH:MM
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string GetSapTimeString(DateTime dt) {
      // Both parts are zero-padded, so hour 7 and minute 5 give 07:05.
      return FillLeadingZeros(dt.Hour.ToString(), 2) + ":" +
        FillLeadingZeros(dt.Minute.ToString(), 2);
    }

    /// <summary>
    /// This method generates a string in the SAP internal date format (without any separator)
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string GetSapInternalDateString(DateTime dt)
    {
      // Order is day, month, year with no separators (DDMMYYYY); the year is not padded.
      return FillLeadingZeros(dt.Day.ToString(), 2) +
        FillLeadingZeros(dt.Month.ToString(), 2) +
        dt.Year.ToString();
    }

    /// <summary>
    /// Method to get date and time as a timestamp without separators.
    /// </summary>
    /// <param name="dt"></param>
    /// <returns>string with date and time in format YYYYMMDDhhmmss</returns>
    public static string GetSapTimestamp(DateTime dt)
    {
      // The year is written unpadded, so the fixed-width layout holds only for four-digit years.
      return dt.Year.ToString() +
        FillLeadingZeros(dt.Month.ToString(), 2) +
        FillLeadingZeros(dt.Day.ToString(), 2) +
        FillLeadingZeros(dt.Hour.ToString(), 2) +
        FillLeadingZeros(dt.Minute.ToString(), 2) +
        FillLeadingZeros(dt.Second.ToString(), 2);
    }

    /// <summary>
    /// Fills a string with 0 until reaching a certain length.
    /// </summary>
    /// <param name="val">Original string</param>
    /// <param name="count">number of digits the resulting string shoud have</param>
    /// <returns>string filled with zeros</returns>
    public static string FillLeadingZeros(String val, int count)
    {
      return FillLeading(val, "0", count);
    }

    /// <summary>
    /// Converts time in the form of HH:MM or HHMM into format HHMMSS (SAP time).
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string ConvertTime(string time) {
      // Colon form: exactly one colon is allowed; each side is validated and zero-padded, so 7:5
      // becomes 070500. An empty side, as in 12:, fails the minute check.
      if (time.IndexOf(":") > -1) {
        string[] time_parts = time.Split(':');
        if (time_parts.Length > 2) 
          throw new WrongTimeFormatException();
        // Any unexpected error during validation is also reported as WrongTimeFormatException.
        try {
          if (!IsValidHour(time_parts[0]) || !IsValidMinute(time_parts[1]))
            throw new WrongTimeFormatException();
        }
        catch (Exception) {
          throw new WrongTimeFormatException();
        }
        return FillLeadingZeros(time_parts[0],2) + FillLeadingZeros(time_parts[1],2) + "00";
      }
      else {
        // Without a colon only two to four characters are accepted, and the length decides how
        // they are split.
        if ((time.Length > 4) || (time.Length < 2))
          throw new WrongTimeFormatException();
        // Two characters are an hour alone: 09 becomes 090000.
        if (time.Length == 2) {
          if (!IsValidHour(time))
            throw new WrongTimeFormatException();
          return time + "0000";
        }
        else if (time.Length == 3) {
          // Three characters are a one-digit hour plus minutes: 930 becomes 093000.
          if (!IsValidHour(time.Substring(0,1)) || !IsValidMinute(time.Substring(1,2)))
            throw new WrongTimeFormatException();
          return FillLeadingZeros(time.Substring(0,1),2) + time.Substring(1,2) + "00";
        }
        else if (time.Length == 4) {
          // Four characters are HHMM: 1230 becomes 123000.
          if (!IsValidHour(time.Substring(0,2)) || !IsValidMinute(time.Substring(2,2)))
            throw new WrongTimeFormatException();
          return time.Substring(0,2) + time.Substring(2,2) + "00";
        }
        else {
          throw new WrongTimeFormatException();
        }
      }
    }

    /// <summary>
    /// True only for integers 0 to 23; text that int.Parse rejects, including null or empty, yields
    /// false.
    /// </summary>
    protected static bool IsValidHour(string hour) {
      try {
        int hour_val = int.Parse(hour);
        if (hour_val < 0 || hour_val > 23)
          return false;
      }
      catch (Exception) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Same as IsValidHour with the range 0 to 59.
    /// </summary>
    protected static bool IsValidMinute(string minute) {
      try {
        int minute_val = int.Parse(minute);
        if (minute_val < 0 || minute_val > 59)
          return false;
      }
      catch (Exception) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Builds an eight-digit DDMMYYYY string and runs it through the string parser, which validates
    /// it and inserts the separators.
    /// </summary>
    public static string ConvertDate(DateTime dt)
    {
        return ConvertDate(FillLeadingZeros(dt.Day.ToString(), 2) +
            FillLeadingZeros(dt.Month.ToString(), 2) + FillLeadingZeros(dt.Year.ToString(), 4));
    }


    /// <summary>
    /// Normalizes a date typed in one of several shapes to DD.MM.YYYY. Every failure, including
    /// parse errors and impossible dates, surfaces as WrongDateFormatException carrying the
    /// original input. Two-digit years above 60 map to 19xx and all others to 20xx.
    /// </summary>
    public static string ConvertDate(string date) {
      String day, month, year, resultdate;
      int pos1, pos2;
      try {
        // Null or single-character input is rejected.
        if (date != null && date.Length > 1) {
          pos1 = date.IndexOf(DateSeparator); 
          if (pos1 == 0)
            throw new WrongDateFormatException(date);

          if (date.IndexOf(DateSeparator) != -1) { // Standard German format
            // pos1 is the first separator and pos2 the last; they differ only when there are at
            // least two.
            pos2 = date.LastIndexOf(DateSeparator);
            if (pos2 > pos1) {
              // A third separator between the two, or two adjacent separators, is rejected, so
              // day.month.year must have exactly two separators and a non-empty month.
              if (date.IndexOf(DateSeparator, pos1 + 1, pos2 - pos1 - 1) > -1)
                throw new WrongDateFormatException(date);
              if (pos1 + 1 == pos2)
                throw new WrongDateFormatException(date);
              // Day and month are padded to two digits, but longer parts fail: 1.2.61 becomes
              // 01.02.1961 and 1.2.05 becomes 01.02.2005.
              day = FillLeadingZeros(date.Substring(0, pos1),2);
              if (day.Length > 2)
                throw new WrongDateFormatException(date);
              month = FillLeadingZeros(date.Substring(pos1 + 1, pos2 - pos1 - 1),2);
              if (month.Length > 2)
                throw new WrongDateFormatException(date);
              year = date.Substring(pos2 + 1, date.Length - pos2 - 1);
              if (year.Length == 2) {
                if (int.Parse(year) > 60)
                  year = "19" + year;
                else
                  year = "20" + year;
              }
              // After expansion the year must have four characters; an empty or three-digit year
              // fails here.
              if (year.Length != 4)
                throw new WrongDateFormatException(date);
            }
            else { 
              // One separator means month.year with the day set to 01: 3.24 becomes 01.03.2024.
              day = "01";
              month = FillLeadingZeros(date.Substring(0, pos1),2);
              if (month.Length > 2)
                throw new WrongDateFormatException(date);
              year = date.Substring(pos1 + 1, date.Length - pos1 - 1);
              switch (year.Length) {
                case 2: {
                      if (int.Parse(year) > 60)
                        year = "19" + year;
                      else
                        year = "20" + year;
                      break;
                    }
                case 4:
                  break;
                default:
                  throw new WrongDateFormatException(date);
              }	
            }
          }
          else {
            // Undotted input is interpreted by its length; any other length fails.
            switch (date.Length) {
              // Two digits are a year alone: 61 becomes 01.01.1961.
              case 2: {
                  day = "01";
                  month = "01";
                  if (int.Parse(date) > 60)
                    year = "19" + date;
                  else
                    year = "20" + date;
                  break;
                }
              case 4: {
                  day = "01";
                  // Four digits below 1300 are read as MMYY (0561 becomes 01.05.1961); 1300 and
                  // above are read as a bare year (2024 becomes 01.01.2024).
                  if (int.Parse(date) < 1300) {
                    month = date.Substring(0, 2);
                    if (int.Parse(date.Substring(2, 2)) > 60)
                      year = "19" + date.Substring(2, 2);
                    else 
                      year = "20" + date.Substring(2, 2);
                  }
                  else {
                    month = "01";
                    year = date;
                  }
                  break;
                }
              case 6: {
                  // The last four digits decide the split: below 1300 the input is DDMMYY (010261
                  // becomes 01.02.1961), otherwise it is MMYYYY with day 01 (052024 becomes
                  // 01.05.2024).
                  if (int.Parse(date.Substring(2)) < 1300) {					
                    day = date.Substring(0, 2);
                    month = date.Substring(2, 2);
                    if (int.Parse(date.Substring(4, 2)) > 60)
                      year = "19" + date.Substring(4, 2);
                    else 
                      year = "20" + date.Substring(4, 2);
                  }
                  else {
                    day = "01";
                    month = date.Substring(0, 2);
                    year = date.Substring(2, 4);
                  }
                  break;
                }
              case 8: {
                  // Eight digits are DDMMYYYY, taken as they are.
                  day = date.Substring(0, 2);
                  month = date.Substring(2, 2);
                  year = date.Substring(4, 4);
                  break;
                }
              default:
                throw new WrongDateFormatException(date);
            }
          }
          try {
            // Constructing a DateTime rejects out-of-range parts such as month 13 or day 30 in
            // February; the instance itself is discarded.
            new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
          }
          catch {
            throw new WrongDateFormatException(date);
          }
          resultdate = day + DateSeparator + month + DateSeparator + year;
          return resultdate;
        }
        else
          throw new WrongDateFormatException(date);
      }
      catch (Exception) {
        throw new WrongDateFormatException(date);
      }		
    }

    /// <summary>
    /// Reads day, month and year from positions 0, 3 and 6 of a DD.MM.YYYY string; the characters
    /// at positions 2 and 5 are not inspected. Input that is too short or not numeric, and
    /// impossible dates, all become WrongDateFormatException.
    /// </summary>
    public static DateTime ConvertString2DateTime(string str)
    {
            try
            {
                int day = int.Parse(str.Substring(0, 2));
                int month = int.Parse(str.Substring(3, 2));
                int year = int.Parse(str.Substring(6, 4));
                return new DateTime(year, month, day);
            }
            catch
            {
                throw new WrongDateFormatException(str);
            }
    }
		
    /// <summary>
    /// The SapWas date getters slice fixed positions of a DD.MM.YYYY string; input too short for
    /// the slice makes Substring throw, and that exception is logged and rethrown.
    /// </summary>
    public static string GetYearFromSapWasDate (string date) {
      try {
        return date.Substring(6,4);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetYearFromSapWasDate", e);
        throw e;
      }
    }

    public static string GetMonthFromSapWasDate (string date) {
      try {
        return date.Substring(3,2);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetMonthFromSapWasDate", e);
        throw e;
      }
    }
		
    public static string GetDayFromSapWasDate (string date) {
      try {
        return date.Substring(0,2);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetDayFromSapWasDate", e);
        throw e;
      }
    }

    /// <summary>
    /// The time getters slice positions 0, 3 and 6 of HH:MM:SS and fail the same way on short
    /// input.
    /// </summary>
    public static string GetHourFromSapWasTime (string time) {
      try {
        return time.Substring(0,2);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetHourFromSapWasTime", e);
        throw e;
      }
    }

    public static string GetMinuteFromSapWasTime (string time) {
      try {
        return time.Substring(3,2);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetMinuteFromSapWasTime", e);
        throw e;
      }
    }

    public static string GetSecondFromSapWasTime (string time) {
      try {
        return time.Substring(6,2);
      }
      catch (Exception e) {
        log.Error("StringUtil - GetSecondFromSapWasTime", e);
        throw e;
      }
    }
    
    /// <summary>
    /// Adds a number of leading spaces to a string until it reaches a certain length.
    /// </summary>
    /// <param name="val">Orginial string</param>
    /// <param name="count">number of digits the resulting string should have</param>
    /// <returns>resulting string</returns>
    public static string FillLeadingBlanks(String val, int count) 
		{
			return FillLeading(val, " ", count);
		}
    /// <summary>
    /// Adds a number of leading characters to a string until it reaches a certain length.
    /// </summary>
    /// <param name="val">Orginial string</param>
    /// <param name="filler">the character to be added</param>
    /// <param name="count">number of digits the resulting string should have</param>
    /// <returns>resulting string</returns>
    public static string FillLeading(String val, string filler, int count)
    {
      string result = val;
      // Prepends the filler once per missing character, so "7" with filler 0 and count 2 gives
      // "07". Strings already at or beyond count are returned unchanged and never truncated.
      if (result.Length < count) {
        int fillupto = count - result.Length;
        for (int i = 0; i < fillupto; i++)
          result = filler + result;
      }
      return result;
    }

    public static string BuildScreenDateFromSAP(string date) 
    {
      // Expects YYYYMMDD and returns DD.MM.YYYY; shorter input yields an empty string, and
      // characters after the eighth are ignored.
      if (date.Length < 8) 
        return "";

      StringBuilder convertedDate = new StringBuilder();
      convertedDate.Append(date.Substring(6,2));
      convertedDate.Append(".");
      convertedDate.Append(date.Substring(4,2));
      convertedDate.Append(".");
      convertedDate.Append(date.Substring(0,4));
      
      return convertedDate.ToString();
    }

    public static bool FlagIsActive(String str) 
    {
      // Null, or any text other than x or X, counts as inactive.
      if (str != null && str.ToUpper().Equals(ActiveFlag)) 
        return true;
      else 
        return false;
    }

    internal static string FormatMessages(BAPIRET2[] rets)
    {
      // Each return entry's message is appended after a newline, and the collected text fills
      // placeholder {0} of the ERROR_IN_SERVER_PROCESSING resource; an empty array leaves the
      // placeholder empty, and a missing resource gives an empty result.
      string retstring = "";
      foreach (BAPIRET2 ret in rets)
      {
        ReturnParam retparam = new ReturnParam(ret);
        retstring += NewLine + retparam.Message;
      }

      BabelResourceManager rm = BabelResourceManager.Instance;
      return String.Format(rm.GetString(@"ERROR_IN_SERVER_PROCESSING") ?? "", retstring);
    }

    /// <summary>
    /// Same formatting for the BAPIRET2 type from the SapWasOriginSOAP namespace.
    /// </summary>
    internal static string FormatMessages(Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[] rets)
    {
        string retstring = "";
        foreach (Vallalor.Babel.SapWasOriginSOAP.BAPIRET2 ret in rets)
        {
            ReturnParam retparam = new ReturnParam(ret);
            retstring += NewLine + retparam.Message;
        }

        BabelResourceManager rm = BabelResourceManager.Instance;
        return String.Format(rm.GetString(@"ERROR_IN_SERVER_PROCESSING") ?? "", retstring);
    }
	
	internal static string FormatErrorMessages(Vallalor.Babel.SapWas.BAPIRET2[] rets)
	{
		// Keeps only entries whose TYPE equals ReturnParam.Error before formatting; if none match,
		// the result is the resource text with an empty list.
		List<BAPIRET2> errorRets = new List<BAPIRET2>();
		foreach (BAPIRET2 ret in rets)
			if (ret.TYPE.Equals(ReturnParam.Error))
				errorRets.Add(ret);

		return FormatMessages(errorRets.ToArray());
	}
    
    internal static string FormatUnprocessableMaterialsMessage(List<string> materialNumbers)
	{
		BabelResourceManager rm = BabelResourceManager.Instance;
		// Each material number follows the resource text on its own line.
		string message = rm.GetString(@"DIALOG_UNPROCESSABLE_ITEMS");
		foreach (string nr in materialNumbers)
			message += NewLine + nr;

		return message;
	}

    internal static string ConvertCustomerNumberToInternalFormat(string customerNumber)
    {
      // if string does not correct parse into int nothing should be done...
      int customerNumb;
      // Numeric input is zero-padded to ten digits, so 4711 becomes 0000004711; anything int.Parse
      // rejects, including values beyond int range, is returned unchanged.
      try
      {
        customerNumb = int.Parse(customerNumber);
      }
      catch
      {
        return customerNumber;
      }

      string ret_val = String.Format("{0:0000000000}", customerNumb);

      return ret_val;
    }
    
    internal static string CutLeadingZeros(string number)
    {
      // Removes all leading zeros; an all-zero string becomes empty.
      return number.TrimStart('0');
    }

    internal static string ConvertProductionOrderNumberToInternalFormat(string productionOrder)
    {
      int prodNumb;
      // Production orders are padded to twelve digits; non-numeric values are upper-cased instead
      // of being returned as given.
      try
      {
        prodNumb = int.Parse(productionOrder);
      }
      catch
      {
        return productionOrder.ToUpper();
      }

      string ret_val = String.Format("{0:000000000000}", prodNumb);

      return ret_val;
    }

    internal static string ConvertShipmentNumberToInternalFormat(string shipment)
    {
      int shipmentNumb;
      // Same ten-digit padding rule as for customer numbers.
      try
      {
        shipmentNumb = int.Parse(shipment);
      }
      catch
      {
        return shipment;
      }

      string ret_val = String.Format("{0:0000000000}", shipmentNumb);

      return ret_val;
    }

    internal static string ConvertDeliveryNumberToInternalFormat(string delivery)
    {
      int deliveryNumber;
      // Same ten-digit padding rule as for customer numbers.
      try
      {
        deliveryNumber = int.Parse(delivery);
      }
      catch
      {
        return delivery;
      }

      string ret_val = String.Format("{0:0000000000}", deliveryNumber);

      return ret_val;
    }

    internal static string FormatContainerMessages(List<Vallalor.Babel.BO.ContainerMessage> messages) 
	{
		// Messages are separated by a blank line. The separator test looks at the text built so
		// far, so an empty first message adds no separator before the next one.
		string ret_val = string.Empty;
		foreach (Babel.BO.ContainerMessage message in messages)
		{
			if (ret_val.Equals(string.Empty))
			{
				ret_val = message.MessageText;
			}
			else
			{
				ret_val +=  NewLine + NewLine + message.MessageText;
			}
		}
		return ret_val;    
	}

    /// <summary>
    /// Joins barcodes with a comma and blank. With separateLine the list gets one newline before
    /// and one after, so A and B give \nA, B\n; an empty list gives an empty string.
    /// </summary>
    internal static string CreateBarcodeList(List<Vallalor.Babel.BO.IContainer> containers, bool separateLine)
    {
      string ret_val = string.Empty;
      foreach (Vallalor.Babel.BO.IContainer con in containers)
      {
        if (!ret_val.Equals(string.Empty))
        {
          ret_val += ",";
          ret_val += Blank;
        }
        else if (separateLine)
        {
          ret_val += NewLine;
        }
        ret_val += con.Barcode;
      }
      if (separateLine && !ret_val.Equals(string.Empty))
      {
        ret_val += NewLine;
      }

      return ret_val;

    }

    /// <summary>
    /// Unlike the container overload, separateLine puts each barcode on its own line without commas
    /// (\nA\nB\n); otherwise entries are joined with a comma and blank.
    /// </summary>
    internal static string CreateBarcodeList(List<string> barcodes, bool separateLine)
    {
      string ret_val = string.Empty;
      foreach (string barcode in barcodes)
      {
        if (separateLine)
          ret_val += NewLine;
        else if (!ret_val.Equals(string.Empty))
        {
          ret_val += ",";
          ret_val += Blank;
        }
        ret_val += barcode;
      }
      if (separateLine && !ret_val.Equals(string.Empty))
        ret_val += NewLine;

      return ret_val;

    }

    /// <summary>
    /// Same layout as the container barcode list, showing the container number or, when that is
    /// empty, the barcode in brackets, as in 123, (B7).
    /// </summary>
    internal static string CreateContainerNumberList(List<Vallalor.Babel.BO.IContainer> containers, bool separateLine)
    {
      string ret_val = string.Empty;
      foreach (Vallalor.Babel.BO.IContainer con in containers)
      {
        if (!ret_val.Equals(string.Empty))
        {
          ret_val += ",";
          ret_val += Blank;
        }
        else if (separateLine)
        {
          ret_val += NewLine;
        }
        if (!con.ContainerNumb.Equals(string.Empty))
        {
          ret_val += con.ContainerNumb;
        }
        else
          ret_val += OpeningBracket + con.Barcode + ClosingBracket;
      }
      if (separateLine && !ret_val.Equals(string.Empty))
      {
        ret_val += NewLine;
      }
      
      return ret_val;
      
    }

    /// <summary>
    /// Same layout again, listing each item's claim label.
    /// </summary>
    internal static string CreateClaimLabelList(List<Vallalor.Babel.BO.IBatchable> containers, bool separateLine)
    {
        string ret_val = string.Empty;
        foreach (Babel.BO.IBatchable ib in containers)
        {
            if (!ret_val.Equals(string.Empty))
            {
                ret_val += ",";
                ret_val += Blank;
            }
            else if (separateLine)
            {
                ret_val += NewLine;
            }
            ret_val += ib.ClaimLabel;
        }
        if (separateLine && !ret_val.Equals(string.Empty))
        {
            ret_val += NewLine;
        }

        return ret_val;

    }

  }
}
