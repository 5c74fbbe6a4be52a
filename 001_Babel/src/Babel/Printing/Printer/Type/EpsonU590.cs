/*
 * Prints a layout on one of two device paths, chosen on each call by the hardware type.
 * PrintMotorola splits the layout lines into text chunks, starting a new one every 50 lines
 * counted from the last font change and on each font change. It keeps each chunk's font in a
 * parallel list, then sends the chunks one by one through the native PSExternal entry, switching
 * bold only when needed. PrintPsion writes the lines to a serial printer object that is loaded at
 * run time.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Vallalor.Babel.Process;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Printing.Printer.Type
{
    /// <summary>
    /// Representation of a Epson-U590 printer
    /// </summary>
    public class EpsonU590 : IPrinter
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private BabelResourceManager manager = BabelResourceManager.Instance;

        #region Motorola-Green
        /// <summary>
        /// PSExternal is the native entry that PrintMotorola uses; its result counts as success
        /// only when it is zero.
        /// </summary>
        [DllImport("prtlib.dll", EntryPoint = "PSExternal", CharSet = CharSet.Auto)]
        private static extern int PSExternal(int commandNumber, string data);
        #endregion

        /// <summary>
        /// Gets the string to start the printer (Motorola)
        /// </summary>
        public string ControlCommand
        {
            get { return "0000S40"; }
        }

        /// <summary>
        /// Number of labels which should be printed 
        /// </summary>
        public int Quantity
        {
            // The value is discarded, so the label count has no effect on this printer.
            set { }
        }

        /// <summary>
        /// This method prints the given layout
        /// (Psion or Motorola-Terminal)
        /// </summary>
        /// <param name="layout"></param>
        public void Print(IPrintLayout layout)
        {
            // The hardware check is made on every call, so the device path is not fixed when the
            // object is created.
            if (HardwareType.Instance.IsPsion)
            {
                PrintPsion(layout);
            }
            else
            {
                PrintMotorola(layout);              
            }
        }

        private void PrintMotorola(IPrintLayout layout) 
        {
            string laserNewLine = "\n";
            // Tracks the bold state already sent to the printer, starting off, so that step 2
            // sends a font escape only when the state changes.
            bool b_Fonttype_Bold_enabled = false;

            // This call is outside the try block, so an exception here reaches the caller and the
            // layout is not cleared.
            PSExternal(261, ControlCommand); // DPL-Mode
            // buffer and fontElements grow together: each time a chunk is started its font type is
            // added, so fontElements[i] is the font of buffer[i].
            List<System.Text.StringBuilder> buffer = new List<System.Text.StringBuilder>();
            List<FontType> fontElements = new List<FontType>();

            try
            {
                //Step 1: Fill buffer with even size
                int nCurrentLine = 0;
                int nPrintableLines = layout.GetPrintableLinesPerPage();
                // Lines per page limits the first window only when it is positive and smaller than
                // the item count; otherwise the whole layout forms one window. For example, 100
                // items at 50 lines per page are read as items 0-49 and then 50-99, and 30 items
                // at 0 lines per page are read in one pass.
                int nToPrint = nPrintableLines < layout.Count && nPrintableLines > 0? nPrintableLines: layout.Count;
                // Position within the page of the most recent font switch; it is not reset per
                // page, and the 50-line count is measured from it.
                int subtractionPosSecondFonttype = 0;
                System.Text.StringBuilder cSB = null;
                FontType fontType = layout.DefaultFontSize;

                do
                {
                    int nCurrentSubString = 0;
                    for (int j = nCurrentLine; j < nToPrint; j++)
                    {
                        string sTmp = layout.GetItem(j).Text;
                        // A chunk starts when the lines since the last font switch reach a
                        // multiple of 50, or when the font type changes. Example: five Normal
                        // lines followed by 55 Large ones give chunks of 5, 50 and 5 lines with
                        // fonts Normal, Large, Large.
                        if ((nCurrentSubString - subtractionPosSecondFonttype) % 50 == 0) // at most 50 lines per substring
                        {
                            cSB = new System.Text.StringBuilder();
                            buffer.Add(cSB);
                            fontType = layout.GetItem(j).FontType;
                            fontElements.Add(fontType);
                        }
                        else if (fontType != layout.GetItem(j).FontType)
                        {
                            cSB = new System.Text.StringBuilder();
                            buffer.Add(cSB);
                            subtractionPosSecondFonttype = nCurrentSubString;
                            fontType = layout.GetItem(j).FontType;
                            fontElements.Add(fontType);
                        }
                        cSB.Append(sTmp);
                        cSB.Append(laserNewLine);
                        nCurrentSubString++;
                    }
                    // Moves on to the next page window; the loop ends once the window start
                    // reaches layout.Count.
                    nCurrentLine = nToPrint;
                    nToPrint = nCurrentLine + nPrintableLines;      //Increment for next symbolic page
                } while (nCurrentLine < layout.Count == true);
            }
            catch (System.Exception e)
            {
                // A failure while building chunks is only logged, and the chunks built so far are
                // still sent.
                log.Error("error while printing (Motorola)", e);
            }

            // The layout is emptied before anything is sent, so it is cleared even if the printer
            // later reports an error.
            layout.RemoveContent();

            //Step 2: Send buffer to Printer
            PSExternal(266, "\x1B" + "c48");         //Set Arial as current font
            PSExternal(266, "\x1B" + "t\x0013");     //Normal passbook size (15lpi)    
            int i = 0;
            foreach (System.Text.StringBuilder substring in buffer) //Send data
            {
                // Waits 1.2 seconds before each chunk, the first one included.
                System.Threading.Thread.Sleep(1200);
                // Large and Medium need bold, while Small and Normal do not; any other font type
                // keeps the current state.
                switch (fontElements[i++])
                {
                    case FontType.Large:
                    case FontType.Medium:
                        if (b_Fonttype_Bold_enabled == false)
                        {
                            PSExternal(266, "\x1B" + "!16");
                            b_Fonttype_Bold_enabled = true;
                        }    
                        break;

                    case FontType.Small:
                    case FontType.Normal:
                        if (b_Fonttype_Bold_enabled == true)
                        {
                            PSExternal(266, "\x1B" + "!0");                      
                            b_Fonttype_Bold_enabled = false;
                        }
                        break;
                }               

                // A non-zero result shows one error dialog and stops the loop, so the remaining
                // chunks are skipped; the form feed below is still sent.
                if (0 != PSExternal(266, substring.ToString()))                //send whole data substring to printserve
                {
                    log.Info("no printer available");
                    BabelDialog.Show(manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
                    break;                                                    //dont send other substrings, subsequent error too
                }
            }

            PSExternal(266, "\x000c");  //Formfeed
        }

        private void PrintPsion(IPrintLayout layout)
        {
            IPrinterConnection printer = null;
            try
            {
                // Loads the serial printer class by assembly and type name at run time; if the
                // cast yields null, the Init call throws, and the catch below logs it and shows
                // the print-error dialog.
                System.Reflection.Assembly ass = System.Reflection.Assembly.Load("PsionControls");
                printer = ass.CreateInstance("Vallalor.Babel.Printing.Printer.PsionSerial2PosPrinter") as IPrinterConnection;
                // The port comes from the current user's COM_PORT parameter.
                printer.Init(BabelSession.Instance.User.GetParameterValue("COM_PORT"));

                int nPrintableLines = layout.GetPrintableLinesPerPage();

                for (int i = 0; i < layout.Count; i++)
                {
                    printer.WriteLine(layout.GetItem(i).Text);
                }

                // Paper is ejected only when at least one line was written.
                if (layout.Count > 0)
                {
                    printer.EjectPaper();
                }
            }
            catch (System.Exception ex)
            {
                log.Error("error while printing (Psion)", ex);
                BabelDialog.Show(manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
            }
            finally
            {
                // Runs after success and failure alike: the layout is cleared, and the port is
                // closed if a connection object was created.
                layout.RemoveContent();

                if (printer != null)
                {
                    printer.CloseComPort();
                }
            }
        }
    }
}
