// Stand-in for the SAP function modules of the container table (ZMCT_CONTAINDATA with its type
// tables, the aggregation of bundles and pallets, the movement log) and the generic goods movement
// COMPLETE_SORTING, which every job that moves containers posts; and the company texts.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The containers: tables CONTAINER (ZMCT_CONTAINDATA), CYLINDER, BUNDLE, PALLET, ICEBIN (their
    /// ZMCT_*DATA by CONTAINERID), CONTENT (BARCODE_SUPER, BARCODE_SUB: the cylinders of a bundle or
    /// pallet), CHECKRESULT, CONT_MSG and MOVEMENT (the movement log). A container read by a session
    /// is locked for it until the session unlocks it or ends.
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // ZMCT_MESSAGE numbers of the containers the app tells apart (ErrorType)
        private const string containerLocked = "016";
        private const string containerIdNotFound = "012";
        private const string barcodeNotFound = "013";
        private const string noIdOrBarcode = "014";
        // the stand-in's own numbers
        private const string barcodeExists = "019";
        private const string wrongPlace = "020";
        private const string accountAssignmentMissing = "021";
        // object type "container" of ERROR_OBJECT_LOCKED
        private const string objectContainer = "001";
        #endregion

        #region MEMBER VARS
        // locks: container id to the session that read it
        private readonly Dictionary<string, string> locks = new Dictionary<string, string>();
        // counters by name: container ids, movements, material documents …
        private readonly Dictionary<string, int> counters = new Dictionary<string, int>();
        #endregion

        #region CONTAINERS
        /// <summary>
        /// The containers of PT_CONT_IDENTIFICATION (by barcode or id); with PI_AGGREGATION "X", and
        /// always for a cylinder, the bundle or pallet of each together with all its cylinders, and always
        /// a pallet's own cylinders; with PI_LAST_MOVEMENT "X" their last movements. Each container is
        /// locked for the session. Returns the id of the first.
        /// </summary>
        public void Z_MCT_SOAP_GET_CONTAINERS(RfcCall call)
        {
            string sessionId = call.Str("PI_SESSIONID");
            List<Dictionary<string, string>> found = new List<Dictionary<string, string>>();
            foreach (ZMCT_S_CONT_IDENTIFICATION ident in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONT_IDENTIFICATION"])
            {
                Dictionary<string, string> container = Container(ident.BARCODE, ident.CONTAINERID);
                if (container == null)
                {
                    if (string.IsNullOrEmpty(ident.BARCODE) && string.IsNullOrEmpty(ident.CONTAINERID))
                        call.Error(messageClass, noIdOrBarcode, "Enter a container id or a barcode");
                    else if (string.IsNullOrEmpty(ident.BARCODE))
                        call.Error(messageClass, containerIdNotFound, "Container {0} not found", ident.CONTAINERID);
                    else
                        call.Error(messageClass, barcodeNotFound, "No container with barcode {0}", ident.BARCODE);
                    return;
                }
                if (!found.Contains(container))
                    found.Add(container);
            }
            if (found.Count == 0)
            {
                call.Error(messageClass, noIdOrBarcode, "Enter a container id or a barcode");
                return;
            }

            string first = SeedData.Value(found[0], "CONTAINERID");
            // a cylinder always comes with its bundle or pallet: the scanning jobs ask what to do with it;
            // a pallet with its cylinders: the filling's palletising asks about them
            foreach (Dictionary<string, string> container in new List<Dictionary<string, string>>(found))
            {
                if (call.Str("PI_AGGREGATION").Equals("X") || SeedData.Value(container, "CONTAINERTYPE").Equals("01")
                    || SeedData.Value(container, "CONTAINERTYPE").Equals("03"))
                {
                    foreach (Dictionary<string, string> member in Aggregate(container))
                    {
                        if (!found.Contains(member))
                            found.Add(member);
                    }
                }
            }

            foreach (Dictionary<string, string> container in found)
            {
                string id = SeedData.Value(container, "CONTAINERID");
                string holder;
                if (locks.TryGetValue(id, out holder) && !holder.Equals(sessionId) && sessions.ContainsKey(holder))
                {
                    call.Error(messageClass, containerLocked, "Container {0} is locked by {1}", SeedData.Value(container, "BARCODE"), objectContainer,
                        SeedData.Value(sessions[holder], "USERID"));
                    return;
                }
            }
            foreach (Dictionary<string, string> container in found)
                locks[SeedData.Value(container, "CONTAINERID")] = sessionId;

            SetContainerTables(call, found);
            List<ZMCT_S_CONT_MSG_SOAP> messages = new List<ZMCT_S_CONT_MSG_SOAP>();
            List<ZMCT_MOVEMENT> movements = new List<ZMCT_MOVEMENT>();
            foreach (Dictionary<string, string> container in found)
            {
                string id = SeedData.Value(container, "CONTAINERID");
                messages.AddRange(Make<ZMCT_S_CONT_MSG_SOAP>(Rows("CONT_MSG", "CONTAINERID", id)));
                List<Dictionary<string, string>> history = Rows("MOVEMENT", "CONTAINERID", id);
                if (call.Str("PI_LAST_MOVEMENT").Equals("X") && history.Count > 0)
                    movements.Add(RfcCodec.Make<ZMCT_MOVEMENT>(history[history.Count - 1]));
            }
            call.SetTable("PT_CONT_MSG", messages);
            call.SetTable("PT_MOVEMENT", movements);
            call.Return = first;
        }

        /// <summary>
        /// Creates or updates a container with its type data; a new one (CONTAINERID empty) gets an
        /// id, which PT_CONTAINDATA hands back. One sent without a full product (Master data creates a
        /// cylinder of its empty product) is of its empty product alone, as the seed's pallets are. The
        /// cylinders of a bundle or pallet are exactly those of PT_CONCONTENT_BC; a cylinder put on it
        /// leaves any other.
        /// </summary>
        public void Z_MCT_SOAP_SET_CONTAINERS(RfcCall call)
        {
            ZMCT_CONTAINDATA[] containData = (ZMCT_CONTAINDATA[])call.Values["PT_CONTAINDATA"];
            foreach (ZMCT_CONTAINDATA data in containData)
            {
                if (data.MATNR_FULL.Equals(string.Empty))
                    data.MATNR_FULL = data.MATNR_EMPTY;
                Dictionary<string, string> container = Container(string.Empty, data.CONTAINERID);
                Dictionary<string, string> sameBarcode = Container(data.BARCODE, string.Empty);
                if (sameBarcode != null && sameBarcode != container)
                {
                    call.Error(messageClass, barcodeExists, "Barcode {0} belongs to another container", data.BARCODE);
                    return;
                }
                if (container == null)
                {
                    data.CONTAINERID = Next("CONTAINER").ToString("9000000000");
                    container = new Dictionary<string, string>();
                    seed.Rows("CONTAINER").Add(container);
                    Store(container, RfcCodec.Row(data));
                    LogMovement(call, container, "CREATE");
                }
                else
                {
                    Store(container, RfcCodec.Row(data));
                    LogMovement(call, container, "CHANGE");
                }
            }

            string id = containData.Length > 0 ? containData[0].CONTAINERID : string.Empty;
            StoreData(call, "PT_CYLINDDATA", "CYLINDER", id);
            StoreData(call, "PT_BUNDLEDATA", "BUNDLE", id);
            StoreData(call, "PT_PALLETDATA", "PALLET", id);
            StoreData(call, "PT_ICEBINDATA", "ICEBIN", id);

            Dictionary<string, string> saved = Container(string.Empty, id);
            string type = saved == null ? string.Empty : SeedData.Value(saved, "CONTAINERTYPE");
            if (type.Equals("02") || type.Equals("03"))
            {
                string super = SeedData.Value(saved, "BARCODE");
                seed.Rows("CONTENT").RemoveAll(row => SeedData.Value(row, "BARCODE_SUPER").Equals(super));
                foreach (ZMCT_S_CONCONTENT_BC content in (ZMCT_S_CONCONTENT_BC[])call.Values["PT_CONCONTENT_BC"])
                {
                    seed.Rows("CONTENT").RemoveAll(other => SeedData.Value(other, "BARCODE_SUB").Equals(content.BARCODE_SUB));
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    row["BARCODE_SUPER"] = super;
                    row["BARCODE_SUB"] = content.BARCODE_SUB;
                    seed.Rows("CONTENT").Add(row);
                }
                log.InfoFormat("container {0} holds {1}", super, string.Join(" ", Members(super).ConvertAll(m => SeedData.Value(m, "BARCODE")).ToArray()));
            }
            call.Set("PT_CONTAINDATA", containData);
        }

        /// <summary>
        /// Corrects containers (state, product, place) as the client sends them; unless
        /// PI_NO_DEAGGREGATION is "X" each leaves its bundle or pallet, and a bundle or pallet its cylinders.
        /// </summary>
        public void Z_MCT_SOAP_CORRECT_CONTAINERS(RfcCall call)
        {
            foreach (ZMCT_CONTAINDATA data in (ZMCT_CONTAINDATA[])call.Values["PT_CONTAINDATA"])
            {
                Dictionary<string, string> container = Container(data.BARCODE, data.CONTAINERID);
                if (container == null)
                {
                    call.Error(messageClass, barcodeNotFound, "No container with barcode {0}", data.BARCODE);
                    return;
                }
                Store(container, RfcCodec.Row(data));
                if (!call.Str("PI_NO_DEAGGREGATION").Equals("X"))
                {
                    string barcode = SeedData.Value(container, "BARCODE");
                    seed.Rows("CONTENT").RemoveAll(row => SeedData.Value(row, "BARCODE_SUB").Equals(barcode) || SeedData.Value(row, "BARCODE_SUPER").Equals(barcode));
                }
                LogMovement(call, container, "CORRECT");
            }
        }

        /// <summary>
        /// Releases the session's locks on the containers of PT_CONTAINER.
        /// </summary>
        public void Z_MCT_SOAP_UNLOCK_CONTAINERS(RfcCall call)
        {
            foreach (ZMCT_S_CONT_IDENTIFICATION ident in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])
            {
                Dictionary<string, string> container = Container(ident.BARCODE, ident.CONTAINERID);
                string holder;
                if (container != null && locks.TryGetValue(SeedData.Value(container, "CONTAINERID"), out holder) && holder.Equals(call.Str("PI_SESSIONID")))
                    locks.Remove(SeedData.Value(container, "CONTAINERID"));
            }
        }

        /// <summary>
        /// Releases all locks of the session.
        /// </summary>
        public void Z_MCT_SOAP_UNLOCK_ALL(RfcCall call)
        {
            ReleaseLocks(call.Str("PI_SESSIONID"));
        }

        /// <summary>
        /// The last 100 movements of a container, the newest first; only the one numbered, if given.
        /// </summary>
        public void Z_MCT_SOAP_GET_MOVEMENTS(RfcCall call)
        {
            List<Dictionary<string, string>> history = Rows("MOVEMENT", "CONTAINERID", call.Str("PI_CONTAINERID"));
            if (!call.Str("PI_MOVEMENTNUMBER").Equals(string.Empty))
                history = history.FindAll(row => SeedData.Value(row, "MOVEMENTNUMBER").Equals(call.Str("PI_MOVEMENTNUMBER")));
            history.Reverse();
            call.SetTable("PT_MOVEMENT", Make<ZMCT_MOVEMENT>(history.GetRange(0, Math.Min(100, history.Count))));
        }
        #endregion

        #region GOODS MOVEMENT
        /// <summary>
        /// Posts a goods movement (movement type PI_BWART, or the item's MOVE_TYPE): the containers of
        /// each item (PT_ITEM_CONTAINER by ITEM_NUMBER) must stand where the item says they come from
        /// (PLANT, STORAGE_LOCATION, STOCK_TYPE); they move to MOVE_PLANT, MOVE_STLOC and MOVE_MATNR,
        /// in the stock type of the movement type. Nothing is posted if one container is refused, nor
        /// if an item to or from a cost center (201, 202) or production order (261, 262) names none.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_SORTING(RfcCall call)
        {
            ZMCT_S_GM_ITEM_SOAP[] items = (ZMCT_S_GM_ITEM_SOAP[])call.Values["PT_ITEM"];
            ZMCT_S_GM_ITEM_CONTAINER[] itemContainers = (ZMCT_S_GM_ITEM_CONTAINER[])call.Values["PT_ITEM_CONTAINER"];
            List<KeyValuePair<ZMCT_S_GM_ITEM_SOAP, Dictionary<string, string>>> moves = new List<KeyValuePair<ZMCT_S_GM_ITEM_SOAP, Dictionary<string, string>>>();
            foreach (ZMCT_S_GM_ITEM_CONTAINER itemContainer in itemContainers)
            {
                ZMCT_S_GM_ITEM_SOAP item = Array.Find(items, i => i.ITEM_NUMBER.Equals(itemContainer.ITEM_NUMBER));
                Dictionary<string, string> container = Container(itemContainer.BARCODE, string.Empty);
                if (item == null || container == null)
                {
                    call.Error(messageClass, barcodeNotFound, "No container with barcode {0}", itemContainer.BARCODE);
                    return;
                }
                string moveType = item.MOVE_TYPE.Equals(string.Empty) ? call.Str("PI_BWART") : item.MOVE_TYPE;
                if (!IsReceipt(moveType) && (!Matches(container, "PLANT", item.PLANT) || !Matches(container, "STORAGELOC", item.STORAGE_LOCATION)
                    || !Matches(container, "STOCKTYPE", item.STOCK_TYPE)))
                {
                    call.Error(messageClass, wrongPlace, "Container {0} is not in plant {1}, storage location {2}, stock type {3}",
                        itemContainer.BARCODE, item.PLANT, item.STORAGE_LOCATION, item.STOCK_TYPE);
                    return;
                }
                moves.Add(new KeyValuePair<ZMCT_S_GM_ITEM_SOAP, Dictionary<string, string>>(item, container));
            }

            if (!Array.TrueForAll(items, i => Array.Exists(itemContainers, c => c.ITEM_NUMBER.Equals(i.ITEM_NUMBER)) || HardwareInStock(call, i)))
                return;
            foreach (ZMCT_S_GM_ITEM_SOAP item in items)
            {
                string moveType = item.MOVE_TYPE.Equals(string.Empty) ? call.Str("PI_BWART") : item.MOVE_TYPE;
                if (((moveType.Equals("201") || moveType.Equals("202")) && item.COSTCENTER.Equals(string.Empty))
                    || ((moveType.Equals("261") || moveType.Equals("262")) && item.ORDERID.Equals(string.Empty)))
                {
                    call.Error(messageClass, accountAssignmentMissing, "Item {0}: movement type {1} needs its cost center or production order", item.ITEM_NUMBER, moveType);
                    return;
                }
            }
            string document = Next("MATDOC").ToString("4900000000");
            foreach (KeyValuePair<ZMCT_S_GM_ITEM_SOAP, Dictionary<string, string>> move in moves)
            {
                ZMCT_S_GM_ITEM_SOAP item = move.Key;
                Dictionary<string, string> container = move.Value;
                string moveType = item.MOVE_TYPE.Equals(string.Empty) ? call.Str("PI_BWART") : item.MOVE_TYPE;
                string startPlant = SeedData.Value(container, "PLANT");
                if (!item.MOVE_PLANT.Equals(string.Empty))
                    container["PLANT"] = item.MOVE_PLANT;
                else if (IsReceipt(moveType) && !item.PLANT.Equals(string.Empty))
                    container["PLANT"] = item.PLANT;
                if (!item.MOVE_STLOC.Equals(string.Empty))
                    container["STORAGELOC"] = item.MOVE_STLOC;
                else if (IsReceipt(moveType) && !item.STORAGE_LOCATION.Equals(string.Empty))
                    container["STORAGELOC"] = item.STORAGE_LOCATION;
                if (!item.MOVE_MATNR.Equals(string.Empty))
                    container[SeedData.Value(container, "STATUS").Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY"] = item.MOVE_MATNR;
                container["STOCKTYPE"] = StockTypeAfter(moveType, SeedData.Value(container, "STOCKTYPE"));
                if (moveType.Equals("553"))
                    container["DELETIONFLAG"] = "X";
                LogMovement(call, container, moveType, "MATDOCNUMBER=" + document, "STARTPLANT=" + startPlant);
            }
            foreach (ZMCT_S_GM_ITEM_SOAP item in items)
            {
                if (item.QUANTITY != 0 && !Array.Exists(itemContainers, c => c.ITEM_NUMBER.Equals(item.ITEM_NUMBER)))
                    log.InfoFormat("material document {0}: {1} {2} {3} of {4} moved ({5}) from {6}/{7} to {8}/{9}", document, item.QUANTITY, item.UNIT,
                        item.MATNR, item.BATCH, item.MOVE_TYPE.Equals(string.Empty) ? call.Str("PI_BWART") : item.MOVE_TYPE, item.PLANT, item.STORAGE_LOCATION, item.MOVE_PLANT, item.MOVE_STLOC);
                MoveHardware(item);
            }
            log.InfoFormat("material document {0} posted: movement type {1}, {2} containers", document, call.Str("PI_BWART"), moves.Count);
        }
        #endregion

        #region TEXTS
        /// <summary>
        /// The lines of a company-specific text (table TEXT: COMPANYCODE, TEXTID, TEXT); none if the
        /// company has no such text.
        /// </summary>
        public void Z_MCT_SOAP_GET_TEXT(RfcCall call)
        {
            List<Dictionary<string, string>> lines = ForCompany("TEXT", SeedData.Value(call.User, "COMPANYCODE"));
            call.SetTable("PT_TEXT", Make<ZMCT_S_SOAP_BUKRS_SPEC_TEXT>(lines.FindAll(row => SeedData.Value(row, "TEXTID").Equals(call.Str("PI_TEXTID")))));
        }
        #endregion

        #region CONTAINER HELPERS
        /// <summary>
        /// The container of the barcode, if one is given, else of the id; null if there is none.
        /// </summary>
        private Dictionary<string, string> Container(string barcode, string containerId)
        {
            if (!string.IsNullOrEmpty(barcode))
                return Find("CONTAINER", "BARCODE", barcode);
            return string.IsNullOrEmpty(containerId) ? null : Find("CONTAINER", "CONTAINERID", containerId);
        }

        /// <summary>
        /// The row of the container's type table (CYLINDER, BUNDLE, PALLET, ICEBIN); null for a
        /// generic container or when it has none.
        /// </summary>
        private Dictionary<string, string> ContainerData(Dictionary<string, string> container)
        {
            string table = TypeTable(SeedData.Value(container, "CONTAINERTYPE"));
            return table == null ? null : Find(table, "CONTAINERID", SeedData.Value(container, "CONTAINERID"));
        }

        /// <summary>
        /// Fills the container tables the function has (PT_CONTAINDATA, PT_CYLINDDATA, PT_BUNDLEDATA,
        /// PT_PALLETDATA, PT_ICEBINDATA, PT_CONCONTENT_BC, PT_CHECKRESULT) with the containers.
        /// </summary>
        private void SetContainerTables(RfcCall call, List<Dictionary<string, string>> containers)
        {
            Dictionary<string, List<Dictionary<string, string>>> data = new Dictionary<string, List<Dictionary<string, string>>>();
            foreach (string table in new string[] { "CYLINDER", "BUNDLE", "PALLET", "ICEBIN" })
                data[table] = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> contents = new List<Dictionary<string, string>>();
            List<Dictionary<string, string>> checks = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> container in containers)
            {
                Dictionary<string, string> typeData = ContainerData(container);
                if (typeData != null)
                    data[TypeTable(SeedData.Value(container, "CONTAINERTYPE"))].Add(typeData);
                string barcode = SeedData.Value(container, "BARCODE");
                contents.AddRange(seed.Rows("CONTENT").FindAll(row => SeedData.Value(row, "BARCODE_SUPER").Equals(barcode) || SeedData.Value(row, "BARCODE_SUB").Equals(barcode))
                    .FindAll(row => !contents.Contains(row)));
                checks.AddRange(Rows("CHECKRESULT", "CONTAINERID", SeedData.Value(container, "CONTAINERID")));
            }
            SetIfPresent(call, "PT_CONTAINDATA", Make<ZMCT_CONTAINDATA>(containers).ToArray());
            SetIfPresent(call, "PT_CYLINDDATA", Make<ZMCT_CYLINDDATA>(data["CYLINDER"]).ToArray());
            SetIfPresent(call, "PT_BUNDLEDATA", Make<ZMCT_BUNDLEDATA>(data["BUNDLE"]).ToArray());
            SetIfPresent(call, "PT_PALLETDATA", Make<ZMCT_PALLETDATA>(data["PALLET"]).ToArray());
            SetIfPresent(call, "PT_ICEBINDATA", Make<ZMCT_ICEBINDATA>(data["ICEBIN"]).ToArray());
            SetIfPresent(call, "PT_CONCONTENT_BC", Make<ZMCT_S_CONCONTENT_BC>(contents).ToArray());
            SetIfPresent(call, "PT_CHECKRESULT", Make<ZMCT_S_CHECKRESULT>(checks).ToArray());
        }

        /// <summary>
        /// Writes a movement of the container into the log (its place and state now, and the given
        /// "FIELD=value" pairs) and a line into SapWas.log; returns the movement number.
        /// </summary>
        private string LogMovement(RfcCall call, Dictionary<string, string> container, string movementType, params string[] fields)
        {
            Dictionary<string, string> movement = new Dictionary<string, string>();
            string number = Next("MOVEMENT").ToString("0000000000");
            DateTime now = DateTime.Now;
            movement["MANDT"] = SeedData.Value(container, "MANDT");
            movement["CONTAINERID"] = SeedData.Value(container, "CONTAINERID");
            movement["BARCODE"] = SeedData.Value(container, "BARCODE");
            movement["MOVEMENTNUMBER"] = number;
            movement["MOVEMENTTYPE"] = movementType;
            movement["MOVEMENTSTATUS"] = "01";
            movement["MOVEMENTDATE"] = now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            movement["MOVEMENTTIME"] = now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            movement["MOVEMENTUSER"] = call.User == null ? string.Empty : SeedData.Value(call.User, "USERID");
            movement["COMPANYCODE"] = SeedData.Value(container, "COMPANYCODE");
            movement["ENDPLANT"] = SeedData.Value(container, "PLANT");
            movement["STORAGELOCATION"] = SeedData.Value(container, "STORAGELOC");
            movement["STOCKTYPE"] = SeedData.Value(container, "STOCKTYPE");
            movement["STATUS"] = SeedData.Value(container, "STATUS");
            movement["MATNR_FULL"] = SeedData.Value(container, "MATNR_FULL");
            movement["MATNR_EMPTY"] = SeedData.Value(container, "MATNR_EMPTY");
            movement["MATNR"] = SeedData.Value(container, SeedData.Value(container, "STATUS").Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY");
            movement["CUSTOMERNUMBER"] = SeedData.Value(container, "CUSTOMERNUMBER");
            foreach (string field in fields)
            {
                int equals = field.IndexOf('=');
                movement[field.Substring(0, equals)] = field.Substring(equals + 1);
            }
            seed.Rows("MOVEMENT").Add(movement);
            container["LASTMOVEMENTNR"] = number;
            log.InfoFormat("movement {0} {1} of container {2}: plant {3}, storage location {4}, stock type {5}, status {6}, product {7}{8}",
                number, movementType, movement["BARCODE"], movement["ENDPLANT"], movement["STORAGELOCATION"], movement["STOCKTYPE"], movement["STATUS"],
                movement["MATNR"], fields.Length > 0 ? ", " + string.Join(", ", fields) : string.Empty);
            return number;
        }

        /// <summary>
        /// The next number of the named counter, from 1.
        /// </summary>
        private int Next(string counter)
        {
            int number;
            counters.TryGetValue(counter, out number);
            counters[counter] = ++number;
            return number;
        }

        /// <summary>
        /// Releases every lock the session holds.
        /// </summary>
        private void ReleaseLocks(string sessionId)
        {
            foreach (string id in new List<string>(locks.Keys))
            {
                if (locks[id].Equals(sessionId))
                    locks.Remove(id);
            }
        }

        /// <summary>
        /// The cylinders on a bundle or pallet.
        /// </summary>
        private List<Dictionary<string, string>> Members(string superBarcode)
        {
            List<Dictionary<string, string>> members = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in Rows("CONTENT", "BARCODE_SUPER", superBarcode))
            {
                Dictionary<string, string> member = Container(SeedData.Value(row, "BARCODE_SUB"), string.Empty);
                if (member != null)
                    members.Add(member);
            }
            return members;
        }

        /// <summary>
        /// The container's bundle or pallet and all cylinders on it; for a bundle or pallet, its cylinders.
        /// </summary>
        private List<Dictionary<string, string>> Aggregate(Dictionary<string, string> container)
        {
            List<Dictionary<string, string>> aggregate = new List<Dictionary<string, string>>();
            string barcode = SeedData.Value(container, "BARCODE");
            foreach (Dictionary<string, string> row in Rows("CONTENT", "BARCODE_SUB", barcode))
            {
                Dictionary<string, string> super = Container(SeedData.Value(row, "BARCODE_SUPER"), string.Empty);
                if (super != null)
                {
                    aggregate.Add(super);
                    aggregate.AddRange(Members(SeedData.Value(super, "BARCODE")));
                }
            }
            aggregate.AddRange(Members(barcode));
            return aggregate;
        }

        /// <summary>
        /// Takes the type rows the client sent into their table; a row without id belongs to the
        /// container just created.
        /// </summary>
        private void StoreData(RfcCall call, string parameter, string table, string newId)
        {
            foreach (object data in (Array)call.Values[parameter])
            {
                Dictionary<string, string> sent = RfcCodec.Row(data);
                if (SeedData.Value(sent, "CONTAINERID").Equals(string.Empty))
                    sent["CONTAINERID"] = newId;
                Dictionary<string, string> row = Find(table, "CONTAINERID", sent["CONTAINERID"]);
                if (row == null)
                {
                    row = new Dictionary<string, string>();
                    seed.Rows(table).Add(row);
                }
                Store(row, sent);
            }
        }

        private static void Store(Dictionary<string, string> row, Dictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> value in values)
                row[value.Key] = value.Value;
        }

        private static void SetIfPresent(RfcCall call, string parameter, object value)
        {
            if (call.Values.ContainsKey(parameter))
                call.Set(parameter, value);
        }

        /// <summary>
        /// The container's field has the value, or the value is not given.
        /// </summary>
        private static bool Matches(Dictionary<string, string> container, string field, string value)
        {
            return string.IsNullOrEmpty(value) || SeedData.Value(container, field).Equals(value);
        }

        /// <summary>
        /// A movement type that receives goods: the containers need not be in stock before.
        /// </summary>
        private static bool IsReceipt(string moveType)
        {
            return moveType.Equals("101") || moveType.Equals("202") || moveType.Equals("262") || moveType.Equals("501");
        }

        /// <summary>
        /// The stock type of a container after a movement of the type: out of blocked, claimed or
        /// quality stock and receipts into free stock, a claim into claimed stock, issues and scrapping
        /// out of stock; transfers keep it.
        /// </summary>
        private static string StockTypeAfter(string moveType, string stockType)
        {
            switch (moveType)
            {
                case "343":
                case "453":
                case "321":
                case "101":
                case "202":
                case "262":
                case "501":
                    return "1";
                case "455":
                    return "4";
                case "201":
                case "261":
                case "541":
                case "553":
                    return string.Empty;
                default:
                    return stockType;
            }
        }

        private static string TypeTable(string containerType)
        {
            switch (containerType)
            {
                case "01":
                    return "CYLINDER";
                case "02":
                    return "BUNDLE";
                case "03":
                    return "PALLET";
                case "04":
                    return "ICEBIN";
                default:
                    return null;
            }
        }
        #endregion
    }
}
