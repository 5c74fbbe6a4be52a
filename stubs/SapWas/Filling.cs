// Stand-in for the function modules of the filling (Z_MCT_SOAP_GET_PROCESS_ORDER, GET_AUTO_BATCH,
// COMPLETE_FILLING), of the batch labels (COMPLETE_BATCHLABEL) and of an ice bin's content
// (COMPLETE_REDUCE_QTY), on the tables PROCESS_ORDER, BATCH, BATCHLABEL and the containers'.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's numbers of the filling's messages (message class ZMCT_MESSAGE)
        private const string fillingNoProcessOrder = "190";
        private const string fillingNoBatch = "191";
        private const string fillingNoContainer = "192";
        private const string fillingNotFull = "193";
        private const string fillingTooMuch = "194";
        // movement types of the container's movement log (ContainerMovement)
        private const string fillingMovement = "10";
        private const string reduceContentMovement = "17";
        #endregion

        #region FILLING
        /// <summary>
        /// The process orders of the station's product (PI_MATNR), of the number if given and of the
        /// storage location if given; returns the best-before date of the filling: the booking date
        /// (dd.MM.yyyy) plus the order's shelf life in months (seed field SHELFLIFE), empty without one.
        /// </summary>
        public void Z_MCT_SOAP_GET_PROCESS_ORDER(RfcCall call)
        {
            List<Dictionary<string, string>> orders = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> order in Rows("PROCESS_ORDER", "FILLSTATION", call.Str("PI_FILLSTATION")))
            {
                if (SeedData.Value(order, "MATNR").Equals(call.Str("PI_MATNR"))
                    && (call.Str("PI_PROCESS_ORDER").Equals(string.Empty) || SeedData.Value(order, "PROCESS_ORDER").Equals(call.Str("PI_PROCESS_ORDER")))
                    && (call.Str("PI_LGORT").Equals(string.Empty) || SeedData.Value(order, "LGORT").Equals(call.Str("PI_LGORT"))))
                    orders.Add(order);
            }
            if (orders.Count == 0)
            {
                call.Error(messageClass, fillingNoProcessOrder, "No process order for product {0} at filling station {1}", call.Str("PI_MATNR"), call.Str("PI_FILLSTATION"));
                return;
            }
            call.SetTable("PT_PROCESS_ORDER", Make<ZMCT_S_PROCESS_ORDER>(orders));

            string shelfLife = SeedData.Value(orders[0], "SHELFLIFE");
            call.Return = shelfLife.Equals(string.Empty) ? string.Empty
                : DateTime.ParseExact(call.Str("PI_BUDAT"), "dd.MM.yyyy", CultureInfo.InvariantCulture)
                    .AddMonths(int.Parse(shelfLife)).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The next batch number of the stand-in's batch counter: the filling station and six digits.
        /// </summary>
        public void Z_MCT_SOAP_GET_AUTO_BATCH(RfcCall call)
        {
            string station = call.Str("PI_FILLSTATION");
            if (Find("FILLSTATION", "FILLSTATION", station) == null)
            {
                call.Error(objectClass, objectNotFound, "Filling station {0} not found", station, objectFillStation);
                return;
            }
            call.Return = string.Format("{0}{1:000000}", station, Next("BATCH"));
            log.InfoFormat("batch {0} created for product {1} at filling station {2}", call.Return, call.Str("PI_MATNR"), station);
        }

        /// <summary>
        /// Books the filling of a process order: the containers of PT_CONTAINER become full of the
        /// order's product (PI_MATNR) in the storage location of the filling and the order's stock
        /// type, with the batch and its best-before date (an ice bin: content of that product in the
        /// filled quantity); the
        /// batch is recorded in BATCH, the order's filled quantity (FILLED_QUANTITY) grows by the
        /// filled quantity or the number of containers, each container's movement is logged.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_FILLING(RfcCall call)
        {
            string matnr = call.Str("PI_MATNR");
            string batchNumber = call.Str("PI_BATCHNUMBER");
            Dictionary<string, string> order = Find("PROCESS_ORDER", "PROCESS_ORDER", call.Str("PI_PROCESS_ORDER"));
            if (order == null || !SeedData.Value(order, "MATNR").Equals(matnr))
            {
                call.Error(messageClass, fillingNoProcessOrder, "No process order {0} for product {1}", call.Str("PI_PROCESS_ORDER"), matnr);
                return;
            }
            Dictionary<string, string> product = Find("PRODUCT", "PRODUCTNUMBER", matnr);
            if (product != null && SeedData.Value(product, "BATCH").Equals("X") && batchNumber.Equals(string.Empty))
            {
                call.Error(messageClass, fillingNoBatch, "Product {0} is batch-managed: the filling needs a batch", matnr);
                return;
            }
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_CONT_IDENTIFICATION identification in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])
            {
                Dictionary<string, string> container = Container(identification.BARCODE, identification.CONTAINERID);
                if (container == null)
                {
                    call.Error(messageClass, fillingNoContainer, "Container {0} does not exist", identification.BARCODE);
                    return;
                }
                containers.Add(container);
            }

            decimal filledQuantity = (decimal)call.Values["PI_FILLED_QUANTITY"];
            string stockType = SeedData.Value(order, "STOCKTYPE");
            foreach (Dictionary<string, string> container in containers)
            {
                bool icebin = SeedData.Value(container, "CONTAINERTYPE").Equals("04");
                container["STATUS"] = "02";
                if (!icebin)
                    container["MATNR_FULL"] = matnr;
                container["STOCKTYPE"] = stockType.Equals(string.Empty) ? "1" : stockType;
                if (!call.Str("PI_LGORT").Equals(string.Empty))
                    container["STORAGELOC"] = call.Str("PI_LGORT");
                Dictionary<string, string> data = ContainerData(container);
                if (data != null)
                {
                    data["BATCHNUMBER"] = batchNumber;
                    data["BESTBEFOREDATE"] = call.Str("PI_BBDAT");
                    if (icebin)
                    {
                        data["CONTENTMATNR"] = matnr;
                        data["ACTUALAMOUNT"] = filledQuantity.ToString(CultureInfo.InvariantCulture);
                        data["FILLDATE"] = call.Str("PI_BUDAT");
                    }
                }
                LogMovement(call, container, fillingMovement, "FILLSTATION=" + call.Str("PI_FILLSTATION"), "BATCHNUMBER=" + batchNumber,
                    "ORDERNUMBER=" + call.Str("PI_PROCESS_ORDER"));
            }

            if (!batchNumber.Equals(string.Empty) && Find("BATCH", "BATCHNUMBER", batchNumber) == null)
            {
                Dictionary<string, string> batch = new Dictionary<string, string>();
                batch["BATCHNUMBER"] = batchNumber;
                batch["MATNR"] = matnr;
                batch["FILLSTATION"] = call.Str("PI_FILLSTATION");
                batch["PLANT"] = SeedData.Value(order, "WERKS");
                batch["BUDAT"] = call.Str("PI_BUDAT");
                batch["BBDAT"] = call.Str("PI_BBDAT");
                batch["USERID"] = SeedData.Value(call.User, "USERID");
                batch["PROCESS_ORDER"] = call.Str("PI_PROCESS_ORDER");
                seed.Rows("BATCH").Add(batch);
            }

            decimal filled = SeedData.Decimal(order, "FILLED_QUANTITY") + (filledQuantity > 0 ? filledQuantity : containers.Count);
            order["FILLED_QUANTITY"] = filled.ToString(CultureInfo.InvariantCulture);
            log.InfoFormat("filling of process order {0}: {1} containers full of {2}, batch {3}, filled quantity of the order {4}",
                call.Str("PI_PROCESS_ORDER"), containers.Count, matnr, batchNumber, order["FILLED_QUANTITY"]);
        }
        #endregion

        #region BATCH LABELS AND ICE BIN CONTENT
        /// <summary>
        /// Prints the batch labels of a container's batch: records the batch, the container and the
        /// user in BATCHLABEL. A container without a batch is refused.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_BATCHLABEL(RfcCall call)
        {
            Dictionary<string, string> container = Container(null, call.Str("PI_CONTAINERID"));
            if (container == null)
            {
                call.Error(messageClass, fillingNoContainer, "Container {0} does not exist", call.Str("PI_CONTAINERID"));
                return;
            }
            Dictionary<string, string> data = ContainerData(container);
            string batchNumber = data == null ? string.Empty : SeedData.Value(data, "BATCHNUMBER");
            if (batchNumber.Equals(string.Empty))
            {
                call.Error(messageClass, fillingNoBatch, "Container {0} has no batch: no batch label to print", SeedData.Value(container, "BARCODE"));
                return;
            }

            Dictionary<string, string> label = new Dictionary<string, string>();
            label["BATCHNUMBER"] = batchNumber;
            label["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
            label["USERID"] = SeedData.Value(call.User, "USERID");
            label["DATE"] = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            seed.Rows("BATCHLABEL").Add(label);
            log.InfoFormat("batch labels of batch {0} printed for container {1}", batchNumber, SeedData.Value(container, "BARCODE"));
        }

        /// <summary>
        /// Lowers the content of a full ice bin to the amount of PI_ICEBINDATA (the goods issue of
        /// PT_ITEM, movement type PI_BWART, takes the difference) and logs the movement.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_REDUCE_QTY(RfcCall call)
        {
            ZMCT_ICEBINDATA icebinData = (ZMCT_ICEBINDATA)call.Values["PI_ICEBINDATA"];
            Dictionary<string, string> container = Container(null, icebinData.CONTAINERID);
            Dictionary<string, string> icebin = container == null ? null : ContainerData(container);
            if (icebin == null || !SeedData.Value(container, "CONTAINERTYPE").Equals("04"))
            {
                call.Error(messageClass, fillingNoContainer, "Ice bin {0} does not exist", icebinData.CONTAINERID);
                return;
            }
            if (!SeedData.Value(container, "STATUS").Equals("02"))
            {
                call.Error(messageClass, fillingNotFull, "Ice bin {0} is not full", SeedData.Value(container, "BARCODE"));
                return;
            }
            decimal amount = SeedData.Decimal(icebin, "ACTUALAMOUNT");
            if (icebinData.ACTUALAMOUNT > amount)
            {
                call.Error(messageClass, fillingTooMuch, "Ice bin {0} holds only {1}", SeedData.Value(container, "BARCODE"), amount.ToString(CultureInfo.InvariantCulture));
                return;
            }

            icebin["ACTUALAMOUNT"] = icebinData.ACTUALAMOUNT.ToString(CultureInfo.InvariantCulture);
            LogMovement(call, container, reduceContentMovement, "CONTENTMATNR=" + SeedData.Value(icebin, "CONTENTMATNR"),
                "AMOUNT=" + (amount - icebinData.ACTUALAMOUNT).ToString(CultureInfo.InvariantCulture), "UNIT=" + SeedData.Value(icebin, "AMOUNTUNIT"),
                "BATCHNUMBER=" + SeedData.Value(icebin, "BATCHNUMBER"));
            log.InfoFormat("content of ice bin {0} reduced from {1} to {2} {3} (movement type {4})", SeedData.Value(container, "BARCODE"),
                amount.ToString(CultureInfo.InvariantCulture), icebin["ACTUALAMOUNT"], SeedData.Value(icebin, "AMOUNTUNIT"), call.Str("PI_BWART"));
        }
        #endregion
    }
}
