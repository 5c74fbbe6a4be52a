using Vallalor.Babel.Config;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Printing.Printer.Type;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Printing.Printer
{
    /// <summary>
    /// Gives the printer that babelconfig.xml names for the language (printer/&lt;language&gt;/name,
    /// else printer/default/name): the Epson U590 of the device, or the file printer where there is no printer.
    /// </summary>
    public class PrinterFactory
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private const string epsonU590 = "EPSONU590";

        /// <summary>
        /// The singleton instance of the PrinterFactory.
        /// </summary>
        public static readonly PrinterFactory Instance = new PrinterFactory();

        private PrinterFactory()
        {
        }

        /// <summary>
        /// Gets the printer for delivery notes.
        /// </summary>
        public IPrinter GetDeliveryPrinter()
        {
            return GetPrinter();
        }

        /// <summary>
        /// Gets the printer for batch labels.
        /// </summary>
        public IPrinter GetLabelPrinter()
        {
            return GetPrinter();
        }

        private IPrinter GetPrinter()
        {
            string printer = BabelConfig.Configuration.GetPrinter(Languages.Instance.ActualCultureInfo.TwoLetterISOLanguageName);
            log.DebugFormat("PrinterFactory - configured printer '{0}'", printer);

            if (printer.ToUpper().Equals(epsonU590))
            {
                return new EpsonU590();
            }
            return new FilePrinter();
        }
    }
}
