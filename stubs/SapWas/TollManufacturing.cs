// Stand-in for the SAP function modules of toll manufacturing: the purchase orders of a vendor for
// toll filling, read with what is still open, and the receipt of the filled containers against them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The toll manufacturing functions on the tables PO_HEADER (ZMCT_S_PO_HEADER) and PO_ITEM
    /// (ZMCT_S_PO_ITEM with QUANTITY_ORDERED the ordered quantity and the stand-in's own
    /// QUANTITY_RECEIVED, what the receipts booked so far).
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // object types of a purchase order and its item in the message "object not found"
        private const string objectPurchaseOrder = "007";
        private const string objectPurchaseOrderItem = "008";
        // movement type of a goods receipt for a purchase order
        private const string goodsReceipt = "101";
        #endregion

        #region TOLL MANUFACTURING
        /// <summary>
        /// A purchase order with its items that are still open; QUANTITY_ORDERED is the open quantity
        /// (ordered less received), the quantity the app picks against.
        /// </summary>
        public void Z_MCT_SOAP_GET_PURCHASE_ORDER(RfcCall call)
        {
            string number = call.Str("PI_PO_NUMBER");
            Dictionary<string, string> header = Find("PO_HEADER", "PO_NUMBER", number);
            if (header == null)
            {
                call.Error(objectClass, objectNotFound, "Purchase order {0} not found", number, objectPurchaseOrder, SeedData.Value(call.User, "PLANT"));
                return;
            }
            List<ZMCT_S_PO_ITEM> items = new List<ZMCT_S_PO_ITEM>();
            foreach (Dictionary<string, string> row in Rows("PO_ITEM", "PO_NUMBER", number))
            {
                ZMCT_S_PO_ITEM item = RfcCodec.Make<ZMCT_S_PO_ITEM>(row);
                item.QUANTITY_ORDERED -= SeedData.Decimal(row, "QUANTITY_RECEIVED");
                if (item.QUANTITY_ORDERED > 0)
                    items.Add(item);
            }
            call.Return = RfcCodec.Make<ZMCT_S_PO_HEADER>(header);
            call.SetTable("PT_ITEM", items);
        }

        /// <summary>
        /// Books the receipt of a toll filling: every item's QUANTITY_ACTUAL is added to what it has
        /// received; every container of PT_ITEM_CONTAINER comes into the item's plant, storage location
        /// and stock type (free if none), in the item's state (CONTAINERSTATUS) with its product and batch,
        /// and is no longer locked to the vendor; PT_CONCONTENT_BC puts cylinders on their pallet.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_TOLLMANUF(RfcCall call)
        {
            string number = call.Str("PI_PO_NUMBER");
            if (Find("PO_HEADER", "PO_NUMBER", number) == null)
            {
                call.Error(objectClass, objectNotFound, "Purchase order {0} not found", number, objectPurchaseOrder, SeedData.Value(call.User, "PLANT"));
                return;
            }
            ZMCT_S_PO_ITEM[] items = (ZMCT_S_PO_ITEM[])call.Values["PT_ITEM"];
            ZMCT_S_GM_ITEM_CONTAINER[] itemContainers = (ZMCT_S_GM_ITEM_CONTAINER[])call.Values["PT_ITEM_CONTAINER"];

            // check everything before anything is posted
            Dictionary<ZMCT_S_PO_ITEM, Dictionary<string, string>> rows = new Dictionary<ZMCT_S_PO_ITEM, Dictionary<string, string>>();
            foreach (ZMCT_S_PO_ITEM item in items)
            {
                Dictionary<string, string> row = PoItem(number, item.PO_ITEM);
                if (row == null)
                {
                    call.Error(objectClass, objectNotFound, "Item {0} of purchase order {2} not found", item.PO_ITEM, objectPurchaseOrderItem, number);
                    return;
                }
                rows[item] = row;
            }
            foreach (ZMCT_S_GM_ITEM_CONTAINER itemContainer in itemContainers)
            {
                if (Container(itemContainer.BARCODE, null) == null)
                {
                    call.Error(objectClass, objectNotFound, "Container {0} not found", itemContainer.BARCODE, objectContainer, number);
                    return;
                }
                if (Array.Find(items, i => i.PO_ITEM.Equals(itemContainer.ITEM_NUMBER)) == null)
                {
                    call.Error(objectClass, objectNotFound, "Item {0} of purchase order {2} not found", itemContainer.ITEM_NUMBER, objectPurchaseOrderItem, number);
                    return;
                }
            }

            string document = (5000000000L + Next("GOODS_RECEIPT")).ToString(CultureInfo.InvariantCulture);
            foreach (ZMCT_S_PO_ITEM item in items)
            {
                Dictionary<string, string> row = rows[item];
                row["QUANTITY_RECEIVED"] = (SeedData.Decimal(row, "QUANTITY_RECEIVED") + item.QUANTITY_ACTUAL).ToString(CultureInfo.InvariantCulture);
            }
            foreach (ZMCT_S_GM_ITEM_CONTAINER itemContainer in itemContainers)
            {
                ZMCT_S_PO_ITEM item = Array.Find(items, i => i.PO_ITEM.Equals(itemContainer.ITEM_NUMBER));
                Dictionary<string, string> container = Container(itemContainer.BARCODE, null);
                bool full = item.CONTAINERSTATUS.Equals("02");
                container["STATUS"] = full ? "02" : "01";
                container[full ? "MATNR_FULL" : "MATNR_EMPTY"] = item.MATNR;
                container["PLANT"] = item.WERKS;
                if (!item.LGORT.Equals(string.Empty))
                    container["STORAGELOC"] = item.LGORT;
                container["STOCKTYPE"] = item.STOCKTYPE.Equals(string.Empty) ? "1" : item.STOCKTYPE;
                container["LOCKTYPE"] = string.Empty;
                container["LOCKNUMBER"] = string.Empty;
                container["CUSTOMERNUMBER"] = string.Empty;
                Dictionary<string, string> data = ContainerData(container);
                if (data != null && full)
                {
                    data["BATCHNUMBER"] = item.CHARG;
                    data["BESTBEFOREDATE"] = item.EXPIREDATE;
                }
                LogMovement(call, container, goodsReceipt, "PONUMBER=" + number, "POITEM=" + item.PO_ITEM, "MATDOC=" + document);
            }
            foreach (ZMCT_S_CONCONTENT_BC content in (ZMCT_S_CONCONTENT_BC[])call.Values["PT_CONCONTENT_BC"])
            {
                seed.Rows("CONTENT").RemoveAll(r => SeedData.Value(r, "BARCODE_SUB").Equals(content.BARCODE_SUB));
                seed.Rows("CONTENT").Add(RfcCodec.Row(content));
            }
            log.InfoFormat("toll receipt {0} for purchase order {1} (reference {2}, {3}): {4} items, {5} containers, {6} on pallets",
                document, number, call.Str("PI_REF_DOC_NO"), call.Str("PI_BUDAT"), items.Length, itemContainers.Length,
                ((ZMCT_S_CONCONTENT_BC[])call.Values["PT_CONCONTENT_BC"]).Length);
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The PO_ITEM row of a purchase order's item, null if none.
        /// </summary>
        private Dictionary<string, string> PoItem(string number, string item)
        {
            return Rows("PO_ITEM", "PO_NUMBER", number).Find(row => SeedData.Value(row, "PO_ITEM").Equals(item));
        }
        #endregion
    }
}
