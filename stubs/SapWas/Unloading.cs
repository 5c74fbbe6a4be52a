// Stand-in for the SAP function modules of the unload check: the unloading document of a vehicle's
// return (a delivered shipment or delivery) and the containers and mass products it brings back.
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The unloading functions. The documents are the tables UNLOAD_SHIPMENT (ZMCT_S_SHIPMENT) and
    /// UNLOAD_DELIVERY (ZMCT_S_DELIVERY, with SHIPMENT_NUMBER of its shipment), and the processed
    /// deliveries (STATUS 06) of DELIVERY; what a delivery brings back is UNLOAD_RETURN (DELIVERY_NUMBER,
    /// BARCODE of an expected container), UNLOAD_MASSPROD (DELIVERY_NUMBER and ZMCT_S_MATNR_MASSPROD_QUAN)
    /// and every container that the movement log names with the delivery (DELIVERYNUMBER) and whose row
    /// says it was taken back: at no customer. Numbers match with or without leading zeros.
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // object type of a delivery in the message "object not found"
        private const string objectDelivery = "004";
        #endregion

        #region UNLOADING
        /// <summary>
        /// The unloading document of the number: a shipment with its deliveries, or a delivery of none.
        /// </summary>
        public void Z_MCT_SOAP_GET_UNLOAD_DOC(RfcCall call)
        {
            string number = call.Str("PI_NUMBER");
            Dictionary<string, string> shipment = seed.Rows("UNLOAD_SHIPMENT").Find(row => SameNumber(SeedData.Value(row, "SHIPMENT_NUMBER"), number));
            List<Dictionary<string, string>> deliveries;
            if (shipment != null)
            {
                call.SetTable("PT_SHIPMENT", Make<ZMCT_S_SHIPMENT>(new List<Dictionary<string, string>>(new Dictionary<string, string>[] { shipment })));
                deliveries = seed.Rows("UNLOAD_DELIVERY").FindAll(row => SameNumber(SeedData.Value(row, "SHIPMENT_NUMBER"), number));
                deliveries.AddRange(seed.Rows("DELIVERY").FindAll(row => SameNumber(SeedData.Value(row, "SHIPMENT_NUMBER"), number)
                    && SeedData.Value(row, "STATUS").Equals("06")));
            }
            else
            {
                Dictionary<string, string> delivery = UnloadingDelivery(number);
                if (delivery == null)
                {
                    call.Error(objectClass, objectNotFound, "Unloading document {0} not found", number, objectDelivery, SeedData.Value(call.User, "PLANT"));
                    return;
                }
                deliveries = new List<Dictionary<string, string>>(new Dictionary<string, string>[] { delivery });
            }
            call.SetTable("PT_DELIVERY", Make<ZMCT_S_DELIVERY>(deliveries));
        }

        /// <summary>
        /// What the deliveries of PT_DELIVERY bring back: one item per product and container state with
        /// the expected containers, and the mass products summed per product and batch.
        /// </summary>
        public void Z_MCT_SOAP_GET_UNLOADING(RfcCall call)
        {
            List<ZMCT_S_UNLOAD_ITEM> items = new List<ZMCT_S_UNLOAD_ITEM>();
            List<ZMCT_S_UNLOAD_ITEM_CONTAINER> itemContainers = new List<ZMCT_S_UNLOAD_ITEM_CONTAINER>();
            List<ZMCT_S_MATNR_MASSPROD_QUAN> massProducts = new List<ZMCT_S_MATNR_MASSPROD_QUAN>();

            foreach (ZMCT_S_DELIVERY delivery in (ZMCT_S_DELIVERY[])call.Values["PT_DELIVERY"])
            {
                string number = delivery.DELIVERY_NUMBER;
                if (UnloadingDelivery(number) == null)
                {
                    call.Error(objectClass, objectNotFound, "Unloading document {0} not found", number, objectDelivery, SeedData.Value(call.User, "PLANT"));
                    return;
                }

                foreach (Dictionary<string, string> container in ReturnedContainers(number))
                {
                    if (itemContainers.Exists(c => c.CONTAINERID.Equals(SeedData.Value(container, "CONTAINERID"))))
                        continue;
                    string status = SeedData.Value(container, "STATUS");
                    string matnr = SeedData.Value(container, status.Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY");
                    ZMCT_S_UNLOAD_ITEM item = items.Find(i => i.MATNR.Equals(matnr) && i.CONTAINERSTATUS.Equals(status));
                    if (item == null)
                    {
                        item = new ZMCT_S_UNLOAD_ITEM();
                        item.ITEM_NUMBER = ((items.Count + 1) * 10).ToString("000000");
                        item.MATNR = matnr;
                        item.CONTAINERSTATUS = status;
                        items.Add(item);
                    }
                    ZMCT_S_UNLOAD_ITEM_CONTAINER itemContainer = new ZMCT_S_UNLOAD_ITEM_CONTAINER();
                    itemContainer.ITEM_NUMBER = item.ITEM_NUMBER;
                    itemContainer.BARCODE = SeedData.Value(container, "BARCODE");
                    itemContainer.CONTAINERID = SeedData.Value(container, "CONTAINERID");
                    itemContainers.Add(itemContainer);
                }

                foreach (Dictionary<string, string> row in seed.Rows("UNLOAD_MASSPROD").FindAll(r => SameNumber(SeedData.Value(r, "DELIVERY_NUMBER"), number)))
                {
                    ZMCT_S_MATNR_MASSPROD_QUAN quantity = RfcCodec.Make<ZMCT_S_MATNR_MASSPROD_QUAN>(row);
                    ZMCT_S_MATNR_MASSPROD_QUAN sum = massProducts.Find(q => q.MATNR.Equals(quantity.MATNR) && q.BATCHNUMBER.Equals(quantity.BATCHNUMBER));
                    if (sum == null)
                        massProducts.Add(quantity);
                    else
                        sum.QUANTITY += quantity.QUANTITY;
                }
            }

            call.SetTable("PT_UNLOAD_ITEM", items);
            call.SetTable("PT_UNLOAD_ITEM_CONTAINER", itemContainers);
            call.SetTable("PT_MASSPROD_QUAN", massProducts);
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The delivery of the number that a vehicle brings back: of UNLOAD_DELIVERY, or a processed one
        /// of DELIVERY; null if none.
        /// </summary>
        private Dictionary<string, string> UnloadingDelivery(string number)
        {
            Dictionary<string, string> delivery = seed.Rows("UNLOAD_DELIVERY").Find(row => SameNumber(SeedData.Value(row, "DELIVERY_NUMBER"), number));
            return delivery ?? seed.Rows("DELIVERY").Find(row => SameNumber(SeedData.Value(row, "DELIVERY_NUMBER"), number)
                && SeedData.Value(row, "STATUS").Equals("06"));
        }

        /// <summary>
        /// The CONTAINER rows that a delivery brings back: those of UNLOAD_RETURN, and those that the
        /// movement log names with the delivery and that are at no customer.
        /// </summary>
        private List<Dictionary<string, string>> ReturnedContainers(string deliveryNumber)
        {
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in seed.Rows("UNLOAD_RETURN").FindAll(r => SameNumber(SeedData.Value(r, "DELIVERY_NUMBER"), deliveryNumber)))
            {
                Dictionary<string, string> container = Container(SeedData.Value(row, "BARCODE"), null);
                if (container != null)
                    containers.Add(container);
            }
            foreach (Dictionary<string, string> movement in seed.Rows("MOVEMENT").FindAll(r => SameNumber(SeedData.Value(r, "DELIVERYNUMBER"), deliveryNumber)))
            {
                Dictionary<string, string> container = Container(null, SeedData.Value(movement, "CONTAINERID"));
                if (container != null && !containers.Contains(container) && SeedData.Value(container, "CUSTOMERNUMBER").Equals(string.Empty))
                    containers.Add(container);
            }
            return containers;
        }
        #endregion
    }
}
