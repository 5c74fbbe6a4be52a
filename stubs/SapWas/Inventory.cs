// Stand-in for the SAP function modules of the inventory (stock taking), the container services and
// the container list: the inventory documents of the storage locations with their items, the
// services charged on containers and the container lists.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// Tables: INVENTORY (the documents: IBLNR, GJAHR, PLANT, LGORT, BUDAT, ANZAHL, COUNTED), INVENTORYITEM
    /// (ZMCT_S_INVENTORYITEM by IBLNR), INVENTORY_CONTAINER (what a count recorded: IBLNR, ITEM, CONTAINERID,
    /// BARCODE, RESULT, ERRORCODE), CSERVICE (ZMCT_S_CSERVICE_ITEM_CONTAINER, the services charged on
    /// containers) and CONT_LIST (LISTNUMBER, CONTAINERID, BARCODE, USERID).
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's numbers of the inventory, service and list messages
        private const string inventoryNotExists = "270";
        private const string inventoryCounted = "271";
        private const string containerNotExists = "272";
        private const string materialNotExists = "273";
        private const string noContainers = "274";
        // MOVEMENTSTATUS of a container the app sends with SET_INVENTORY: counted where it belongs
        private const string inventoryCountedStatus = "01";
        #endregion

        #region INVENTORY
        /// <summary>
        /// An inventory document (table INVENTORY by IBLNR and, where the row has one, GJAHR; a row
        /// without GJAHR is the current year's) with its items of the container state and stock type
        /// asked for (INVENTORYITEM); returns the document's error configuration (ANZAHL, the bits
        /// of InventoryError), its storage location and count date. A counted document answers an error.
        /// </summary>
        public void Z_MCT_SOAP_GET_INVENTORY(RfcCall call)
        {
            Dictionary<string, string> document = InventoryDocument(call);
            if (document == null)
                return;

            List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> item in Rows("INVENTORYITEM", "IBLNR", SeedData.Value(document, "IBLNR")))
            {
                if (SeedData.Value(item, "CONTAINERSTATUS").Equals(call.Str("PI_STATUS"))
                    && SeedData.Value(item, "STOCK_TYPE").Equals(call.Str("PI_STOCKTYPE")))
                    items.Add(item);
            }
            call.SetTable("PT_INVENTORYITEM", Make<ZMCT_S_INVENTORYITEM>(items));
            call.Set("PE_IBLNR", SeedData.Value(document, "IBLNR"));
            call.Set("PE_LGORT", SeedData.Value(document, "LGORT"));
            call.Set("PE_BUDAT", SeedData.Value(document, "BUDAT"));
            call.Return = sbyte.Parse(SeedData.Value(document, "ANZAHL"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Records the count of an inventory document: each container sent (INVENTORY_CONTAINER,
        /// COUNTED with MOVEMENTSTATUS 01, else WRONG with its error code) and the mass products'
        /// quantities on their items; each container of an item that stands in the document's plant,
        /// storage location, stock type, state, product and batch but was not counted is MISSING and
        /// gets the INVENTORYMISSED flag, a counted one loses it. The document is then counted.
        /// </summary>
        public void Z_MCT_SOAP_SET_INVENTORY(RfcCall call)
        {
            Dictionary<string, string> document = InventoryDocument(call);
            if (document == null)
                return;
            string number = SeedData.Value(document, "IBLNR");
            List<Dictionary<string, string>> items = Rows("INVENTORYITEM", "IBLNR", number);

            List<Dictionary<string, string>> sent = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_INVENTORYITEM_CONTAINER counted in (ZMCT_S_INVENTORYITEM_CONTAINER[])call.Values["PT_INVENTORYITEM_CONTAINER"])
            {
                Dictionary<string, string> container = Container(null, counted.CONTAINERID);
                if (container == null)
                {
                    call.Error(messageClass, containerNotExists, "Container {0} does not exist", counted.CONTAINERID);
                    return;
                }
                sent.Add(container);
            }

            int index = 0;
            List<string> countedIds = new List<string>();
            List<string> countedBarcodes = new List<string>();
            foreach (ZMCT_S_INVENTORYITEM_CONTAINER counted in (ZMCT_S_INVENTORYITEM_CONTAINER[])call.Values["PT_INVENTORYITEM_CONTAINER"])
            {
                Dictionary<string, string> container = sent[index++];
                bool correct = counted.MOVEMENTSTATUS.Equals(inventoryCountedStatus);
                AddInventoryContainer(number, counted.ITEM, container, correct ? "COUNTED" : "WRONG",
                    correct ? string.Empty : counted.ERRORCODE.ToString(CultureInfo.InvariantCulture));
                container["INVENTORYMISSED"] = string.Empty;
                countedIds.Add(SeedData.Value(container, "CONTAINERID"));
                countedBarcodes.Add(SeedData.Value(container, "BARCODE"));
            }

            List<string> quantities = new List<string>();
            foreach (ZMCT_S_INVENTORYITEM massProduct in (ZMCT_S_INVENTORYITEM[])call.Values["PT_INVENTORYITEM"])
            {
                foreach (Dictionary<string, string> item in items)
                {
                    if (SeedData.Value(item, "ITEM").Equals(massProduct.ITEM))
                    {
                        item["QUANTITY"] = massProduct.QUANTITY.ToString(CultureInfo.InvariantCulture);
                        quantities.Add(massProduct.MATERIAL + " " + item["QUANTITY"]);
                    }
                }
            }

            List<string> missing = new List<string>();
            foreach (Dictionary<string, string> item in items)
            {
                int countedOfItem = 0;
                foreach (Dictionary<string, string> container in ExpectedContainers(document, item))
                {
                    if (countedIds.Contains(SeedData.Value(container, "CONTAINERID")))
                        countedOfItem++;
                    else
                    {
                        AddInventoryContainer(number, SeedData.Value(item, "ITEM"), container, "MISSING", string.Empty);
                        container["INVENTORYMISSED"] = "X";
                        missing.Add(SeedData.Value(container, "BARCODE"));
                    }
                }
                if (countedOfItem > 0)
                    item["QUANTITY"] = countedOfItem.ToString(CultureInfo.InvariantCulture);
            }
            document["COUNTED"] = "X";
            log.InfoFormat("inventory {0} counted: {1} containers counted ({2}), {3} missing ({4}), mass products ({5})", number, countedIds.Count,
                string.Join(" ", countedBarcodes.ToArray()), missing.Count, string.Join(" ", missing.ToArray()), string.Join(", ", quantities.ToArray()));
        }
        #endregion

        #region CONTAINER SERVICES
        /// <summary>
        /// Charges each service material on each container: one row per container and service in
        /// CSERVICE (ZMCT_S_CSERVICE_ITEM_CONTAINER, not yet on a delivery), with the container's
        /// current product and its cylinder number. A service material is a product (PRODUCT) or a
        /// hardware material (HARDWARE). Nothing is posted if a container or material is unknown.
        /// </summary>
        public void Z_MCT_SOAP_ASSIGN_SERVICES(RfcCall call)
        {
            ZMCT_S_MATNR[] services = (ZMCT_S_MATNR[])call.Values["PT_SERVICES"];
            List<Dictionary<string, string>> containers = ListedContainers(call);
            if (containers == null)
                return;
            foreach (ZMCT_S_MATNR service in services)
            {
                if (Find("PRODUCT", "PRODUCTNUMBER", service.MATNR) == null && Find("HARDWARE", "PRODUCTNUMBER", service.MATNR) == null)
                {
                    call.Error(messageClass, materialNotExists, "Material {0} does not exist", service.MATNR);
                    return;
                }
            }

            foreach (Dictionary<string, string> container in containers)
            {
                Dictionary<string, string> data = ContainerData(container);
                foreach (ZMCT_S_MATNR service in services)
                {
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    row["CONT_MATNR"] = SeedData.Value(container, SeedData.Value(container, "STATUS").Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY");
                    row["SERVICE_MATNR"] = service.MATNR;
                    row["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
                    row["BARCODE"] = SeedData.Value(container, "BARCODE");
                    row["CYLNUM"] = data == null ? string.Empty : SeedData.Value(data, "MANUFCYLNUMBER");
                    seed.Rows("CSERVICE").Add(row);
                }
                log.InfoFormat("services {0} assigned to container {1}", string.Join(" ", Array.ConvertAll(services, s => s.MATNR)), SeedData.Value(container, "BARCODE"));
            }
        }
        #endregion

        #region CONTAINER LIST
        /// <summary>
        /// Stores the containers as a list (CONT_LIST) under the next number of the counter
        /// CONT_LIST and returns that number.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_CONT_LIST(RfcCall call)
        {
            List<Dictionary<string, string>> containers = ListedContainers(call);
            if (containers == null)
                return;
            string number = Next("CONT_LIST").ToString("D10", CultureInfo.InvariantCulture);
            List<string> barcodes = new List<string>();
            foreach (Dictionary<string, string> container in containers)
            {
                Dictionary<string, string> row = new Dictionary<string, string>();
                row["LISTNUMBER"] = number;
                row["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
                row["BARCODE"] = SeedData.Value(container, "BARCODE");
                row["USERID"] = SeedData.Value(call.User, "USERID");
                seed.Rows("CONT_LIST").Add(row);
                barcodes.Add(SeedData.Value(container, "BARCODE"));
            }
            call.Return = number;
            log.InfoFormat("container list {0} stored with {1} containers ({2})", number, barcodes.Count, string.Join(" ", barcodes.ToArray()));
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The uncounted inventory document of PI_IBLNR and PI_GJAHR; null, with an error, if there is none.
        /// </summary>
        private Dictionary<string, string> InventoryDocument(RfcCall call)
        {
            string number = call.Str("PI_IBLNR");
            string year = call.Str("PI_GJAHR");
            foreach (Dictionary<string, string> document in Rows("INVENTORY", "IBLNR", number))
            {
                string documentYear = SeedData.Value(document, "GJAHR");
                if (!(documentYear.Equals(string.Empty) ? DateTime.Today.Year.ToString(CultureInfo.InvariantCulture) : documentYear).Equals(year))
                    continue;
                if (SeedData.Value(document, "COUNTED").Equals("X"))
                {
                    call.Error(messageClass, inventoryCounted, "Inventory document {0} is already counted", number);
                    return null;
                }
                return document;
            }
            call.Error(messageClass, inventoryNotExists, "Inventory document {0} of {1} does not exist", number, year);
            return null;
        }

        /// <summary>
        /// The containers an inventory item expects: in the document's plant and storage location,
        /// of the item's stock type, state, product and (if it has one) batch, not flagged for deletion.
        /// </summary>
        private List<Dictionary<string, string>> ExpectedContainers(Dictionary<string, string> document, Dictionary<string, string> item)
        {
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            string status = SeedData.Value(item, "CONTAINERSTATUS");
            string batch = SeedData.Value(item, "BATCH");
            foreach (Dictionary<string, string> container in Rows("CONTAINER", "PLANT", SeedData.Value(document, "PLANT")))
            {
                Dictionary<string, string> data = ContainerData(container);
                if (SeedData.Value(container, "STORAGELOC").Equals(SeedData.Value(document, "LGORT"))
                    && SeedData.Value(container, "STOCKTYPE").Equals(SeedData.Value(item, "STOCK_TYPE"))
                    && SeedData.Value(container, "STATUS").Equals(status)
                    && SeedData.Value(container, status.Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY").Equals(SeedData.Value(item, "MATERIAL"))
                    && (batch.Equals(string.Empty) || (data != null && SeedData.Value(data, "BATCHNUMBER").Equals(batch)))
                    && SeedData.Value(container, "DELETIONFLAG").Equals(string.Empty))
                    result.Add(container);
            }
            return result;
        }

        private void AddInventoryContainer(string number, string item, Dictionary<string, string> container, string result, string errorCode)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            row["IBLNR"] = number;
            row["ITEM"] = item;
            row["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
            row["BARCODE"] = SeedData.Value(container, "BARCODE");
            row["RESULT"] = result;
            row["ERRORCODE"] = errorCode;
            seed.Rows("INVENTORY_CONTAINER").Add(row);
        }

        /// <summary>
        /// The CONTAINER rows of PT_CONTAINER (by barcode, else by id); null, with an error, if one
        /// is unknown or the table is empty.
        /// </summary>
        private List<Dictionary<string, string>> ListedContainers(RfcCall call)
        {
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_CONT_IDENTIFICATION identification in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])
            {
                Dictionary<string, string> container = Container(identification.BARCODE, identification.CONTAINERID);
                if (container == null)
                {
                    call.Error(messageClass, containerNotExists, "Container {0} does not exist", identification.BARCODE + identification.CONTAINERID);
                    return null;
                }
                containers.Add(container);
            }
            if (containers.Count == 0)
            {
                call.Error(messageClass, noContainers, "No containers given");
                return null;
            }
            return containers;
        }
        #endregion
    }
}
