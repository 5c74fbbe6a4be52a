// Stand-in for the SAP side of the plain-text RFC protocol of SapHttpClientProtocol (the SAP
// system's HTTP handler behind <addressBase>/mct/<LANG>). It mirrors the client: it reflects on
// the app's own Vallalor.Babel.SapWas.RfcService method of the function (parameter names, ref/out,
// element types) and orders the fields of a structure with the app's PropertyInfoList, so both
// sides read and write the same rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Vallalor.Babel.Session.Http;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// Reads the request frames of SapHttpClientProtocol and writes its answer frames:
    /// rows end in "\r", every field ends in "°", no "!^^!" row, decimals German.
    /// </summary>
    public static class RfcCodec
    {
        #region CONSTANTS
        private const string functionPrefix = "^!!^";
        private const string sectionPrefix = "^^^^";
        private const string delimiter = "°";
        private const string newLine = "\r";
        #endregion

        private static readonly Dictionary<Type, IList<PropertyInfo>> fields = new Dictionary<Type, IList<PropertyInfo>>();

        #region PUBLIC METHODS
        /// <summary>
        /// The fields of a structure in wire order: every property but the bool ones, ordered as the
        /// client orders them (PropertyInfoList).
        /// </summary>
        public static IList<PropertyInfo> Fields(Type type)
        {
            lock (fields)
            {
                IList<PropertyInfo> result;
                if (!fields.TryGetValue(type, out result))
                {
                    PropertyInfoList list = new PropertyInfoList(0);
                    foreach (PropertyInfo pi in type.GetProperties())
                    {
                        if (pi.PropertyType != typeof(bool))
                            list.Add(pi);
                    }
                    result = list.Infos.Values;
                    fields.Add(type, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Reads a request into a call of its function: the values of all parameters by name,
        /// absent ones as empty strings, zero or empty tables.
        /// </summary>
        public static RfcCall Decode(string text)
        {
            string function = string.Empty;
            Dictionary<string, List<string>> sections = new Dictionary<string, List<string>>();
            List<string> current = null;
            foreach (string row in text.Split('\r'))
            {
                if (row.StartsWith(functionPrefix))
                    function = row.Substring(functionPrefix.Length);
                else if (row.StartsWith(sectionPrefix))
                {
                    current = new List<string>();
                    sections[row.Substring(sectionPrefix.Length)] = current;
                }
                else if (current != null && !row.Equals(string.Empty) && !row.StartsWith("!^^!"))
                    current.Add(row);
            }

            RfcCall call = new RfcCall(function, typeof(RfcService).GetMethod(function));
            if (call.Method == null)
                return call;

            foreach (ParameterInfo pi in call.Method.GetParameters())
            {
                List<string> rows;
                sections.TryGetValue(pi.Name, out rows);
                call.Values[pi.Name] = ReadValue(ElementType(pi.ParameterType), pi.IsOut ? null : rows);
            }
            Type returnType = call.Method.ReturnType;
            if (returnType != typeof(void))
                call.Return = ReadValue(returnType, null);
            return call;
        }

        /// <summary>
        /// Writes the answer: every ref and out parameter in its section, then the return value in
        /// a section named after its export parameter.
        /// </summary>
        public static string Encode(RfcCall call)
        {
            StringBuilder text = new StringBuilder();
            text.Append(functionPrefix).Append(call.Function).Append(newLine);
            if (call.Method == null)
            {
                WriteValue(text, RfcCall.ReturnTable, call.Values[RfcCall.ReturnTable]);
                return text.ToString();
            }
            foreach (ParameterInfo pi in call.Method.GetParameters())
            {
                if (pi.ParameterType.IsByRef)
                    WriteValue(text, pi.Name, call.Values[pi.Name]);
            }
            if (call.Method.ReturnType != typeof(void))
                WriteValue(text, ReturnName(call.Method), call.Return);
            return text.ToString();
        }

        /// <summary>
        /// A structure made of a row of the seed data: field name to value, absent fields empty.
        /// </summary>
        public static T Make<T>(IDictionary<string, string> row) where T : new()
        {
            T result = new T();
            foreach (PropertyInfo pi in Fields(typeof(T)))
            {
                string value;
                row.TryGetValue(pi.Name, out value);
                pi.SetValue(result, Parse(pi.PropertyType, value ?? string.Empty), null);
            }
            return result;
        }

        /// <summary>
        /// A row of the stand-in's tables made of a structure the client sent: field name to value,
        /// as Make reads it back.
        /// </summary>
        public static Dictionary<string, string> Row(object structure)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            foreach (PropertyInfo pi in Fields(structure.GetType()))
                row[pi.Name] = Format(pi.GetValue(structure, null));
            return row;
        }
        #endregion

        #region PRIVATE METHODS
        private static Type ElementType(Type type)
        {
            return type.IsByRef ? type.GetElementType() : type;
        }

        /// <summary>
        /// The name of the return value's section: the element name of the generated method's
        /// return (PE_...); any name that is no parameter's makes it the return value.
        /// </summary>
        private static string ReturnName(MethodInfo method)
        {
            foreach (object attribute in method.ReturnTypeCustomAttributes.GetCustomAttributes(typeof(XmlElementAttribute), false))
            {
                string name = ((XmlElementAttribute)attribute).ElementName;
                if (!string.IsNullOrEmpty(name))
                    return name;
            }
            return "RETURN";
        }

        private static object ReadValue(Type type, List<string> rows)
        {
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                int count = rows == null ? 0 : rows.Count;
                Array array = Array.CreateInstance(elementType, count);
                for (int i = 0; i < count; i++)
                    array.SetValue(ReadStructure(elementType, rows[i]), i);
                return array;
            }
            string first = rows == null || rows.Count == 0 ? string.Empty : rows[0];
            if (type == typeof(string) || type.IsValueType)
                return Parse(type, first.EndsWith(delimiter) ? first.Substring(0, first.Length - 1) : first);
            return rows == null || rows.Count == 0 ? Activator.CreateInstance(type) : ReadStructure(type, first);
        }

        private static object ReadStructure(Type type, string row)
        {
            object result = Activator.CreateInstance(type);
            string[] values = row.Split('°');
            IList<PropertyInfo> properties = Fields(type);
            for (int i = 0; i < properties.Count && i < values.Length; i++)
                properties[i].SetValue(result, Parse(properties[i].PropertyType, values[i]), null);
            return result;
        }

        /// <summary>
        /// A value of a field or a simple parameter. Numbers come in the client's culture ("2.5" or
        /// "2,5", never grouped), so both separators are read as the decimal point.
        /// </summary>
        private static object Parse(Type type, string value)
        {
            if (type == typeof(string))
                return value;
            string number = value.Trim().Replace(',', '.');
            if (number.Equals(string.Empty))
                number = "0";
            if (type == typeof(decimal))
                return decimal.Parse(number, NumberStyles.Number, CultureInfo.InvariantCulture);
            if (type == typeof(int))
                return int.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (type == typeof(sbyte))
                return sbyte.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture);
            throw new NotSupportedException("no wire form for " + type.Name);
        }

        private static void WriteValue(StringBuilder text, string name, object value)
        {
            text.Append(sectionPrefix).Append(name).Append(newLine);
            if (value is Array)
            {
                foreach (object element in (Array)value)
                    WriteStructure(text, element);
            }
            else if (value is string || value.GetType().IsValueType)
                text.Append(Format(value)).Append(delimiter).Append(newLine);
            else
                WriteStructure(text, value);
        }

        private static void WriteStructure(StringBuilder text, object structure)
        {
            foreach (PropertyInfo pi in Fields(structure.GetType()))
                text.Append(Format(pi.GetValue(structure, null))).Append(delimiter);
            text.Append(newLine);
        }

        /// <summary>
        /// A value as the client reads it: decimals with a comma and no grouping; nothing that
        /// would end a field or a row or start a section.
        /// </summary>
        private static string Format(object value)
        {
            string text;
            if (value == null)
                text = string.Empty;
            else if (value is decimal)
                text = ((decimal)value).ToString("0.############", CultureInfo.InvariantCulture).Replace('.', ',');
            else
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            text = text.Replace(delimiter, string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
            while (text.StartsWith(sectionPrefix) || text.StartsWith(functionPrefix))
                text = text.Substring(sectionPrefix.Length);
            return text;
        }
        #endregion
    }
}
