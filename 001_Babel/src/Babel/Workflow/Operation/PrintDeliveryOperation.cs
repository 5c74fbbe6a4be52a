/*
 * Prints a delivery with the delivery printer from PrinterFactory. The layout is chosen by the
 * user's OFFLINE_PRINTER parameter value and a culture built from lang, then filled with the
 * delivery before printing.
 */
using System.Globalization;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Workflow.Operation {
	public class PrintDeliveryOperation {
		
		BabelSession session = BabelSession.Instance;

		public void Operate( Delivery delivery, string lang ) {
			PrinterFactory factory = PrinterFactory.Instance;
			IPrinter printer = factory.GetDeliveryPrinter();
			PrintLayoutFactory layoutFactory = PrintLayoutFactory.Instance;
            string printerTypes = this.session.User.GetParameterValue("OFFLINE_PRINTER");
			// A culture name that CultureInfo does not recognise throws here, before the layout is
			// filled or anything printed.
			IPrintLayout layout = layoutFactory.GetPrintLayout( printerTypes, new CultureInfo( lang ) );
			layout.FillWithContent( delivery );
			printer.Print( layout );
		}
	}
}
