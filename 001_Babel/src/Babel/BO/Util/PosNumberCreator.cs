using System;
using Vallalor.Babel.Util;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Creates the item number for deliverables
    /// </summary>
    public class PosNumberCreator
    {
        /// <summary>
        /// Int32.Parse throws if MaxItemNumber is null or not numeric.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();
        private const int PoExtraloadMinPos = 50000;


        /// <summary>
        /// Return the next Item Number for delivery.
        /// </summary>
        /// <param name="delivery">Delivery</param>
        /// <returns>Nextnumber in form of a String</returns>
        public static string GetNextNumber(Delivery delivery)
        {
            return GetNextNumber(delivery, 10, 6);
        }

        /// <summary>
        /// Return the next item number for the deliverable.
        /// </summary>
        private static string GetNextNumber(ADeliverable deliverable, int interval, int length)
        {
            int counter = interval;
            int largest = Int32.Parse(deliverable.MaxItemNumber);
            // A maximum below the interval yields the interval itself; otherwise the step is
            // always 10. Example: "000120" gives "000130", and "0" gives "000010".
            largest = largest < counter ? counter : largest + 10;
            return StringUtil.FillLeadingZeros(largest.ToString(), length);
        }

        /// <summary>
        /// Return the next Item Number for PO.
        /// </summary>
        /// <param name="po">PurchaseOrder</param>
        /// <returns>Nextnumber in form of a String</returns>
        public static string GetNextNumber(PurchaseOrder po)
        {
            // PO item numbers start at 50000 with five digits. Example: maximum "50010" gives
            // "50020".
            return GetNextNumber(po, PoExtraloadMinPos, 5);
        }
    }
}
