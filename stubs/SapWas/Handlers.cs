// Stand-in for the SAP function modules Z_MCT_SOAP_* that Babel calls (ZMCT_PM_WEBSERVICE): one
// method per function, named like it, doing its work on the seed data and the open sessions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The function modules. Each public method Z_MCT_SOAP_xxx handles the function of its name;
    /// a function without one answers the error "not implemented". A call with an unknown
    /// PI_SESSIONID answers ZMCT_MESSAGE 069, which the app takes for a broken session.
    /// </summary>
    public partial class Handlers
    {
        private static readonly ILogger log = LogManager.GetLogger();

        #region CONSTANTS
        // message class of the session messages, and its numbers the app tells apart (ReturnParam)
        private const string messageClass = "ZMCT_MESSAGE";
        private const string userAlreadyRunsASession = "002";
        private const string userNotExists = "005";
        private const string userNotUpdatable = "006";
        private const string wrongPasswd = "007";
        private const string sessionNotExists = "069";
        // the stand-in's own numbers
        private const string plantNotExists = "017";
        private const string plantNotAllowed = "018";
        private const string standInError = "999";
        // message class of "object not found" (ZMCT 001, V1 the key, V2 the object type)
        private const string objectClass = "ZMCT";
        private const string objectNotFound = "001";
        private const string objectFillStation = "013";
        #endregion

        #region MEMBER VARS
        private readonly SeedData seed;
        // open sessions: session id to the user's seed row
        private readonly Dictionary<string, Dictionary<string, string>> sessions = new Dictionary<string, Dictionary<string, string>>();
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// The functions on the seed data; the users' passwords are kept as the app sends them,
        /// Base64 of their MD5 hash.
        /// </summary>
        public Handlers(SeedData seed)
        {
            this.seed = seed;
            foreach (Dictionary<string, string> user in seed.Rows("USER"))
                user["PASSWORD"] = Hash(SeedData.Value(user, "PASSWORD"));
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Runs the function of the call; every failure becomes an error message of the call.
        /// </summary>
        public void Dispatch(RfcCall call)
        {
            MethodInfo handler = call.Function.StartsWith("Z_MCT_SOAP_") ? GetType().GetMethod(call.Function) : null;
            if (handler == null || call.Method == null)
            {
                log.WarnFormat("function {0} not implemented", call.Function);
                call.Error(messageClass, standInError, "Function {0} not implemented in stand-in", call.Function);
                return;
            }
            if (call.Values.ContainsKey("PI_SESSIONID"))
            {
                Dictionary<string, string> user;
                if (!sessions.TryGetValue(call.Str("PI_SESSIONID"), out user))
                {
                    call.Error(messageClass, sessionNotExists, "Session {0} does not exist", call.Str("PI_SESSIONID"));
                    return;
                }
                call.User = user;
            }
            try
            {
                handler.Invoke(this, new object[] { call });
            }
            catch (TargetInvocationException ex)
            {
                log.Error("function " + call.Function + " failed", ex.InnerException);
                call.Error(messageClass, standInError, "Stand-in error: {0}", ex.InnerException.Message);
            }
        }
        #endregion

        #region SESSION
        /// <summary>
        /// Login: checks user and password and opens a session; a user who runs a session gets 002
        /// unless PI_FORCE is "X", which ends the old one. Returns the session id, the user and its
        /// authorisation codes.
        /// </summary>
        public void Z_MCT_SOAP_LOGIN(RfcCall call)
        {
            string userId = call.Str("PI_USERID");
            Dictionary<string, string> user = Find("USER", "USERID", userId);
            if (user == null)
            {
                call.Error(messageClass, userNotExists, "User {0} does not exist", userId);
                return;
            }
            if (!SeedData.Value(user, "PASSWORD").Equals(call.Str("PI_PASSWORD")))
            {
                call.Error(messageClass, wrongPasswd, "Wrong password for user {0}", userId);
                return;
            }
            foreach (KeyValuePair<string, Dictionary<string, string>> session in sessions)
            {
                if (session.Value == user)
                {
                    if (!call.Str("PI_FORCE").Equals("X"))
                    {
                        call.Error(messageClass, userAlreadyRunsASession, "User {0} already runs a session", userId);
                        return;
                    }
                    sessions.Remove(session.Key);
                    ReleaseLocks(session.Key);
                    break;
                }
            }

            string sessionId = Guid.NewGuid().ToString("N").ToUpper();
            sessions.Add(sessionId, user);
            log.InfoFormat("session {0} opened for user {1}", sessionId, userId);

            ZMCT_USER zmctUser = RfcCodec.Make<ZMCT_USER>(user);
            zmctUser.PASSWORD = string.Empty;
            call.SetTable("PT_USER", new List<ZMCT_USER>(new ZMCT_USER[] { zmctUser }));
            List<ZMCT_S_SOAP_USER_AUTH> authorisation = new List<ZMCT_S_SOAP_USER_AUTH>();
            foreach (string code in List(user, "CODES"))
            {
                ZMCT_S_SOAP_USER_AUTH auth = new ZMCT_S_SOAP_USER_AUTH();
                auth.USER_TRANSACTION = code;
                authorisation.Add(auth);
            }
            call.SetTable("PT_AUTH", authorisation);
            call.Return = sessionId;
        }

        /// <summary>
        /// Logoff: ends the session.
        /// </summary>
        public void Z_MCT_SOAP_LOGOFF(RfcCall call)
        {
            sessions.Remove(call.Str("PI_SESSIONID"));
            ReleaseLocks(call.Str("PI_SESSIONID"));
            log.InfoFormat("session {0} closed", call.Str("PI_SESSIONID"));
        }

        /// <summary>
        /// Stores the user's new password (its hash), which the next login checks.
        /// </summary>
        public void Z_MCT_SOAP_SET_USER(RfcCall call)
        {
            Dictionary<string, string> user = Find("USER", "USERID", call.Str("PI_USERID"));
            if (user == null)
                call.Error(messageClass, userNotExists, "User {0} does not exist", call.Str("PI_USERID"));
            else if (user != call.User)
                call.Error(messageClass, userNotUpdatable, "User {0} cannot be changed in this session", call.Str("PI_USERID"));
            else
                user["PASSWORD"] = call.Str("PI_PASSWORD");
        }
        #endregion

        #region START-UP
        /// <summary>
        /// The parameters of the user's company code and the parameter descriptions.
        /// </summary>
        public void Z_MCT_SOAP_GET_PARAMETERS(RfcCall call)
        {
            string company = SeedData.Value(call.User, "COMPANYCODE");
            call.SetTable("PT_PARAMETER", Make<ZMCT_S_PARAMETER_CLIENT>(ForCompany("PARAMETER", company)));
            call.SetTable("PT_PARAM_IDENTIFICATION", Make<ZMCT_S_PARAM_IDENTIFICATION>(Rows("PARAM_IDENTIFICATION", null, null)));
        }

        /// <summary>
        /// The configuration tables, those keyed by company code for the user's.
        /// </summary>
        public void Z_MCT_SOAP_GET_CONFIG(RfcCall call)
        {
            string company = SeedData.Value(call.User, "COMPANYCODE");
            call.SetTable("PT_AUTOSERVICE", Make<ZMCT_AUTOSERVICE>(ForCompany("AUTOSERVICE", company)));
            call.SetTable("PT_COMP_IDENTIFICATION", Make<ZMCT_S_COMP_IDENTIFICATION>(Rows("COMP_IDENTIFICATION", null, null)));
            call.SetTable("PT_GASCODE_FILLING", Make<ZMCT_GASCODE>(ForCompany("GASCODE_FILLING", company)));
            call.SetTable("PT_GASCODE_REDEDIC", Make<ZMCT_GASCODE>(ForCompany("GASCODE_REDEDIC", company)));
            call.SetTable("PT_LIST_CONFIG", Make<ZMCT_LIST_CONFIG>(ForCompany("LIST_CONFIG", company)));
            call.SetTable("PT_MANUFACODE", Make<ZMCT_MANUFACODE>(Rows("MANUFACODE", null, null)));
            call.SetTable("PT_MDM_SCREENCONFIG", Make<ZMCT_S_MDM_SCREENCONFIG>(ForCompany("MDM_SCREENCONFIG", company)));
            call.SetTable("PT_TEXTONCYL", Make<ZMCT_S_TEXTONCYL>(Rows("TEXTONCYL", null, null)));
        }

        /// <summary>
        /// The order reasons in all languages.
        /// </summary>
        public void Z_MCT_SOAP_GET_ORDER_REASONS(RfcCall call)
        {
            call.SetTable("PT_ORDER_REASON", Make<ZMCT_S_ORDER_REASON>(Rows("ORDER_REASON", null, null)));
        }

        /// <summary>
        /// One plant, which the user must be allowed to use, or all plants (PI_PLANT empty); with
        /// their storage locations when PI_READ_STORELOC is "X".
        /// </summary>
        public void Z_MCT_SOAP_GET_PLANT(RfcCall call)
        {
            string werks = call.Str("PI_PLANT");
            List<Dictionary<string, string>> plants = Rows("PLANT", werks.Equals(string.Empty) ? null : "WERKS", werks);
            if (!werks.Equals(string.Empty))
            {
                if (plants.Count == 0)
                {
                    call.Error(messageClass, plantNotExists, "Plant {0} does not exist", werks);
                    return;
                }
                if (!List(call.User, "PLANTS").Contains(werks.ToUpper()))
                {
                    call.Error(messageClass, plantNotAllowed, "User {0} may not use plant {1}", SeedData.Value(call.User, "USERID"), werks);
                    return;
                }
            }
            call.SetTable("PT_PLANTDATA", Make<ZMCT_S_PLANTDATA>(plants));

            List<ZMCT_S_STORAGE_LOCATION> storageLocations = new List<ZMCT_S_STORAGE_LOCATION>();
            if (call.Str("PI_READ_STORELOC").Equals("X"))
            {
                foreach (Dictionary<string, string> plant in plants)
                    storageLocations.AddRange(Make<ZMCT_S_STORAGE_LOCATION>(Rows("STORAGE_LOCATION", "WERKS", SeedData.Value(plant, "WERKS"))));
            }
            call.SetTable("PT_STORAGEDATA", storageLocations);
        }

        /// <summary>
        /// A filling station with its descriptions, materials and users; returns "X" when it is
        /// a calibration station. PI_NO_DELETED "X" skips a station flagged for deletion.
        /// </summary>
        public void Z_MCT_SOAP_GET_FILLSTATION(RfcCall call)
        {
            string number = call.Str("PI_FILLSTATION");
            Dictionary<string, string> station = Find("FILLSTATION", "FILLSTATION", number);
            if (station == null || (call.Str("PI_NO_DELETED").Equals("X") && SeedData.Value(station, "DELETIONFLAG").Equals("X")))
            {
                call.Error(objectClass, objectNotFound, "Filling station {0} not found", number, objectFillStation);
                return;
            }
            call.SetTable("PT_FILLSTATIONDATA", Make<ZMCT_S_FILLSTATIONDATA>(new List<Dictionary<string, string>>(new Dictionary<string, string>[] { station })));
            call.SetTable("PT_DESCRIPTION", Make<ZMCT_S_DESCRIPTION>(Rows("FILLSTATION_TEXT", "FILLSTATION", number)));
            call.SetTable("PT_MATNR", Make<ZMCT_S_MATNR>(Rows("FILLSTATION_MATNR", "FILLSTATION", number)));
            call.SetTable("PT_UNAME", Make<ZMCT_S_UNAME>(Rows("FILLSTATION_USER", "FILLSTATION", number)));
            call.Return = SeedData.Value(station, "CALIBRATION");
        }

        /// <summary>
        /// The server clock: date (dd.MM.yyyy) as return value, time (HH:mm:ss) in PE_TIME.
        /// </summary>
        public void Z_MCT_SOAP_GET_TIMESTAMP(RfcCall call)
        {
            DateTime now = DateTime.Now;
            call.Return = now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            call.Set("PE_TIME", now.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The product groups of the company code, one row per language.
        /// </summary>
        public void Z_MCT_SOAP_GET_PRODUCT_GROUPS(RfcCall call)
        {
            call.SetTable("PT_PRODUCT_GROUP", Make<ZMCT_S_PRODUCT_GROUP>(ForCompany("PRODUCT_GROUP", call.Str("PI_COMPANYCODE"))));
        }

        /// <summary>
        /// The products of the company code (of the container type, if given), all of them or,
        /// with PI_DATE (ddMMyyyy), those changed since that day (seed field CHANGED, dd.MM.yyyy);
        /// with their descriptions and their full/empty mappings, and the languages.
        /// </summary>
        public void Z_MCT_SOAP_GET_PRODUCTS(RfcCall call)
        {
            string containerType = call.Str("PI_CONTAINERTYPE");
            DateTime since = call.Str("PI_DATE").Equals(string.Empty) ? DateTime.MinValue
                : DateTime.ParseExact(call.Str("PI_DATE"), "ddMMyyyy", CultureInfo.InvariantCulture);

            List<Dictionary<string, string>> products = new List<Dictionary<string, string>>();
            List<string> numbers = new List<string>();
            foreach (Dictionary<string, string> product in ForCompany("PRODUCT", call.Str("PI_COMPANYCODE")))
            {
                string changed = SeedData.Value(product, "CHANGED");
                DateTime changedOn = changed.Equals(string.Empty) ? DateTime.MinValue
                    : DateTime.ParseExact(changed, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                if ((containerType.Equals(string.Empty) || SeedData.Value(product, "CONTAINERTYPE").Equals(containerType))
                    && (since == DateTime.MinValue || changedOn >= since))
                {
                    products.Add(product);
                    numbers.Add(SeedData.Value(product, "PRODUCTNUMBER"));
                }
            }
            call.SetTable("PT_PRODUCT", Make<ZMCT_S_PRODUCT>(products));

            List<Dictionary<string, string>> descriptions = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> description in seed.Rows("PRODUCT_TEXT"))
            {
                if (numbers.Contains(SeedData.Value(description, "PRODUCTNUMBER")))
                    descriptions.Add(description);
            }
            call.SetTable("PT_PRODUCTDESCRIPTION", Make<ZMCT_S_PRODUCTDESCRIPTION>(descriptions));

            List<Dictionary<string, string>> mappings = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> mapping in seed.Rows("EMPTY_PRODUCT"))
            {
                if (numbers.Contains(SeedData.Value(mapping, "MATNR_FULL")))
                    mappings.Add(mapping);
            }
            call.SetTable("PT_EMPTYPRODUCTS", Make<ZMCT_S_MATNR_FULL_EMPTY>(mappings));
            call.SetTable("PT_LANGUAGES", Make<ZMCT_S_LANGUAGES>(Rows("LANGUAGE", null, null)));
        }

        /// <summary>
        /// The units of a material.
        /// </summary>
        public void Z_MCT_SOAP_GET_PRODUCT_UNITS(RfcCall call)
        {
            call.SetTable("PT_UNIT", Make<ZMCT_S_UNIT>(Rows("UNIT", "MATNR", call.Str("PI_MATNR"))));
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// The rows of a table whose field has the value (ignoring case); all rows if field is null.
        /// </summary>
        private List<Dictionary<string, string>> Rows(string table, string field, string value)
        {
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in seed.Rows(table))
            {
                if (field == null || SeedData.Value(row, field).Equals(value, StringComparison.OrdinalIgnoreCase))
                    result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// The first row of a table whose field has the value, null if none.
        /// </summary>
        private Dictionary<string, string> Find(string table, string field, string value)
        {
            List<Dictionary<string, string>> rows = Rows(table, field, value);
            return rows.Count > 0 ? rows[0] : null;
        }

        /// <summary>
        /// The rows of a table that belong to the company code (field BUKRS or COMPANYCODE) or to none.
        /// </summary>
        private List<Dictionary<string, string>> ForCompany(string table, string companyCode)
        {
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in seed.Rows(table))
            {
                string company = row.ContainsKey("BUKRS") ? SeedData.Value(row, "BUKRS") : SeedData.Value(row, "COMPANYCODE");
                if (company.Equals(string.Empty) || company.Equals(companyCode))
                    result.Add(row);
            }
            return result;
        }

        private static List<T> Make<T>(List<Dictionary<string, string>> rows) where T : new()
        {
            List<T> result = new List<T>();
            foreach (Dictionary<string, string> row in rows)
                result.Add(RfcCodec.Make<T>(row));
            return result;
        }

        /// <summary>
        /// The words of a field that holds a list separated by blanks (CODES, PLANTS), upper case.
        /// </summary>
        private static List<string> List(Dictionary<string, string> row, string field)
        {
            return new List<string>(SeedData.Value(row, field).ToUpper().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// A password as the app sends it: Base64 of the MD5 hash of its UTF-8 bytes.
        /// </summary>
        private static string Hash(string password)
        {
            using (MD5 md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }
        #endregion
    }
}
