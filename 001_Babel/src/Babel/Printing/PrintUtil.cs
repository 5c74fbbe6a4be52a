using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Printing
{
    /// <summary>
    /// Helpers shared by the print layouts.
    /// </summary>
    public class PrintUtil
    {
        /// <summary>
        /// Returns the line that names a container on a delivery note: its barcode when the parameter
        /// PICK_SD_UPDATE_R3 asks for barcodes (B, D), else its container number, or its barcode in brackets if it has none.
        /// </summary>
        /// <param name="container">the delivered container</param>
        public static string GetPrintLine(IContainer container)
        {
            List<IContainer> containers = new List<IContainer>();
            containers.Add(container);

            string mode = BabelSession.Instance.User.GetParameterValue("PICK_SD_UPDATE_R3");
            if (mode.Equals("B") || mode.Equals("D"))
            {
                return StringUtil.CreateBarcodeList(containers, false);
            }
            return StringUtil.CreateContainerNumberList(containers, false);
        }
    }
}
