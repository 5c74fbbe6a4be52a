// Stand-in for the function modules of sorting and the sorting area that no other area owns: the
// hardware materials (valves, caps) with their stock, and the external returns.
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
        /// Whether a goods movement item without containers can be posted: true unless it is a
        /// hardware item whose source (PLANT, STORAGE_LOCATION) holds less than its quantity, which
        /// adds an error to the call.
        /// </summary>
        private bool HardwareInStock(RfcCall call, ZMCT_S_GM_ITEM_SOAP item)
        {
            Dictionary<string, string> from = HardwareStock(item.MATNR, item.PLANT, item.STORAGE_LOCATION);
            if (Rows("HARDWARE", "PRODUCTNUMBER", item.MATNR).Count == 0 || from != null && SeedData.Decimal(from, "STOCK") >= item.QUANTITY)
                return true;
            call.Error(messageClass, standInError, "Only {0} of hardware {1} in plant {2}, storage location {3}",
                (from == null ? 0 : SeedData.Decimal(from, "STOCK")).ToString(CultureInfo.InvariantCulture), item.MATNR, item.PLANT, item.STORAGE_LOCATION);
            return false;
        }

        /// <summary>
        /// Moves the stock of a hardware item (a goods movement item without containers): its
        /// quantity leaves PLANT/STORAGE_LOCATION and comes to MOVE_PLANT/MOVE_STLOC. Does nothing
        /// for an item that is no hardware; HardwareInStock has checked the source.
        /// </summary>
        private void MoveHardware(ZMCT_S_GM_ITEM_SOAP item)
        {
            Dictionary<string, string> from = HardwareStock(item.MATNR, item.PLANT, item.STORAGE_LOCATION);
            if (from == null)
                return;
            Dictionary<string, string> to = HardwareStock(item.MATNR, item.MOVE_PLANT, item.MOVE_STLOC);
            if (to == null)
            {
                to = new Dictionary<string, string>(from);
                to["WERKS"] = item.MOVE_PLANT;
                to["LGORT"] = item.MOVE_STLOC;
                to["STOCK"] = "0";
                seed.Rows("HARDWARE").Add(to);
            }
            from["STOCK"] = (SeedData.Decimal(from, "STOCK") - item.QUANTITY).ToString(CultureInfo.InvariantCulture);
            to["STOCK"] = (SeedData.Decimal(to, "STOCK") + item.QUANTITY).ToString(CultureInfo.InvariantCulture);
            log.InfoFormat("hardware {0}: stock {1} in {2}/{3}, {4} in {5}/{6}", item.MATNR, SeedData.Value(from, "STOCK"),
                item.PLANT, item.STORAGE_LOCATION, SeedData.Value(to, "STOCK"), item.MOVE_PLANT, item.MOVE_STLOC);
        }

        /// <summary>
        /// The HARDWARE row of the material at the plant and storage location, null if none.
        /// </summary>
        private Dictionary<string, string> HardwareStock(string matnr, string plant, string storageLocation)
        {
            return Rows("HARDWARE", "PRODUCTNUMBER", matnr).Find(row => SeedData.Value(row, "WERKS").Equals(plant) && SeedData.Value(row, "LGORT").Equals(storageLocation));
        }
        #endregion

        #region SORTING AREA
        /// <summary>
        /// The external return of the barcode (table RETURN_EXT: a container of another company
        /// coming back, with the delivery, customer and delivery type); no row if there is none or
        /// its return delivery is posted (PROCESSED).
        /// </summary>
        public void Z_MCT_SOAP_GET_RETURN_EXT(RfcCall call)
        {
            call.SetTable("PT_RETURN_EXT", Make<ZMCT_RETURN_EXT>(Rows("RETURN_EXT", "BARCODE", call.Str("PI_BARCODE"))
                .FindAll(row => SeedData.Value(row, "PROCESSED").Equals(string.Empty))));
        }

        /// <summary>
        /// A container taken back by a posted delivery: its external return, if it has one, is processed.
        /// </summary>
        private void ProcessReturnExt(Dictionary<string, string> container)
        {
            foreach (Dictionary<string, string> row in Rows("RETURN_EXT", "BARCODE", SeedData.Value(container, "BARCODE")))
            {
                if (!SeedData.Value(row, "PROCESSED").Equals(string.Empty))
                    continue;
                row["PROCESSED"] = "X";
                log.InfoFormat("external return {0} of delivery {1} processed", SeedData.Value(row, "BARCODE"), SeedData.Value(row, "VBELN"));
            }
        }
        #endregion
    }
}
