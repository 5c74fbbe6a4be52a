/*
 * Checks that, with no printer configured, the factory's delivery printer is a FilePrinter. That
 * printer writes a layout's lines into a .TXT file named after the layout's number in the e-sign
 * folder. A minimal layout subclass supplies only the number and a line length.
 */
using System;
using System.IO;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Printer.Type;
using Xunit;

namespace Babel.Tests.Workflow
{
    /// <summary>
    /// Where babelconfig.xml names no printer, delivery notes go to a file.
    /// </summary>
    [Collection("Session")]
    public class PrinterFactoryTests
    {
        /// <summary>
        /// FillWithContent does nothing, so the layout holds only the lines added with AddText.
        /// </summary>
        private class NoteLayout : APrintLayout
        {
            public NoteLayout(string number)
            {
                // The number set here becomes the printed file's name, as the path built below
                // shows.
                this.number = number;
            }

            public override void FillWithContent(IPrintableContent content)
            {
            }

            public override int LineLength
            {
                get { return 44; }
            }
        }

        [Fact]
        public void WithoutPrinterTheFilePrinterWritesTheLayoutsLines()
        {
            IPrinter printer = PrinterFactory.Instance.GetDeliveryPrinter();
            Assert.IsType<FilePrinter>(printer);

            // The random suffix keeps the file name unique per run, for example T followed by nine
            // hex digits.
            string number = "T" + Guid.NewGuid().ToString("N").Substring(0, 9);
            NoteLayout layout = new NoteLayout(number);
            layout.AddText("DELIVERY " + number);
            layout.AddText("2 x 4711");
            printer.Print(layout);

            string file = AESign.GetESignPath() + AESign.ActualFolder + Path.DirectorySeparatorChar + number + ".TXT";
            Assert.Equal(new string[] { "DELIVERY " + number, "2 x 4711" }, File.ReadAllLines(file));
            // Printing is expected to leave the layout with no lines.
            Assert.Equal(0, layout.Count);
            File.Delete(file);
        }
    }
}
