// Stand-in for the SAP function modules of the shipments (a vehicle's tour with its deliveries):
// read a shipment with its deliveries, the containers picked onto it and the containers its
// customers hold, post what the handheld picked, loaded and delivered on tour with the performance
// data of the tour, and the containers a handheld may take back offline.
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The shipments: table SHIPMENT (ZMCT_S_SHIPMENT, with ENDPLANT, the plant the tour ended in),
    /// its deliveries are the rows of DELIVERY with its SHIPMENT_NUMBER; SHIPMENT_CONTAINER (the
    /// containers picked onto it: SHIPMENT_NUMBER, CONTAINERID) and SHIPMENT_MASSPROD (its picked mass
    /// products: SHIPMENT_NUMBER and ZMCT_S_MATNR_MASSPROD_QUAN). STATUS of a shipment: "" initial,
    /// 01 picked, 03 loaded, 06 delivered; its deliveries are 02 once picked for the shipment.
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's own numbers of ZMCT_MESSAGE
        private const string shipmentProcessed = "034";
        // object type of a shipment in the message "object not found"
        private const string objectShipment = "005";
        // SET_SHIPMENT's action of the picking
        private const string actionPickShipment = "08";
        #endregion

        #region SHIPMENTS
        /// <summary>
        /// A shipment with its deliveries and their items, the containers picked onto it and onto the
        /// items (with their container data), the picked mass products and, as offline containers,
        /// the containers the deliveries' ship-to customers hold (to be taken back on tour).
        /// </summary>
        public void Z_MCT_SOAP_GET_SHIPMENT(RfcCall call)
        {
            string number = call.Str("PI_SHIPMENT_NUMBER");
            Dictionary<string, string> shipment = Shipment(number);
            if (shipment == null)
            {
                call.Error(objectClass, objectNotFound, "Shipment {0} not found", number, objectShipment);
                return;
            }
            number = SeedData.Value(shipment, "SHIPMENT_NUMBER");
            List<Dictionary<string, string>> deliveries = Rows("DELIVERY", "SHIPMENT_NUMBER", number);
            List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> picked = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> massProducts = new List<Dictionary<string, string>>();
            List<ZMCT_S_OFFLINE_CONTAINER> offline = new List<ZMCT_S_OFFLINE_CONTAINER>();
            foreach (Dictionary<string, string> delivery in deliveries)
            {
                string deliveryNumber = SeedData.Value(delivery, "DELIVERY_NUMBER");
                items.AddRange(Rows("DELIVERYITEM", "DELIVERY_NUMBER", deliveryNumber));
                picked.AddRange(Rows("DELIVERYITEM_CONTAINER", "DELIVERY_NUMBER", deliveryNumber));
                massProducts.AddRange(Rows("DELIVERYITEM_MASSPROD", "DELIVERY_NUMBER", deliveryNumber));
                offline.AddRange(CustomerContainers(delivery));
            }

            List<Dictionary<string, string>> shipmentPicked = Rows("SHIPMENT_CONTAINER", "SHIPMENT_NUMBER", number);
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in shipmentPicked)
                containers.Add(Container(string.Empty, SeedData.Value(row, "CONTAINERID")));
            foreach (Dictionary<string, string> row in picked)
            {
                // a delivered tour has its containers in both tables
                Dictionary<string, string> container = Container(string.Empty, SeedData.Value(row, "CONTAINERID"));
                if (!containers.Contains(container))
                    containers.Add(container);
            }
            containers.RemoveAll(container => container == null);

            call.SetTable("PT_SHIPMENT", Make<ZMCT_S_SHIPMENT>(new List<Dictionary<string, string>>(new Dictionary<string, string>[] { shipment })));
            call.SetTable("PT_DELIVERY", Make<ZMCT_S_DELIVERY>(deliveries));
            call.SetTable("PT_DELIVERYITEM", Make<ZMCT_S_DELIVERYITEM>(items));
            call.SetTable("PT_DELIVERYITEM_CON_ID", Make<ZMCT_S_DELIVERYITEM_CON_ID>(picked));
            call.SetTable("PT_DELIVERYITEM_MASSPROD", Make<ZMCT_S_DELIVERYITEM_MASSPROD>(massProducts));
            call.SetTable("PT_SHIPMENT_CONTAINER", Make<ZMCT_S_CONTAINERID_RFC>(shipmentPicked));
            call.SetTable("PT_SHIPMENT_MASSPROD", Make<ZMCT_S_MATNR_MASSPROD_QUAN>(Rows("SHIPMENT_MASSPROD", "SHIPMENT_NUMBER", number)));
            call.SetTable("PT_OFFLINE_CONTAINER", offline);
            SetContainerTables(call, containers);
        }

        /// <summary>
        /// Posts the shipment of PT_SHIPMENT by PI_ACTION: 08 records the containers and mass
        /// products picked onto it (they replace what was picked before; STATUS 01) and its deliveries
        /// of PT_DELIVERY as picked for the shipment (02); 03 loads it and its deliveries (STATUS 03,
        /// their delivery dates); 05 records the tour's performance data (dates, times, distance,
        /// duration, rest period, the end plant PI_ENDPLANT) and posts each delivery of PT_DELIVERY as
        /// SET_DELIVERY 05 does (the containers to the customers, the empties back); STATUS 06.
        /// </summary>
        public void Z_MCT_SOAP_SET_SHIPMENT(RfcCall call)
        {
            string action = call.Str("PI_ACTION");
            ZMCT_S_SHIPMENT sent = ((ZMCT_S_SHIPMENT[])call.Values["PT_SHIPMENT"])[0];
            ZMCT_S_DELIVERY[] deliveries = (ZMCT_S_DELIVERY[])call.Values["PT_DELIVERY"];

            // check first, so that a refused call changes nothing
            Dictionary<string, string> shipment = Shipment(sent.SHIPMENT_NUMBER);
            if (shipment == null)
            {
                call.Error(objectClass, objectNotFound, "Shipment {0} not found", sent.SHIPMENT_NUMBER, objectShipment);
                return;
            }
            string number = SeedData.Value(shipment, "SHIPMENT_NUMBER");
            if (SeedData.Value(shipment, "STATUS").Equals("06"))
            {
                call.Error(messageClass, shipmentProcessed, "Shipment {0} is already delivered", number);
                return;
            }
            foreach (ZMCT_S_DELIVERY delivery in deliveries)
            {
                Dictionary<string, string> row = Delivery(delivery.DELIVERY_NUMBER);
                if (row == null || !SeedData.Value(row, "SHIPMENT_NUMBER").Equals(number))
                {
                    call.Error(messageClass, deliveryNotExists, "Delivery {0} does not exist in shipment {1}", delivery.DELIVERY_NUMBER, number);
                    return;
                }
                if (SeedData.Value(row, "STATUS").Equals("06"))
                {
                    call.Error(messageClass, deliveryProcessed, "Delivery {0} is already processed", delivery.DELIVERY_NUMBER);
                    return;
                }
            }

            switch (action)
            {
                case actionPickShipment:
                    PickShipment(shipment, deliveries, (ZMCT_S_SHIPMENT_CONTAINER[])call.Values["PT_SHIPMENT_CONTAINER"],
                        (ZMCT_S_MATNR_MASSPROD_QUAN[])call.Values["PT_SHIPMENT_MASSPROD"]);
                    break;
                case actionLoad:
                    foreach (ZMCT_S_DELIVERY delivery in deliveries)
                    {
                        Dictionary<string, string> row = Delivery(delivery.DELIVERY_NUMBER);
                        row["STATUS"] = "03";
                        row["DELIVERY_DATE"] = delivery.DELIVERY_DATE;
                    }
                    shipment["STATUS"] = "03";
                    log.InfoFormat("shipment {0} loaded with {1} deliveries", number, deliveries.Length);
                    break;
                case actionUpdate:
                    ZMCT_S_DELIVERYITEM[] items = (ZMCT_S_DELIVERYITEM[])call.Values["PT_DELIVERYITEM"];
                    ZMCT_S_DELIVERYITEM_CONTAINER[] containers = (ZMCT_S_DELIVERYITEM_CONTAINER[])call.Values["PT_DELIVERYITEM_CONTAINER"];
                    ZMCT_S_DELIVERYITEM_MASSPROD[] massProducts = (ZMCT_S_DELIVERYITEM_MASSPROD[])call.Values["PT_DELIVERYITEM_MASSPROD"];
                    foreach (ZMCT_S_DELIVERY delivery in deliveries)
                    {
                        Dictionary<string, string> row = Delivery(delivery.DELIVERY_NUMBER);
                        string deliveryNumber = SeedData.Value(row, "DELIVERY_NUMBER");
                        Post(call, row, Array.FindAll(items, i => SameNumber(i.DELIVERY_NUMBER, deliveryNumber)),
                            Array.FindAll(containers, c => SameNumber(c.DELIVERY_NUMBER, deliveryNumber)),
                            Array.FindAll(massProducts, m => SameNumber(m.DELIVERY_NUMBER, deliveryNumber)));
                    }
                    foreach (string field in new string[] { "START_DATE", "START_TIME", "END_DATE", "END_TIME", "DISTANCE", "DISTANCE_UNIT", "DURATION", "REST_PERIOD", "VEHICLE" })
                        shipment[field] = RfcCodec.Row(sent)[field];
                    shipment["ENDPLANT"] = call.Str("PI_ENDPLANT");
                    shipment["STATUS"] = "06";
                    log.InfoFormat("shipment {0} delivered: {1} deliveries, from {2} {3} to {4} {5}, {6} {7}, duration {8}, rest {9}, end plant {10}",
                        number, deliveries.Length, shipment["START_DATE"], shipment["START_TIME"], shipment["END_DATE"], shipment["END_TIME"],
                        shipment["DISTANCE"], shipment["DISTANCE_UNIT"], shipment["DURATION"], shipment["REST_PERIOD"], shipment["ENDPLANT"]);
                    break;
                default:
                    log.WarnFormat("shipment {0}: action {1} changes nothing", number, action);
                    break;
            }
        }

        /// <summary>
        /// The containers of the plant that a handheld may take back offline (of the barcode, if one
        /// is given), as offline containers.
        /// </summary>
        public void Z_MCT_SOAP_GET_OFFLINE_CONT(RfcCall call)
        {
            List<ZMCT_S_OFFLINE_CONTAINER> offline = new List<ZMCT_S_OFFLINE_CONTAINER>();
            foreach (Dictionary<string, string> container in Rows("CONTAINER", "PLANT", call.Str("PI_WERKS")))
            {
                if (call.Str("PI_BARCODE").Equals(string.Empty) || SeedData.Value(container, "BARCODE").Equals(call.Str("PI_BARCODE")))
                    offline.Add(OfflineContainer(container));
            }
            call.SetTable("PT_OFFLINE_CONTAINER", offline);
        }
        #endregion

        #region SHIPMENT HELPERS
        /// <summary>
        /// The shipment of the number (leading zeros aside), null if there is none.
        /// </summary>
        private Dictionary<string, string> Shipment(string number)
        {
            if (string.IsNullOrEmpty(number))
                return null;
            return seed.Rows("SHIPMENT").Find(row => SameNumber(SeedData.Value(row, "SHIPMENT_NUMBER"), number));
        }

        /// <summary>
        /// Records the containers and mass products picked onto the shipment; its deliveries sent are
        /// picked for it; the shipment is picked.
        /// </summary>
        private void PickShipment(Dictionary<string, string> shipment, ZMCT_S_DELIVERY[] deliveries, ZMCT_S_SHIPMENT_CONTAINER[] containers, ZMCT_S_MATNR_MASSPROD_QUAN[] massProducts)
        {
            string number = SeedData.Value(shipment, "SHIPMENT_NUMBER");
            seed.Rows("SHIPMENT_CONTAINER").RemoveAll(row => SeedData.Value(row, "SHIPMENT_NUMBER").Equals(number));
            seed.Rows("SHIPMENT_MASSPROD").RemoveAll(row => SeedData.Value(row, "SHIPMENT_NUMBER").Equals(number));
            foreach (ZMCT_S_SHIPMENT_CONTAINER sent in containers)
            {
                Dictionary<string, string> container = Container(sent.BARCODE, string.Empty);
                if (container == null)
                    continue;
                Dictionary<string, string> row = new Dictionary<string, string>();
                row["SHIPMENT_NUMBER"] = number;
                row["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
                seed.Rows("SHIPMENT_CONTAINER").Add(row);
            }
            foreach (ZMCT_S_MATNR_MASSPROD_QUAN sent in massProducts)
            {
                Dictionary<string, string> row = RfcCodec.Row(sent);
                row["SHIPMENT_NUMBER"] = number;
                seed.Rows("SHIPMENT_MASSPROD").Add(row);
            }
            foreach (ZMCT_S_DELIVERY delivery in deliveries)
                Delivery(delivery.DELIVERY_NUMBER)["STATUS"] = "02";
            shipment["STATUS"] = "01";
            log.InfoFormat("shipment {0} picked: {1} containers, {2} mass products, {3} deliveries", number, containers.Length, massProducts.Length, deliveries.Length);
        }

        /// <summary>
        /// The containers the delivery's ship-to customer holds, as offline containers (those the
        /// handheld may take back on tour).
        /// </summary>
        private List<ZMCT_S_OFFLINE_CONTAINER> CustomerContainers(Dictionary<string, string> delivery)
        {
            return Rows("CONTAINER", "CUSTOMERNUMBER", SeedData.Value(delivery, "SHIPTO_PARTY")).ConvertAll(container => OfflineContainer(container));
        }

        /// <summary>
        /// A container as an offline container: at a customer (LOCKNUMBER) it is locked to him (LOCKTYPE 01).
        /// </summary>
        private ZMCT_S_OFFLINE_CONTAINER OfflineContainer(Dictionary<string, string> container)
        {
            Dictionary<string, string> data = ContainerData(container);
            ZMCT_S_OFFLINE_CONTAINER offline = new ZMCT_S_OFFLINE_CONTAINER();
            offline.BARCODE = SeedData.Value(container, "BARCODE");
            offline.BATCHNUMBER = data == null ? string.Empty : SeedData.Value(data, "BATCHNUMBER");
            offline.CONTAINERNUMB = SeedData.Value(container, "CONTAINERID");
            offline.LOCKNUMBER = SeedData.Value(container, "CUSTOMERNUMBER");
            offline.LOCKTYPE = offline.LOCKNUMBER.Equals(string.Empty) ? string.Empty : "01";
            offline.MATNR_EMPTY = SeedData.Value(container, "MATNR_EMPTY");
            offline.MATNR_FULL = SeedData.Value(container, "MATNR_FULL");
            offline.PLANT = SeedData.Value(container, "PLANT");
            offline.STATUS = SeedData.Value(container, "STATUS");
            offline.STORAGELOC = SeedData.Value(container, "STORAGELOC");
            return offline;
        }
        #endregion
    }
}
