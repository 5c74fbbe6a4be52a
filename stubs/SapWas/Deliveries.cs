// Stand-in for the SAP function modules of the deliveries: read a delivery with its items and
// picked containers, post what the handheld picked, loaded and delivered (the containers go to the
// customer, empties and claims come back into the plant), the current stock, the prices, the
// container services charged with a delivery and the e-signature (the one SOAP function).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The deliveries: tables DELIVERY (ZMCT_S_DELIVERY, with WADAT, the goods issue date, and
    /// SHIPMENT_NUMBER), DELIVERYITEM (ZMCT_S_DELIVERYITEM), DELIVERYITEM_CONTAINER (the picked
    /// containers of an item: DELIVERY_NUMBER, ITEM_NUMBER, CONTAINERID), DELIVERYITEM_MASSPROD
    /// (ZMCT_S_DELIVERYITEM_MASSPROD), STOCK (the quantities of mass products: WERKS, LGORT, MATNR,
    /// CHARG, QUANTITY), PRICE (BUKRS, MATNR, KUNNR, NETPR, WAERS, TAXRATE), CSERVICE
    /// (ZMCT_S_CSERVICE_ITEM_CONTAINER, with HISTFLAG once charged) and ESIGN (the signatures: the
    /// delivery, the user and the picture's file).
    /// STATUS of a delivery: "" initial, 01 picked, 03 loaded, 06 processed.
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's own numbers of ZMCT_MESSAGE
        private const string deliveryNotExists = "030";
        private const string deliveryOfOtherPlant = "031";
        private const string deliveryProcessed = "032";
        private const string noPrice = "033";
        // SET_DELIVERY's actions
        private const string actionPick = "01";
        private const string actionLoad = "03";
        private const string actionCreate = "04";
        private const string actionUpdate = "05";
        private const string actionUnpick = "07";
        // the storage location of the empties a plant takes back (0002 "Leergut" in the seed)
        private const string emptiesStorageLocation = "0002";
        // LOCKTYPE of a container at a customer (LOCKNUMBER the customer)
        private const string customerLock = "01";
        // the first number of the deliveries the stand-in creates
        private const int firstNewDelivery = 80090000;
        #endregion

        #region DELIVERIES
        /// <summary>
        /// A delivery with its items, its picked containers (with their container data) and mass
        /// products, the containers its ship-to customer holds as offline containers (to be taken
        /// back on tour); returns its shipment number. A delivery of another plant than the user's is
        /// refused, unless it is read for unloading (PI_UNLOADING "X"); a processed one (STATUS 06)
        /// is handed back as it is, for the app refuses it itself.
        /// </summary>
        public void Z_MCT_SOAP_GET_DELIVERY(RfcCall call)
        {
            string number = call.Str("PI_DELIVERY_NUMBER");
            Dictionary<string, string> delivery = Delivery(number);
            if (delivery == null)
            {
                call.Error(messageClass, deliveryNotExists, "Delivery {0} does not exist", number);
                return;
            }
            number = SeedData.Value(delivery, "DELIVERY_NUMBER");
            List<Dictionary<string, string>> items = Rows("DELIVERYITEM", "DELIVERY_NUMBER", number);
            string plant = items.Count > 0 ? SeedData.Value(items[0], "WERKS") : string.Empty;
            if (!call.Str("PI_UNLOADING").Equals("X") && !plant.Equals(SeedData.Value(call.User, "PLANT")))
            {
                call.Error(messageClass, deliveryOfOtherPlant, "Delivery {0} belongs to plant {1}", number, plant);
                return;
            }

            List<Dictionary<string, string>> picked = Rows("DELIVERYITEM_CONTAINER", "DELIVERY_NUMBER", number);
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in picked)
            {
                Dictionary<string, string> container = Container(string.Empty, SeedData.Value(row, "CONTAINERID"));
                if (container != null)
                    containers.Add(container);
            }
            call.SetTable("PT_DELIVERY", Make<ZMCT_S_DELIVERY>(new List<Dictionary<string, string>>(new Dictionary<string, string>[] { delivery })));
            call.SetTable("PT_DELIVERYITEM", Make<ZMCT_S_DELIVERYITEM>(items));
            call.SetTable("PT_DELIVERYITEM_CON_ID", Make<ZMCT_S_DELIVERYITEM_CON_ID>(picked));
            call.SetTable("PT_DELIVERYITEM_MASSPROD", Make<ZMCT_S_DELIVERYITEM_MASSPROD>(Rows("DELIVERYITEM_MASSPROD", "DELIVERY_NUMBER", number)));
            call.SetTable("PT_OFFLINE_CONTAINER", CustomerContainers(delivery));
            SetContainerTables(call, containers);
            call.Return = SeedData.Value(delivery, "SHIPMENT_NUMBER");
        }

        /// <summary>
        /// The goods issue date of a delivery (WADAT, else its delivery date).
        /// </summary>
        public void Z_MCT_SOAP_GET_DELIVERY_WADAT(RfcCall call)
        {
            Dictionary<string, string> delivery = Delivery(call.Str("PI_DELIVERY_NUMBER"));
            if (delivery == null)
            {
                call.Error(messageClass, deliveryNotExists, "Delivery {0} does not exist", call.Str("PI_DELIVERY_NUMBER"));
                return;
            }
            string wadat = SeedData.Value(delivery, "WADAT");
            call.Return = wadat.Equals(string.Empty) ? SeedData.Value(delivery, "DELIVERY_DATE") : wadat;
        }

        /// <summary>
        /// Posts the deliveries of PT_DELIVERY by PI_ACTION: 01 records the picked containers and mass
        /// products of the items (STATUS 01), 07 takes them back, 03 loads (STATUS 03, the delivery
        /// date), 05 posts the delivery (STATUS 06): the delivered containers of
        /// PT_DELIVERYITEM_CONTAINER go to the ship-to customer (CUSTOMERNUMBER, and LOCKNUMBER with
        /// LOCKTYPE 01 as the app reads it; they keep STORAGELOC and STOCKTYPE, which the app reads on a
        /// container at a customer: a return item takes it by its LGORT), those of return items come empty into the item's plant
        /// (its receiving storage location, else the empties'), those of claim items into claimed
        /// stock (an external return of theirs is processed); the items take their delivered quantities, the container services their delivery. 04 creates a delivery (a new number,
        /// handed back in PT_DELIVERY with UPDATEFLAG "I") and posts it as 05 does; so does 05 with a
        /// delivery of UPDATEFLAG "I" (a claim made offline, under its own number).
        /// </summary>
        public void Z_MCT_SOAP_SET_DELIVERY(RfcCall call)
        {
            string action = call.Str("PI_ACTION");
            ZMCT_S_DELIVERY[] deliveries = (ZMCT_S_DELIVERY[])call.Values["PT_DELIVERY"];
            ZMCT_S_DELIVERYITEM[] items = (ZMCT_S_DELIVERYITEM[])call.Values["PT_DELIVERYITEM"];
            ZMCT_S_DELIVERYITEM_CONTAINER[] containers = (ZMCT_S_DELIVERYITEM_CONTAINER[])call.Values["PT_DELIVERYITEM_CONTAINER"];
            ZMCT_S_DELIVERYITEM_MASSPROD[] massProducts = (ZMCT_S_DELIVERYITEM_MASSPROD[])call.Values["PT_DELIVERYITEM_MASSPROD"];

            // check first, so that a refused call changes nothing
            foreach (ZMCT_S_DELIVERY sent in deliveries)
            {
                Dictionary<string, string> delivery = Delivery(sent.DELIVERY_NUMBER);
                if (delivery == null && !(action.Equals(actionCreate) && sent.DELIVERY_NUMBER.Equals(string.Empty)) && !sent.UPDATEFLAG.Equals("I"))
                {
                    call.Error(messageClass, deliveryNotExists, "Delivery {0} does not exist", sent.DELIVERY_NUMBER);
                    return;
                }
                if (delivery != null && SeedData.Value(delivery, "STATUS").Equals("06"))
                {
                    call.Error(messageClass, deliveryProcessed, "Delivery {0} is already processed", sent.DELIVERY_NUMBER);
                    return;
                }
            }

            foreach (ZMCT_S_DELIVERY sent in deliveries)
            {
                Dictionary<string, string> delivery = Delivery(sent.DELIVERY_NUMBER);
                string sentNumber = sent.DELIVERY_NUMBER;
                if (delivery == null)
                {
                    // a claim made offline comes with the number of its paper document
                    if (sent.DELIVERY_NUMBER.Equals(string.Empty))
                        sent.DELIVERY_NUMBER = (firstNewDelivery + Next("DELIVERY")).ToString(CultureInfo.InvariantCulture);
                    sent.UPDATEFLAG = "I";
                    delivery = RfcCodec.Row(sent);
                    seed.Rows("DELIVERY").Add(delivery);
                    log.InfoFormat("delivery {0} created for customer {1}", sent.DELIVERY_NUMBER, sent.SHIPTO_PARTY);
                }
                string number = SeedData.Value(delivery, "DELIVERY_NUMBER");
                // the items and containers of a created delivery come without a number
                Predicate<string> ofDelivery = delegate(string itemDelivery) { return SameNumber(itemDelivery, sentNumber) || SameNumber(itemDelivery, number)
                    || string.IsNullOrEmpty(itemDelivery) && (deliveries.Length == 1 || string.IsNullOrEmpty(sentNumber)); };

                switch (action)
                {
                    case actionPick:
                        Pick(delivery, Array.FindAll(items, i => ofDelivery(i.DELIVERY_NUMBER)), Array.FindAll(containers, c => ofDelivery(c.DELIVERY_NUMBER)),
                            Array.FindAll(massProducts, m => ofDelivery(m.DELIVERY_NUMBER)));
                        break;
                    case actionUnpick:
                        seed.Rows("DELIVERYITEM_CONTAINER").RemoveAll(row => SeedData.Value(row, "DELIVERY_NUMBER").Equals(number));
                        seed.Rows("DELIVERYITEM_MASSPROD").RemoveAll(row => SeedData.Value(row, "DELIVERY_NUMBER").Equals(number));
                        delivery["STATUS"] = string.Empty;
                        log.InfoFormat("delivery {0} unpicked", number);
                        break;
                    case actionLoad:
                        delivery["STATUS"] = "03";
                        delivery["DELIVERY_DATE"] = sent.DELIVERY_DATE;
                        log.InfoFormat("delivery {0} loaded, delivery date {1}", number, sent.DELIVERY_DATE);
                        break;
                    case actionCreate:
                    case actionUpdate:
                        Post(call, delivery, Array.FindAll(items, i => ofDelivery(i.DELIVERY_NUMBER)), Array.FindAll(containers, c => ofDelivery(c.DELIVERY_NUMBER)),
                            Array.FindAll(massProducts, m => ofDelivery(m.DELIVERY_NUMBER)));
                        break;
                    default:
                        log.WarnFormat("delivery {0}: action {1} changes nothing", number, action);
                        break;
                }
            }
        }

        /// <summary>
        /// The stock of a product in a plant (and storage location, and batch, if given): the count
        /// of its containers there in free stock, not at a customer: full ones of a full product,
        /// empty ones of an empty product; and the quantity of a mass product in table STOCK.
        /// </summary>
        public void Z_MCT_SOAP_GET_CURRENT_STOCK(RfcCall call)
        {
            string product = call.Str("PI_MATNR");
            decimal stock = 0;
            foreach (Dictionary<string, string> container in Rows("CONTAINER", "PLANT", call.Str("PI_WERKS")))
            {
                bool full = SeedData.Value(container, "STATUS").Equals("02");
                Dictionary<string, string> data = ContainerData(container);
                if (SeedData.Value(container, full ? "MATNR_FULL" : "MATNR_EMPTY").Equals(product)
                    && Matches(container, "STORAGELOC", call.Str("PI_LGORT")) && SeedData.Value(container, "STOCKTYPE").Equals("1")
                    && SeedData.Value(container, "LOCKNUMBER").Equals(string.Empty) && SeedData.Value(container, "DELETIONFLAG").Equals(string.Empty)
                    && (call.Str("PI_CHARG").Equals(string.Empty) || (data != null && Matches(data, "BATCHNUMBER", call.Str("PI_CHARG")))))
                    stock++;
            }
            foreach (Dictionary<string, string> row in Rows("STOCK", "WERKS", call.Str("PI_WERKS")))
            {
                if (SeedData.Value(row, "MATNR").Equals(product) && Matches(row, "LGORT", call.Str("PI_LGORT")) && Matches(row, "CHARG", call.Str("PI_CHARG")))
                    stock += SeedData.Decimal(row, "QUANTITY");
            }
            call.Return = stock;
        }

        /// <summary>
        /// Prices the delivered quantities of the items from the price table (a price of the sold-to
        /// customer before the general one): net, tax and gross value, the currency as return value.
        /// </summary>
        public void Z_MCT_SOAP_GET_PRICING(RfcCall call)
        {
            ZMCT_S_DELIVERY delivery = (ZMCT_S_DELIVERY)call.Values["PI_DELIVERYDATA"];
            decimal net = 0;
            decimal tax = 0;
            string currency = string.Empty;
            foreach (ZMCT_S_DELIVERYITEM item in (ZMCT_S_DELIVERYITEM[])call.Values["PT_DELIVERYITEM"])
            {
                if (item.QUANTITY_ACTUAL == 0)
                    continue;
                List<Dictionary<string, string>> prices = ForCompany("PRICE", SeedData.Value(call.User, "COMPANYCODE")).FindAll(row => SeedData.Value(row, "MATNR").Equals(item.MATNR));
                Dictionary<string, string> price = prices.Find(row => SeedData.Value(row, "KUNNR").Equals(delivery.SOLDTO_PARTY))
                    ?? prices.Find(row => SeedData.Value(row, "KUNNR").Equals(string.Empty));
                if (price == null)
                {
                    call.Error(messageClass, noPrice, "No price for material {0}", item.MATNR);
                    return;
                }
                decimal value = item.QUANTITY_ACTUAL * SeedData.Decimal(price, "NETPR");
                net += value;
                tax += Math.Round(value * SeedData.Decimal(price, "TAXRATE") / 100, 2, MidpointRounding.AwayFromZero);
                currency = SeedData.Value(price, "WAERS");
            }
            call.Set("PE_NETPR", net);
            call.Set("PE_TAX", tax);
            call.Set("PE_GROSSPR", net + tax);
            call.Return = currency;
            log.InfoFormat("delivery {0} of customer {1} priced: net {2}, tax {3} {4}", delivery.DELIVERY_NUMBER, delivery.SOLDTO_PARTY, net, tax, currency);
        }
        #endregion

        #region CONTAINER SERVICES
        /// <summary>
        /// The services of the containers (PT_CONTAINER) that are not yet charged (CSERVICE rows without
        /// HISTFLAG), of the user's plant with PI_BY_PLANT "X"; and their quantities per service product.
        /// </summary>
        public void Z_MCT_SOAP_GET_CSERVICE_QTY(RfcCall call)
        {
            List<Dictionary<string, string>> services = OpenServices(call);
            List<ZMCT_S_MATNR_MASSPROD_QUAN> quantities = new List<ZMCT_S_MATNR_MASSPROD_QUAN>();
            foreach (Dictionary<string, string> service in services)
            {
                string product = SeedData.Value(service, "SERVICE_MATNR");
                ZMCT_S_MATNR_MASSPROD_QUAN quantity = quantities.Find(q => q.MATNR.Equals(product));
                if (quantity == null)
                {
                    quantity = new ZMCT_S_MATNR_MASSPROD_QUAN();
                    quantity.MATNR = product;
                    quantity.UNIT = SeedData.Value(Find("PRODUCT", "PRODUCTNUMBER", product) ?? new Dictionary<string, string>(), "SALESUNIT");
                    quantity.BATCHNUMBER = string.Empty;
                    quantities.Add(quantity);
                }
                quantity.QUANTITY++;
            }
            call.SetTable("PT_CSERVICE_ITEM_CONTAINER", Make<ZMCT_S_CSERVICE_ITEM_CONTAINER>(services));
            call.SetTable("PT_MASSPROD_QUAN", quantities);
        }

        /// <summary>
        /// Charges the open services of the containers (PT_CONTAINER) with the delivery PI_VBELN: they
        /// take its number and the history flag PI_FLAG, so they are no longer open.
        /// </summary>
        public void Z_MCT_SOAP_SET_CSERVICE_HIST(RfcCall call)
        {
            List<Dictionary<string, string>> services = OpenServices(call);
            foreach (Dictionary<string, string> service in services)
            {
                if (SeedData.Value(service, "VBELN").Equals(string.Empty))
                    service["VBELN"] = call.Str("PI_VBELN");
                service["HISTFLAG"] = call.Str("PI_FLAG");
            }
            log.InfoFormat("{0} container services charged with delivery {1} (flag {2})", services.Count, call.Str("PI_VBELN"), call.Str("PI_FLAG"));
        }
        #endregion

        #region E-SIGNATURE
        /// <summary>
        /// Stores the signature (the picture of the signed delivery note) under the delivery number:
        /// ESign/&lt;delivery&gt;.jpg beside the stand-in, and a row of ESIGN.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_ESIGN(EsignCall call)
        {
            Dictionary<string, string> user;
            if (!sessions.TryGetValue(call.PI_SESSIONID ?? string.Empty, out user))
            {
                call.PT_RETURN = new SapWasOriginSOAP.BAPIRET2[] { EsignError(sessionNotExists, "Session " + call.PI_SESSIONID + " does not exist") };
                return;
            }
            if (Delivery(call.PI_DELIVERY) == null)
            {
                call.PT_RETURN = new SapWasOriginSOAP.BAPIRET2[] { EsignError(deliveryNotExists, "Delivery " + call.PI_DELIVERY + " does not exist") };
                return;
            }
            Dictionary<string, string> signature = Find("ESIGN", "DELIVERY_NUMBER", call.PI_DELIVERY);
            if (signature == null)
            {
                signature = new Dictionary<string, string>();
                seed.Rows("ESIGN").Add(signature);
            }
            // the picture as the app sends it (AESign saves it as JPEG), in ESign beside the stand-in
            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ESign"), call.PI_DELIVERY + ".jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, call.PI_SIGNATURE ?? new byte[0]);
            signature["DELIVERY_NUMBER"] = call.PI_DELIVERY;
            signature["USERID"] = SeedData.Value(user, "USERID");
            signature["FILE"] = file;
            call.PT_RETURN = new SapWasOriginSOAP.BAPIRET2[0];
            log.InfoFormat("signature of delivery {0} stored: {1} bytes in {2}", call.PI_DELIVERY, (call.PI_SIGNATURE ?? new byte[0]).Length, file);
        }

        /// <summary>
        /// Answers a SOAP request of the app's SapWasOriginSOAP.RfcService (its only function,
        /// COMPLETE_ESIGN): reads the call out of the envelope's body and writes the response envelope.
        /// </summary>
        public string AnswerSoap(string request)
        {
            EsignCall call;
            using (XmlReader reader = XmlReader.Create(new StringReader(request)))
            {
                reader.ReadToDescendant("Z_MCT_SOAP_COMPLETE_ESIGN", EsignCall.Namespace);
                call = (EsignCall)new XmlSerializer(typeof(EsignCall)).Deserialize(reader);
            }
            Z_MCT_SOAP_COMPLETE_ESIGN(call);

            EsignResponse response = new EsignResponse();
            response.PT_RETURN = call.PT_RETURN;
            StringWriter text = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            // the answer goes out in UTF-8, not in the string's UTF-16
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                new XmlSerializer(typeof(EsignResponse)).Serialize(writer, response);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }
        #endregion

        #region DELIVERY HELPERS
        /// <summary>
        /// The delivery of the number (leading zeros aside), null if there is none.
        /// </summary>
        private Dictionary<string, string> Delivery(string number)
        {
            if (string.IsNullOrEmpty(number))
                return null;
            return seed.Rows("DELIVERY").Find(row => SameNumber(SeedData.Value(row, "DELIVERY_NUMBER"), number));
        }

        /// <summary>
        /// Records the picked containers and mass products of the delivery's items (they replace what
        /// was picked before) and the items' quantities; the delivery is picked.
        /// </summary>
        private void Pick(Dictionary<string, string> delivery, ZMCT_S_DELIVERYITEM[] items, ZMCT_S_DELIVERYITEM_CONTAINER[] containers, ZMCT_S_DELIVERYITEM_MASSPROD[] massProducts)
        {
            string number = SeedData.Value(delivery, "DELIVERY_NUMBER");
            seed.Rows("DELIVERYITEM_CONTAINER").RemoveAll(row => SeedData.Value(row, "DELIVERY_NUMBER").Equals(number));
            seed.Rows("DELIVERYITEM_MASSPROD").RemoveAll(row => SeedData.Value(row, "DELIVERY_NUMBER").Equals(number));
            StoreItems(number, items);
            foreach (ZMCT_S_DELIVERYITEM_CONTAINER sent in containers)
            {
                Dictionary<string, string> container = Container(sent.BARCODE, string.Empty);
                if (container == null)
                    continue;
                Dictionary<string, string> row = new Dictionary<string, string>();
                row["DELIVERY_NUMBER"] = number;
                row["ITEM_NUMBER"] = sent.ITEM_NUMBER;
                row["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
                seed.Rows("DELIVERYITEM_CONTAINER").Add(row);
            }
            foreach (ZMCT_S_DELIVERYITEM_MASSPROD sent in massProducts)
            {
                Dictionary<string, string> row = RfcCodec.Row(sent);
                row["DELIVERY_NUMBER"] = number;
                seed.Rows("DELIVERYITEM_MASSPROD").Add(row);
            }
            delivery["STATUS"] = "01";
            log.InfoFormat("delivery {0} picked: {1} containers, {2} mass products", number, containers.Length, massProducts.Length);
        }

        /// <summary>
        /// Posts a delivery: its items' quantities, the delivered containers to the customer or back
        /// into the plant by their item's type, the mass products and container services; the
        /// delivery is processed.
        /// </summary>
        private void Post(RfcCall call, Dictionary<string, string> delivery, ZMCT_S_DELIVERYITEM[] items, ZMCT_S_DELIVERYITEM_CONTAINER[] containers, ZMCT_S_DELIVERYITEM_MASSPROD[] massProducts)
        {
            string number = SeedData.Value(delivery, "DELIVERY_NUMBER");
            string customer = SeedData.Value(delivery, "SHIPTO_PARTY");
            StoreItems(number, items);
            int delivered = 0;
            int returned = 0;
            foreach (ZMCT_S_DELIVERYITEM_CONTAINER sent in containers)
            {
                Dictionary<string, string> container = Container(sent.BARCODE, string.Empty);
                Dictionary<string, string> item = Rows("DELIVERYITEM", "DELIVERY_NUMBER", number).Find(row => SeedData.Value(row, "ITEM_NUMBER").Equals(sent.ITEM_NUMBER));
                if (container == null || item == null)
                {
                    log.WarnFormat("delivery {0}: container {1} of item {2} unknown, not posted", number, sent.BARCODE, sent.ITEM_NUMBER);
                    continue;
                }
                string itemType = SeedData.Value(item, "ITEM_TYPE");
                string movementType;
                if (IsReturnItem(itemType) || IsClaimItem(itemType))
                {
                    container["PLANT"] = SeedData.Value(item, "WERKS");
                    container["STORAGELOC"] = TakeBackStorageLocation(item);
                    container["LOCKNUMBER"] = string.Empty;
                    container["LOCKTYPE"] = string.Empty;
                    container["CUSTOMERNUMBER"] = string.Empty;
                    if (IsClaimItem(itemType))
                    {
                        container["STOCKTYPE"] = "4";
                        movementType = "655";
                    }
                    else
                    {
                        container["STATUS"] = "01";
                        container["STOCKTYPE"] = "1";
                        movementType = "651";
                    }
                    ProcessReturnExt(container);
                    returned++;
                }
                else if (Find("PLANT", "WERKS", customer) != null)
                {
                    // a stock transfer: the containers go to the receiving plant
                    container["PLANT"] = customer;
                    movementType = "641";
                    delivered++;
                }
                else
                {
                    container["LOCKNUMBER"] = customer;
                    container["LOCKTYPE"] = customerLock;
                    container["CUSTOMERNUMBER"] = customer;
                    movementType = "601";
                    delivered++;
                }
                LogMovement(call, container, movementType, "DELIVERYNUMBER=" + number, "DELIVERYITEM=" + sent.ITEM_NUMBER);
                // a created delivery keeps its containers as those of its items
                if (!seed.Rows("DELIVERYITEM_CONTAINER").Exists(row => SeedData.Value(row, "DELIVERY_NUMBER").Equals(number) && SeedData.Value(row, "CONTAINERID").Equals(SeedData.Value(container, "CONTAINERID"))))
                    seed.Rows("DELIVERYITEM_CONTAINER").Add(new Dictionary<string, string> { { "DELIVERY_NUMBER", number }, { "ITEM_NUMBER", sent.ITEM_NUMBER }, { "CONTAINERID", SeedData.Value(container, "CONTAINERID") } });
            }
            foreach (ZMCT_S_DELIVERYITEM_MASSPROD sent in massProducts)
            {
                Dictionary<string, string> row = RfcCodec.Row(sent);
                row["DELIVERY_NUMBER"] = number;
                seed.Rows("DELIVERYITEM_MASSPROD").Add(row);
                Dictionary<string, string> item = Rows("DELIVERYITEM", "DELIVERY_NUMBER", number).Find(i => SeedData.Value(i, "ITEM_NUMBER").Equals(sent.ITEM_NUMBER));
                Dictionary<string, string> stock = item == null ? null : seed.Rows("STOCK").Find(r => SeedData.Value(r, "WERKS").Equals(SeedData.Value(item, "WERKS"))
                    && SeedData.Value(r, "LGORT").Equals(SeedData.Value(item, "LGORT")) && SeedData.Value(r, "MATNR").Equals(SeedData.Value(item, "MATNR"))
                    && SeedData.Value(r, "CHARG").Equals(sent.BATCHNUMBER));
                if (stock != null)
                {
                    bool back = IsReturnItem(SeedData.Value(item, "ITEM_TYPE")) || IsClaimItem(SeedData.Value(item, "ITEM_TYPE"));
                    stock["QUANTITY"] = (SeedData.Decimal(stock, "QUANTITY") + (back ? sent.QUANTITY_DELIVERED : -sent.QUANTITY_DELIVERED)).ToString(CultureInfo.InvariantCulture);
                    log.InfoFormat("stock of {0} batch {1} in {2}/{3}: {4}", SeedData.Value(stock, "MATNR"), sent.BATCHNUMBER,
                        SeedData.Value(stock, "WERKS"), SeedData.Value(stock, "LGORT"), stock["QUANTITY"]);
                }
            }
            object services;
            call.Values.TryGetValue("PT_CSERVICE_ITEM_CONTAINER", out services); // SET_SHIPMENT has none
            foreach (ZMCT_S_CSERVICE_ITEM_CONTAINER sent in (ZMCT_S_CSERVICE_ITEM_CONTAINER[])services ?? new ZMCT_S_CSERVICE_ITEM_CONTAINER[0])
            {
                Dictionary<string, string> service = seed.Rows("CSERVICE").Find(row => SeedData.Value(row, "CONTAINERID").Equals(sent.CONTAINERID)
                    && SeedData.Value(row, "SERVICE_MATNR").Equals(sent.SERVICE_MATNR) && SeedData.Value(row, "VBELN").Equals(string.Empty));
                if (service != null)
                {
                    service["VBELN"] = number;
                    service["POSNR"] = sent.POSNR;
                }
            }
            delivery["STATUS"] = "06";
            log.InfoFormat("delivery {0} posted for customer {1}: {2} containers delivered, {3} taken back, {4} mass products",
                number, customer, delivered, returned, massProducts.Length);
        }

        /// <summary>
        /// Takes the quantities of the delivery's items sent; an item the delivery lacks (one the
        /// handheld added) becomes one of its items.
        /// </summary>
        private void StoreItems(string number, ZMCT_S_DELIVERYITEM[] items)
        {
            foreach (ZMCT_S_DELIVERYITEM sent in items)
            {
                Dictionary<string, string> item = Rows("DELIVERYITEM", "DELIVERY_NUMBER", number).Find(row => SeedData.Value(row, "ITEM_NUMBER").Equals(sent.ITEM_NUMBER));
                if (item == null)
                {
                    item = RfcCodec.Row(sent);
                    item["DELIVERY_NUMBER"] = number;
                    if (SeedData.Value(item, "WERKS").Equals(string.Empty))
                        item["WERKS"] = SeedData.Value(Delivery(number), "VSTEL"); // an item added offline names no plant
                    seed.Rows("DELIVERYITEM").Add(item);
                }
                item["QUANTITY_ACTUAL"] = RfcCodec.Row(sent)["QUANTITY_ACTUAL"];
            }
        }

        /// <summary>
        /// Where an item takes containers back: its receiving storage location, else its storage
        /// location; an item of containers that were at the customer has neither (the app creates
        /// such items for what it takes back): the empties storage location.
        /// </summary>
        private static string TakeBackStorageLocation(Dictionary<string, string> item)
        {
            foreach (string field in new string[] { "RECEIVING_STORLOC", "LGORT" })
            {
                if (!SeedData.Value(item, field).Equals(string.Empty))
                    return SeedData.Value(item, field);
            }
            return emptiesStorageLocation;
        }

        /// <summary>
        /// The open container services (not charged yet) of the containers of PT_CONTAINER; with
        /// PI_BY_PLANT "X" only of the containers of the user's plant.
        /// </summary>
        private List<Dictionary<string, string>> OpenServices(RfcCall call)
        {
            List<Dictionary<string, string>> services = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_CONT_IDENTIFICATION ident in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])
            {
                Dictionary<string, string> container = Container(ident.BARCODE, ident.CONTAINERID);
                if (container == null || (call.Str("PI_BY_PLANT").Equals("X") && !SeedData.Value(container, "PLANT").Equals(SeedData.Value(call.User, "PLANT"))))
                    continue;
                services.AddRange(Rows("CSERVICE", "CONTAINERID", SeedData.Value(container, "CONTAINERID"))
                    .FindAll(row => SeedData.Value(row, "HISTFLAG").Equals(string.Empty)));
            }
            return services;
        }

        /// <summary>
        /// Two delivery numbers are the same one, leading zeros aside.
        /// </summary>
        private static bool SameNumber(string number, string other)
        {
            return !string.IsNullOrEmpty(number) && !string.IsNullOrEmpty(other) && number.TrimStart('0').Equals(other.TrimStart('0'));
        }

        /// <summary>
        /// An item that takes containers back (DeliveryItem.IsAnyReturn).
        /// </summary>
        private static bool IsReturnItem(string itemType)
        {
            return Array.IndexOf(new string[] { "LAN", "ZNLR", "ZDEP", "ZZLA" }, itemType) >= 0;
        }

        /// <summary>
        /// An item of claimed containers (DeliveryItem.IsClaim).
        /// </summary>
        private static bool IsClaimItem(string itemType)
        {
            return Array.IndexOf(new string[] { "REN", "RENN", "ZITR", "REX", "YREC", "KAN" }, itemType) >= 0;
        }

        private static SapWasOriginSOAP.BAPIRET2 EsignError(string number, string text)
        {
            SapWasOriginSOAP.BAPIRET2 message = new SapWasOriginSOAP.BAPIRET2();
            message.TYPE = "E";
            message.ID = messageClass;
            message.NUMBER = number;
            message.MESSAGE = text;
            message.SYSTEM = "SAPWAS";
            return message;
        }
        #endregion
    }

    /// <summary>
    /// The request element of COMPLETE_ESIGN as the app's SOAP proxy writes it.
    /// </summary>
    [XmlRoot("Z_MCT_SOAP_COMPLETE_ESIGN", Namespace = EsignCall.Namespace)]
    public class EsignCall
    {
        /// <summary>
        /// The namespace of the SAP RFC functions' elements
        /// </summary>
        public const string Namespace = "urn:sap-com:document:sap:rfc:functions";

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PI_DELIVERY;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PI_SESSIONID;

        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "base64Binary")]
        public byte[] PI_SIGNATURE;

        [XmlArray(Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem("item", Form = XmlSchemaForm.Unqualified, IsNullable = false)]
        public SapWasOriginSOAP.BAPIRET2[] PT_RETURN;
    }

    /// <summary>
    /// The response element of COMPLETE_ESIGN as the app's SOAP proxy reads it.
    /// </summary>
    [XmlRoot("Z_MCT_SOAP_COMPLETE_ESIGN.Response", Namespace = EsignCall.Namespace)]
    public class EsignResponse
    {
        [XmlArray(Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem("item", Form = XmlSchemaForm.Unqualified, IsNullable = false)]
        public SapWasOriginSOAP.BAPIRET2[] PT_RETURN;
    }
}
