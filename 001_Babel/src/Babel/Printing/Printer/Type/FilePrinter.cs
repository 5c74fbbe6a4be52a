/*
 * Writes a layout's lines to a text file instead of paper. Print makes sure the target folder
 * exists, chooses a file name, writes each item's text as one line and then clears the layout.
 * ControlCommand and Quantity carry no data for this printer.
 */
using System.Windows.Forms;
using Vallalor.Babel.Process;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Printing.ESign;
using System.IO;

namespace Vallalor.Babel.Printing.Printer.Type
{
    /// <summary>
    /// File printer 
    /// </summary>
    public class FilePrinter : IPrinter
    {
        private string fileExtension = ".TXT";
        
        /// <summary>
        /// This method saves a file instead of printing it 
        /// </summary>
        /// <param name="layout"></param>
        public void Print(IPrintLayout layout)
        {
            string path = string.Empty;
            // The target folder is the path from AESign.GetESignPath plus AESign.ActualFolder; it
            // is created when missing.
            string ActualPath = Babel.Printing.ESign.AESign.GetESignPath() + AESign.ActualFolder + System.IO.Path.DirectorySeparatorChar;
            FileInfo info;

            DirectoryInfo dirInfo = new DirectoryInfo(ActualPath);
            if (dirInfo.Exists == false)
            {
                dirInfo.Create();
            }

            // With no usable layout number, the first free sequence number counting from 1 is
            // used, zero-padded to ten digits: if 0000000001.TXT exists, 0000000002.TXT is tried
            // next.
            if (layout.Number.Equals(".") || layout.Number.Equals(string.Empty))
            {
                int tmpCnt = 0;
                do
                {
                    tmpCnt++;
                    path = ActualPath + string.Format("{0:0000000000}", tmpCnt) + fileExtension;
                    info = new FileInfo(path);
                } while (info.Exists);
            }
            else
            {
                path = ActualPath + layout.Number + fileExtension;
            }
            
            // This constructor creates the file or overwrites an existing one, so a repeated
            // layout number replaces the earlier file.
            StreamWriter file = new StreamWriter(path);

            foreach (PrintItem item in layout.Items)
            {
                file.WriteLine(item.Text);
            }
            
            file.Flush();
            file.Close();

            layout.RemoveContent();
        }

        /// <summary>
        /// Emtpy string
        /// </summary>
        public string ControlCommand
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Emtpy number
        /// </summary>
        public int Quantity
        {
            set { }
        }
    }
}
