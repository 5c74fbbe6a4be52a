// Stand-in for the function modules of sorting and the sorting area that no other area owns: the
// hardware materials (valves, caps) with their stock, and the external returns.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    public partial class Handlers
    {
        #region SORTING
        /// <summary>
        /// The hardware materials of PT_MATNR in the company code (table HARDWARE: the product's
        /// fields, with WERKS, LGORT and STOCK one row per place it is kept), with their descriptions
        /// (PRODUCT_TEXT) and the languages. A material that is no hardware answers no row.
        /// </summary>
        public void Z_MCT_SOAP_GET_HARDWARE(RfcCall call)
        {
            List<Dictionary<string, string>> hardware = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> descriptions = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_MATNR matnr in (ZMCT_S_MATNR[])call.Values["PT_MATNR"])
            {
                foreach (Dictionary<string, string> row in ForCompany("HARDWARE", call.Str("PI_COMPANYCODE")))
                {
                    if (SeedData.Value(row, "PRODUCTNUMBER").Equals(matnr.MATNR))
                    {
                        hardware.Add(row);
                        descriptions.AddRange(Rows("PRODUCT_TEXT", "PRODUCTNUMBER", matnr.MATNR));
                        break;
                    }
                }
            }
            call.SetTable("PT_PRODUCT", Make<ZMCT_S_PRODUCT>(hardware));
            call.SetTable("PT_PRODUCTDESCRIPTION", Make<ZMCT_S_PRODUCTDESCRIPTION>(descriptions));
            call.SetTable("PT_LANGUAGES", Make<ZMCT_S_LANGUAGES>(Rows("LANGUAGE", null, null)));
        }

        /// <summary>
        /// Moves the stock of a hardware item (a goods movement item without containers): its
        /// quantity leaves PLANT/STORAGE_LOCATION and comes to MOVE_PLANT/MOVE_STLOC. Refuses a
        /// quantity that the source does not hold; returns false when it refused or the item is no hardware.
        /// </summary>
        private bool MoveHardware(RfcCall call, ZMCT_S_GM_ITEM_SOAP item)
        {
            Dictionary<string, string> from = HardwareStock(item.MATNR, item.PLANT, item.STORAGE_LOCATION);
            if (from == null)
                return false;
            decimal stock = decimal.Parse(SeedData.Value(from, "STOCK"), CultureInfo.InvariantCulture);
            if (stock < item.QUANTITY)
            {
                call.Error(messageClass, standInError, "Only {0} of hardware {1} in storage location {2}",
                    stock.ToString(CultureInfo.InvariantCulture), item.MATNR, item.STORAGE_LOCATION);
                return false;
            }

            Dictionary<string, string> to = HardwareStock(item.MATNR, item.MOVE_PLANT, item.MOVE_STLOC);
            if (to == null)
            {
                to = new Dictionary<string, string>(from);
                to["WERKS"] = item.MOVE_PLANT;
                to["LGORT"] = item.MOVE_STLOC;
                to["STOCK"] = "0";
                seed.Rows("HARDWARE").Add(to);
            }
            from["STOCK"] = (stock - item.QUANTITY).ToString(CultureInfo.InvariantCulture);
            to["STOCK"] = (decimal.Parse(SeedData.Value(to, "STOCK"), CultureInfo.InvariantCulture) + item.QUANTITY).ToString(CultureInfo.InvariantCulture);
            log.InfoFormat("hardware {0}: {1} moved from {2}/{3} to {4}/{5} (movement type {6})", item.MATNR,
                item.QUANTITY, item.PLANT, item.STORAGE_LOCATION, item.MOVE_PLANT, item.MOVE_STLOC, item.MOVE_TYPE);
            return true;
        }

        /// <summary>
        /// The HARDWARE row of the material at the plant and storage location, null if none.
        /// </summary>
        private Dictionary<string, string> HardwareStock(string matnr, string plant, string storageLocation)
        {
            foreach (Dictionary<string, string> row in Rows("HARDWARE", "PRODUCTNUMBER", matnr))
            {
                if (SeedData.Value(row, "WERKS").Equals(plant) && SeedData.Value(row, "LGORT").Equals(storageLocation))
                    return row;
            }
            return null;
        }
        #endregion

        #region SORTING AREA
        /// <summary>
        /// The external return of the barcode (table RETURN_EXT: a container of another company
        /// coming back, with the delivery, customer and delivery type); no row if there is none.
        /// </summary>
        public void Z_MCT_SOAP_GET_RETURN_EXT(RfcCall call)
        {
            call.SetTable("PT_RETURN_EXT", Make<ZMCT_RETURN_EXT>(Rows("RETURN_EXT", "BARCODE", call.Str("PI_BARCODE"))));
        }
        #endregion
    }
}
