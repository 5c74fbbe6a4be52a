// Stand-in for the function modules of the containers' master data (MDM) beside the container core
// (Containers.cs): the search for containers, container messages, the manufacturer's data, temporary
// barcodes, RFID tags, and the customers (sold-to and ship-to parties) that own containers.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The master data functions. Customers are the table CUSTOMER: one row per partner of a customer
    /// (KUNNR) in a sales area (VKORG, VTWEG, SPART), PARVW "AG" sold-to, "WE" ship-to …, PARZA, KUNN2
    /// the partner's number, with the partner's name and address (ZMCT_S_CUSTOMER_CONTACT) and the
    /// customer's blocks (ZMCT_S_CUSTOMERDATA, read from the customer's first row). Container messages
    /// are the table CONT_MSG, the standard messages the table CONT_MESSAGE (ZMCT_MESSAGES).
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's own numbers of the master data messages (class ZMCT_MESSAGE)
        private const string customerNotExists = "040";
        private const string noContainerHistory = "041";
        #endregion

        #region CONTAINERS
        /// <summary>
        /// The containers of a type (PI_CONTAINERTYPE) of the user's company with the owner's number
        /// (PI_CONTAINERNUMB) and, for cylinders, the manufacturer's number (PI_MANUFCYLNUMBER), each
        /// of them if given ("*" stands for any text); containers flagged for deletion are skipped.
        /// </summary>
        public void Z_MCT_SOAP_SEARCH_CONTAINERS(RfcCall call)
        {
            string containerNumb = call.Str("PI_CONTAINERNUMB");
            string manufCylNumber = call.Str("PI_MANUFCYLNUMBER");
            List<ZMCT_S_SEARCH_RESULT> results = new List<ZMCT_S_SEARCH_RESULT>();
            foreach (Dictionary<string, string> container in ForCompany("CONTAINER", SeedData.Value(call.User, "COMPANYCODE")))
            {
                Dictionary<string, string> data = ContainerData(container);
                if (!SeedData.Value(container, "CONTAINERTYPE").Equals(call.Str("PI_CONTAINERTYPE"))
                    || SeedData.Value(container, "DELETIONFLAG").Equals("X")
                    || !Like(SeedData.Value(container, "CONTAINERNUMB"), containerNumb)
                    || !Like(data == null ? string.Empty : SeedData.Value(data, "MANUFCYLNUMBER"), manufCylNumber))
                    continue;

                Dictionary<string, string> result = new Dictionary<string, string>(container);
                if (data != null)
                {
                    foreach (KeyValuePair<string, string> field in data)
                        result[field.Key] = field.Value;
                }
                result["MATNR"] = SeedData.Value(container, SeedData.Value(container, "STATUS").Equals("02") ? "MATNR_FULL" : "MATNR_EMPTY");
                results.Add(RfcCodec.Make<ZMCT_S_SEARCH_RESULT>(result));
            }
            call.SetTable("PT_SEARCH_RESULT", results);
            log.InfoFormat("search for containers of type {0} (owner number {1}, manufacturer number {2}): {3} found",
                call.Str("PI_CONTAINERTYPE"), containerNumb, manufCylNumber, results.Count);
        }

        /// <summary>
        /// The cylinders (not flagged for deletion) with the manufacturer and its number, and its
        /// date of manufacture if given, with their check results: the validator's duplicate check.
        /// </summary>
        public void Z_MCT_SOAP_GET_CYL_BY_MAN_DATA(RfcCall call)
        {
            List<Dictionary<string, string>> containers = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> cylinder in Rows("CYLINDER", "MANUFACTURERID", call.Str("PI_MANUFACTURERID")))
            {
                Dictionary<string, string> container = Container(null, SeedData.Value(cylinder, "CONTAINERID"));
                if (container != null && !SeedData.Value(container, "DELETIONFLAG").Equals("X")
                    && SeedData.Value(cylinder, "MANUFCYLNUMBER").Equals(call.Str("PI_MANUFCYLNUMBER"), StringComparison.OrdinalIgnoreCase)
                    && (call.Str("PI_MANUFDATE").Equals(string.Empty) || SeedData.Value(cylinder, "MANUFDATE").Equals(call.Str("PI_MANUFDATE"))))
                    containers.Add(container);
            }
            SetContainerTables(call, containers);
        }

        /// <summary>
        /// Maps a container with a temporary barcode (PT_CONTAINER_TEMP) onto the real one
        /// (PT_CONTAINER): the movements of the temporary container become the real one's, its
        /// messages too, and the temporary container is flagged for deletion.
        /// </summary>
        public void Z_MCT_SOAP_MAP_CONTAINER(RfcCall call)
        {
            ZMCT_S_CONT_IDENTIFICATION real = ((ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])[0];
            ZMCT_S_CONT_IDENTIFICATION temporary = ((ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER_TEMP"])[0];
            Dictionary<string, string> container = Container(real.BARCODE, real.CONTAINERID);
            Dictionary<string, string> temporaryContainer = Container(temporary.BARCODE, temporary.CONTAINERID);
            if (container == null || temporaryContainer == null)
            {
                string key = container == null ? real.BARCODE + real.CONTAINERID : temporary.BARCODE + temporary.CONTAINERID;
                call.Error(objectClass, objectNotFound, "Container {0} not found", key, objectContainer);
                return;
            }

            string containerId = SeedData.Value(container, "CONTAINERID");
            string temporaryId = SeedData.Value(temporaryContainer, "CONTAINERID");
            foreach (Dictionary<string, string> row in Rows("MOVEMENT", "CONTAINERID", temporaryId))
                row["CONTAINERID"] = containerId;
            foreach (Dictionary<string, string> row in Rows("CONT_MSG", "CONTAINERID", temporaryId))
                row["CONTAINERID"] = containerId;
            temporaryContainer["DELETIONFLAG"] = "X";
            log.InfoFormat("temporary container {0} ({1}) mapped onto container {2} ({3})",
                SeedData.Value(temporaryContainer, "BARCODE"), temporaryId, SeedData.Value(container, "BARCODE"), containerId);
        }

        /// <summary>
        /// Maps the history of a temporary barcode (PI_BARCODE_TEMP) onto a container
        /// (PI_CONTAINERID): the movements logged under that barcode become the container's; a
        /// container that still carries the temporary barcode is flagged for deletion.
        /// </summary>
        public void Z_MCT_SOAP_MAP_CONT_HISTORY(RfcCall call)
        {
            string temporaryBarcode = call.Str("PI_BARCODE_TEMP");
            string containerId = call.Str("PI_CONTAINERID");
            if (Container(null, containerId) == null)
            {
                call.Error(objectClass, objectNotFound, "Container {0} not found", containerId, objectContainer);
                return;
            }
            Dictionary<string, string> temporaryContainer = Container(temporaryBarcode, null);
            List<Dictionary<string, string>> movements = Rows("MOVEMENT", "BARCODE", temporaryBarcode);
            if (temporaryContainer == null && movements.Count == 0)
            {
                call.Error(messageClass, noContainerHistory, "Barcode {0} has no history", temporaryBarcode);
                return;
            }

            foreach (Dictionary<string, string> movement in movements)
                movement["CONTAINERID"] = containerId;
            if (temporaryContainer != null && !SeedData.Value(temporaryContainer, "CONTAINERID").Equals(containerId))
                temporaryContainer["DELETIONFLAG"] = "X";
            log.InfoFormat("history of barcode {0} ({1} movements) mapped onto container {2}", temporaryBarcode, movements.Count, containerId);
        }

        /// <summary>
        /// Stores the RFID tag of a container (field RFIDTAG of its CONTAINER row).
        /// </summary>
        public void Z_MCT_SOAP_SET_RFID_TAG(RfcCall call)
        {
            Dictionary<string, string> container = Container(null, call.Str("PI_CONTAINERID"));
            if (container == null)
            {
                call.Error(objectClass, objectNotFound, "Container {0} not found", call.Str("PI_CONTAINERID"), objectContainer);
                return;
            }
            container["RFIDTAG"] = call.Str("PI_RFIDTAG");
            log.InfoFormat("RFID tag {0} set on container {1}", call.Str("PI_RFIDTAG"), call.Str("PI_CONTAINERID"));
        }
        #endregion

        #region CONTAINER MESSAGES
        /// <summary>
        /// The standard messages that can be put on a container (table CONT_MESSAGE) of the user's client.
        /// </summary>
        public void Z_MCT_SOAP_GET_CONTAINER_MSG(RfcCall call)
        {
            call.SetTable("PT_MESSAGES", Make<ZMCT_MESSAGES>(Rows("CONT_MESSAGE", "MANDT", SeedData.Value(call.User, "MANDT"))));
        }

        /// <summary>
        /// Puts the messages of PT_CONT_MSG on their containers (table CONT_MSG, which GET_CONTAINERS
        /// answers in PT_CONT_MSG), or takes them off with PI_DELETE "X". A message already on the
        /// container is not put on twice.
        /// </summary>
        public void Z_MCT_SOAP_SET_CONTAINER_MSG(RfcCall call)
        {
            bool delete = call.Str("PI_DELETE").Equals("X");
            foreach (ZMCT_S_CONT_MSG_SOAP message in (ZMCT_S_CONT_MSG_SOAP[])call.Values["PT_CONT_MSG"])
            {
                if (Container(null, message.CONTAINERID) == null)
                {
                    call.Error(objectClass, objectNotFound, "Container {0} not found", message.CONTAINERID, objectContainer);
                    return;
                }
                Dictionary<string, string> stored = null;
                foreach (Dictionary<string, string> row in Rows("CONT_MSG", "CONTAINERID", message.CONTAINERID))
                {
                    if (SeedData.Value(row, "MSGNO").Equals(message.MSGNO) && SeedData.Value(row, "MSGTYPE").Equals(message.MSGTYPE)
                        && SeedData.Value(row, "MSGTEXT").Equals(message.MSGTEXT))
                        stored = row;
                }
                if (delete && stored != null)
                    seed.Rows("CONT_MSG").Remove(stored);
                else if (!delete && stored == null)
                    seed.Rows("CONT_MSG").Add(RfcCodec.Row(message));
                log.InfoFormat("message {0} {1} \"{2}\" {3} container {4}", message.MSGTYPE, message.MSGNO, message.MSGTEXT,
                    delete ? "taken off" : "put on", message.CONTAINERID);
            }
        }
        #endregion

        #region CUSTOMERS
        /// <summary>
        /// A customer (PI_KUNNR, with or without leading zeros) with its partners (of the division
        /// PI_SPART, if given). PI_LFART, the delivery type the customer is read for, changes nothing
        /// here. An unknown customer is an error.
        /// </summary>
        public void Z_MCT_SOAP_GET_CUSTOMER(RfcCall call)
        {
            List<Dictionary<string, string>> partners = Customer(call.Str("PI_KUNNR"));
            if (partners.Count == 0)
            {
                call.Error(messageClass, customerNotExists, "Customer {0} does not exist", call.Str("PI_KUNNR"));
                return;
            }
            call.SetTable("PT_CUSTOMERDATA", Make<ZMCT_S_CUSTOMERDATA>(partners.GetRange(0, 1)));
            call.SetTable("PT_CUSTOMER_CONTACT", Make<ZMCT_S_CUSTOMER_CONTACT>(partners.FindAll(partner =>
                call.Str("PI_SPART").Equals(string.Empty) || SeedData.Value(partner, "SPART").Equals(call.Str("PI_SPART")))));
        }

        /// <summary>
        /// The partners of the partner function PI_PARVW (all if empty) whose customer number, name
        /// or city contains the search term (ignoring case; "*" stands for any text), or whose
        /// customer has the search term as number.
        /// </summary>
        public void Z_MCT_SOAP_SEARCH_CUSTOMER(RfcCall call)
        {
            string term = call.Str("PI_SEARCHTERM").Replace("*", string.Empty).Trim();
            List<Dictionary<string, string>> partners = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> partner in seed.Rows("CUSTOMER"))
            {
                if ((call.Str("PI_PARVW").Equals(string.Empty) || SeedData.Value(partner, "PARVW").Equals(call.Str("PI_PARVW")))
                    && (Contains(SeedData.Value(partner, "KUNN2").TrimStart('0'), term) || Contains(SeedData.Value(partner, "NAME1"), term)
                    || Contains(SeedData.Value(partner, "ORT01"), term) || SeedData.Value(partner, "KUNNR").TrimStart('0').Equals(term.TrimStart('0'))))
                    partners.Add(partner);
            }
            call.SetTable("PT_CUSTOMER_CONTACT", Make<ZMCT_S_CUSTOMER_CONTACT>(partners));
            log.InfoFormat("search for customers \"{0}\" ({1}): {2} found", term, call.Str("PI_PARVW"), partners.Count);
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The rows of the customer of the number (with or without leading zeros): its partners,
        /// the first one with its blocks; none if there is no such customer.
        /// </summary>
        private List<Dictionary<string, string>> Customer(string number)
        {
            return seed.Rows("CUSTOMER").FindAll(row => !number.Trim().Equals(string.Empty)
                && SeedData.Value(row, "KUNNR").TrimStart('0').Equals(number.Trim().TrimStart('0')));
        }

        /// <summary>
        /// True if the value matches the pattern ("*" any text, ignoring case) or the pattern is empty.
        /// </summary>
        private static bool Like(string value, string pattern)
        {
            if (pattern.Trim().Equals(string.Empty))
                return true;
            return Regex.IsMatch(value, "^" + Regex.Escape(pattern.Trim()).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// True if the value contains the text, ignoring case.
        /// </summary>
        private static bool Contains(string value, string text)
        {
            return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        #endregion
    }
}
