/*
 * Normalizes scanned barcode strings. Null and temporary barcodes (those starting with
 * TemporaryBarcodePrefix) pass through unchanged. Sixteen-character codes get their last character
 * forced to 1. Eight-character codes can be given a fixed EAN prefix, and shorter numeric codes
 * are zero-padded to eight digits. RemoveEanPrefix reverses the prefixing, and both settings are
 * read on every call, so set them before formatting.
 */
using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Util
{
	/// <summary>
	/// Class to reformat barcodes. e.g. present barcodes as eight digits (prepend leading zeros) 
	/// </summary>
	public class BarcodeFormatter
	{
		private const int ReplaceLastDigitLength = 16;
		private const string ReplaceLastDigitSuffix = "1";
		private const string PrefixEan = "00764011035";
		public const int MinimumEan = 9;
		public const int MaximumEan = 40;
		public const int RestLengthEan = 8;
		public const int FillLeadingZeroesLength = 8;

		private bool addEanPrefix = false;
		private string temporaryBarcodePrefix = string.Empty;

		public string TemporaryBarcodePrefix {
			get {
				return temporaryBarcodePrefix;
			}
			set { 
				// Null is ignored so the prefix never becomes null, since StartsWith would throw
				// on it; with the default empty prefix every non-null barcode counts as temporary.
				if (value != null) {
					temporaryBarcodePrefix = value;
				}
			}
		}

		public bool AddEanPrefix
		{
			set { addEanPrefix = value; }
		}

		public BarcodeFormatter()
		{
		}

		public virtual string GetFormattedBarcode(string barcode)
		{
			// Checked before ToUpper, so temporary barcodes keep their original case.
			if (barcode == null || IsBarcodeTemporary(barcode))
			{
				return barcode;
			}

			barcode = barcode.ToUpper();

			// Replace last digit of 16 digit barcodes with 1
			if (barcode.Length == 16)
			{								  
				// Example: "ABCDEFGHIJKLMNOP" becomes "ABCDEFGHIJKLMNO1".
				barcode = barcode.Substring(0, ReplaceLastDigitLength - 1) + ReplaceLastDigitSuffix;
				return barcode;
			}
			
			// The prefix is applied only when AddEanPrefix was set to true.
			if (barcode.Length == FillLeadingZeroesLength && addEanPrefix)
			{
				string ean = barcode.Substring(0, 2);
				int eanValue;
				try
				{
					eanValue = Int32.Parse(ean);
				}
				catch
				{
					// If the first two characters are not a number, the code is returned
					// upper-cased and without a prefix.
					return barcode;
				}
				// Only the range 10 to 39 qualifies, and the result is 19 characters long.
				if (eanValue > MinimumEan && eanValue < MaximumEan)
				{
					barcode = PrefixEan + barcode; 
				}
			}
			else if (barcode.Length < FillLeadingZeroesLength)
			{
				int barcodeNumber;
				try
				{
					// Example: "123" parses and is formatted below as "00000123".
					barcodeNumber = Int32.Parse(barcode);
				}
				catch
				{
					// Example: "12.5" splits into two numeric parts and becomes "000012.5". If any
					// part fails to parse, the catch leaves the barcode unchanged.
					string[] barcodeParts = barcode.Split('.');
					if (barcodeParts.Length == 2)
					{
						try
						{
							foreach (string part in barcodeParts)
							{
								barcodeNumber = Int32.Parse(part);
							}
							string leadingOnes = string.Empty;
							for (int i=0; i<(FillLeadingZeroesLength - barcode.Length); i++) 
							{
								leadingOnes += "0";
							}
							barcode = leadingOnes + barcode;
						}
						catch
						{
						}
					}
					// Returns here so the integer formatting below never runs for non-integer
					// input.
					return barcode;
				}
				barcode = string.Format("{0:00000000}", barcodeNumber);

			}
			return barcode;
		}

		public bool IsBarcodeTemporary(string barcode) 
		{
			return barcode != null && barcode.StartsWith(TemporaryBarcodePrefix); 
		}

		public bool IsBarcodeTemporary(IContainer container)
		{
			// An empty barcode is never temporary here, even with an empty prefix.
			return !container.Barcode.Equals(string.Empty) && container.Barcode.StartsWith(TemporaryBarcodePrefix);
		}

		public string RemoveEanPrefix(string barcode)
		{
			// Strips the prefix only when exactly eight characters follow it, matching the output
			// of GetFormattedBarcode.
			if ((barcode.StartsWith(PrefixEan)) && (barcode.Length == PrefixEan.Length + RestLengthEan))
			{
				barcode = barcode.Substring(PrefixEan.Length, RestLengthEan);
			}
			return barcode;
		}
	}
}
