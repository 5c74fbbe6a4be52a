// Stand-in for one call of a SAP function module (an RFC of the ZMCT_PM_WEBSERVICE functions):
// the values of its parameters as the app's RfcService method names them, its return value and
// the BAPIRET2 messages it answers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// One call of a function: in, ref and out parameters by name, the return value and the
    /// logged-in user of its session.
    /// </summary>
    public class RfcCall
    {
        /// <summary>
        /// The name of the BAPIRET2 table that carries the messages of a function
        /// </summary>
        public const string ReturnTable = "PT_RETURN";

        #region MEMBER VARS
        private readonly string function;
        private readonly MethodInfo method;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// A call of the function; method is the RfcService method of that name, null if there is none.
        /// </summary>
        public RfcCall(string function, MethodInfo method)
        {
            this.function = function;
            this.method = method;
            if (method == null)
                values[ReturnTable] = new BAPIRET2[0];
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The name of the function module
        /// </summary>
        public string Function
        {
            get { return function; }
        }

        /// <summary>
        /// The app's RfcService method of the function, null if it has none
        /// </summary>
        public MethodInfo Method
        {
            get { return method; }
        }

        /// <summary>
        /// The parameters by name
        /// </summary>
        public Dictionary<string, object> Values
        {
            get { return values; }
        }

        /// <summary>
        /// The return value (the first export parameter)
        /// </summary>
        public object Return { get; set; }

        /// <summary>
        /// The seed row of the user whose session makes the call; null before the login
        /// </summary>
        public Dictionary<string, string> User { get; set; }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// The value of a string parameter; empty when the client did not send it.
        /// </summary>
        public string Str(string name)
        {
            return (string)values[name];
        }

        /// <summary>
        /// Sets an out parameter or a table; the function must have a parameter of that name.
        /// </summary>
        public void Set(string name, object value)
        {
            if (!values.ContainsKey(name))
                throw new ArgumentException(function + " has no parameter " + name);
            values[name] = value;
        }

        /// <summary>
        /// Sets a table from its rows.
        /// </summary>
        public void SetTable<T>(string name, List<T> rows)
        {
            Set(name, rows.ToArray());
        }

        /// <summary>
        /// Adds an error message (TYPE E) to the function's BAPIRET2 table; the variables fill
        /// MESSAGE_V1..V4 and the placeholders {0}..{3} of the text.
        /// </summary>
        public void Error(string id, string number, string text, params string[] variables)
        {
            BAPIRET2 message = new BAPIRET2();
            message.TYPE = "E";
            message.ID = id;
            message.NUMBER = number;
            message.MESSAGE = string.Format(text, variables);
            message.MESSAGE_V1 = variables.Length > 0 ? variables[0] : string.Empty;
            message.MESSAGE_V2 = variables.Length > 1 ? variables[1] : string.Empty;
            message.MESSAGE_V3 = variables.Length > 2 ? variables[2] : string.Empty;
            message.MESSAGE_V4 = variables.Length > 3 ? variables[3] : string.Empty;
            message.SYSTEM = "SAPWAS";

            string table = MessageTable();
            if (table == null)
                return;
            List<BAPIRET2> messages = new List<BAPIRET2>((BAPIRET2[])values[table]);
            messages.Add(message);
            values[table] = messages.ToArray();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// PT_RETURN, else the first BAPIRET2 table of the function, null if it has none.
        /// </summary>
        private string MessageTable()
        {
            if (values.ContainsKey(ReturnTable))
                return ReturnTable;
            foreach (ParameterInfo pi in method.GetParameters())
            {
                if (pi.ParameterType == typeof(BAPIRET2[]).MakeByRefType())
                    return pi.Name;
            }
            return null;
        }
        #endregion
    }
}
