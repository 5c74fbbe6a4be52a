namespace Vallalor.Babel.Printing.Layout
{
	using System.Collections;
    using System.Globalization;
    using Vallalor.Babel.Exceptions;

	/// <summary>
	/// The PrintLayoutFactory is responsible for the different PrintLayouts.
	/// </summary>
	public class PrintLayoutFactory
	{
		/// <summary>
		/// Hastable which serves the print layouts by printer type.
		/// </summary>
		private static Hashtable printLayouts;

		/// <summary>
		/// The singleton instance of the <see cref="PrintLayoutFactory"/> class
		/// </summary>
		public static readonly PrintLayoutFactory Instance = new PrintLayoutFactory();
		
		/// <summary>
		/// Initializes a new instance of the PrintLayoutFactory class. 
		/// Creates an PrintLayoutFactory instance.
		/// </summary>
		private PrintLayoutFactory()
		{
            if (printLayouts == null)
            {
                printLayouts = new Hashtable();
            }

			// Each key is added once because this private constructor runs only for the static
			// Instance; Hashtable.Add throws ArgumentException on a repeated key.
			printLayouts.Add("ZEBRACAMEO3", new ZebraCameo3PrintLayout());
			printLayouts.Add("ZEBRATLP2844", new ZebraTlp2844PrintLayout());
			printLayouts.Add("EPSONU590", new EpsonU590PrintLayout());
			printLayouts.Add("EPSONU590FR", new EpsonU590FrPrintLayout());
            printLayouts.Add("CPCL_PRINTER_001", new CpclPrinterLayout001());            
		}

		/// <summary>
		/// Gets the right PrintLayout instance with tew regard to the given printer type.
		/// </summary>
		/// <param name="type">
		/// Printer type
		/// </param>
		/// <param name="cultureInfo">
		/// Currently use Culture
		/// </param>
		/// <returns>
		/// PrintLayout instance
		/// </returns>
		public IPrintLayout GetPrintLayout(string type, CultureInfo cultureInfo)
		{
			// An unknown type gives null and falls back to ZEBRACAMEO3; a null type throws
			// ArgumentNullException from the Hashtable indexer.
			IPrintLayout printLayout = printLayouts[type] as IPrintLayout;

			// if layout undefined, take defaut type
			if (printLayout == null)
			{
				printLayout = printLayouts["ZEBRACAMEO3"] as IPrintLayout;
			}

			if (printLayout == null)
			{
				throw new NotSupportedPrinterException("Not supported printer", type);
			}

			// Layouts are shared instances, so this culture applies to every caller holding the
			// same layout.
			printLayout.CultureInfo = cultureInfo;

			return printLayout;			
		}
	}
}
