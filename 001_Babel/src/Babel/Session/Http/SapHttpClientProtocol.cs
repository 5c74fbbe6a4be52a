/*
 * Sends remote function calls as a line-based text protocol over HTTP POST and turns the text
 * reply back into .NET values. Invoke looks up the method of the same name on RfcService to get
 * parameter names. AddFields and AddStructure then write each argument as a '^^^^'-headed block of
 * '°'-delimited fields, Read sends the text, and InitObjects rebuilds the return value and the
 * by-reference parameters from the reply by reflection. InitObjects returns them in one array with
 * the return value first. Read does not return until the server answers or the user picks how to
 * handle a connection failure.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Globalization;
using System.Data;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Action;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Wireless;
using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Session.Http
{
    public class SapHttpClientProtocol : SoapHttpClientProtocol
    {
        private static readonly ILogger log = LogManager.GetLogger();
        /// <summary>
        /// Supplies the localized texts shown in the error dialogs of InitObjects and Read.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;

        [System.Diagnostics.DebuggerStepThrough()]
        public SapHttpClientProtocol()
            : base()
        {
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected new IAsyncResult BeginInvoke(string methodName, object[] parameters, AsyncCallback callback, object asyncState)
        {
            return null;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected new object[] EndInvoke(System.IAsyncResult asyncResult)
        {
            return null;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected new object[] Invoke(string methodName, object[] parameters)
        {
            // The request is the function-name line, then one block per argument, then the end
            // marker, each line ended by '\r'. For example, calling X with one string argument
            // 'ABC' named P gives '^!!^X\r^^^^P\rABC°\r!^^!\r'.
            string textB = C_FB_NAME_PREFIX + methodName + "\r";
            // GetMethod returns null for a name RfcService lacks, and the next line then throws.
            // The parameters must come in that method's declared order, because pis[i] supplies
            // the name for parameters[i].
            MethodInfo mi = typeof(RfcService).GetMethod(methodName);
            ParameterInfo[] pis = mi.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                string name = pis[i].Name;
                AddFields(parameters[i], name, ref textB);
            }

            textB += C_EOF_SUFFIX + "\r";

            System.Type tRet = mi.ReturnType;
            // Read either returns the reply or throws WasConnectionErrorException. InitObjects
            // returns null when an array row has the wrong field count.
            string text = Read(textB);
            return InitObjects(text, pis, parameters, tRet);
        }

        /// <summary>
        /// Works in three stages. It seeds resultSet with empty defaults for the return value (key
        /// RETURN) and for by-reference parameters, folds each reply row into the entry picked by
        /// the latest '^^^^' header, and then copies the entries into an array ordered like the
        /// results of the base Invoke.
        /// </summary>
        private object[] InitObjects(string text, ParameterInfo[] pis, object[] parameters, System.Type returnType)
        {
            object[] retValue = null;
            ParameterInfo structPI = null;
            Hashtable resultSet = new Hashtable();

            // Only string, array, class, sbyte and decimal return types get a seed. Rows routed to
            // RETURN for any other return type, void included, fail on GetType in the per-row
            // catch and are only logged.
            if (returnType == typeof(string))
            {
                resultSet.Add(C_RETURN_PARAM, string.Empty);
            }
            else if (returnType.IsArray)
            {
                resultSet.Add(C_RETURN_PARAM, Array.CreateInstance(returnType.GetElementType(), 0));
            }
            else if (returnType.IsClass)
            {
                resultSet.Add(C_RETURN_PARAM, Activator.CreateInstance(returnType));
            }
            else if (returnType == typeof(SByte))
            {
                resultSet.Add(C_RETURN_PARAM, (sbyte)0);
            }
            else if (returnType == typeof(decimal))
            {
                resultSet.Add(C_RETURN_PARAM, new decimal(0));
            }

            //handle return values first
            foreach (ParameterInfo pi in pis)
            {
                if (pi.ParameterType.IsByRef)
                {
                    // A by-reference type's FullName ends in '&' (for example 'System.String&'),
                    // so dropping the last character gives the underlying type's name. Only array,
                    // string and decimal by-reference parameters are seeded.
                    Type t = Type.GetType(pi.ParameterType.FullName.Substring(0, pi.ParameterType.FullName.Length - 1));
                    if (t.IsArray)
                    {
                        object[] tmp = (object[])Array.CreateInstance(t.GetElementType(), 0);
                        resultSet.Add(pi.Name, tmp);
                    }
                    else if (t == typeof(string))
                    {
                        resultSet.Add(pi.Name, string.Empty);
                    }
                    else if (t == typeof(decimal))
                    {
                        resultSet.Add(pi.Name, new decimal(0));
                    }
                }
            }
                                    
            // parse all rows
            string[] rowRet = text.Split("\r".ToCharArray());
            // Splitting on '\r' also yields empty strings, for example after the trailing '\r';
            // those are skipped further down.
            foreach (string row in rowRet)
            {
                // The echoed function-name line carries no data.
                if (row.StartsWith(C_FB_NAME_PREFIX))
                {
                    continue;
                }

                try
                {
                    // A header points the following rows at the parameter with the same name. A
                    // name that matches no parameter leaves structPI null, so those rows are then
                    // treated as the return value.
                    if (row.StartsWith(C_COMP_PREFIX))
                    {
                        structPI = null;
                        string structName = row.Replace(C_COMP_PREFIX, string.Empty);
                        foreach (ParameterInfo pi in pis)
                        {
                            if (pi.Name.Equals(structName))
                            {
                                structPI = pi;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Type curType;
                        string curName;

                        if (structPI != null) // structure in parameter
                        {
                            curType = structPI.ParameterType;
                            curName = structPI.Name;
                        }
                        else                  // simple return value
                        {
                            curType = returnType;
                            curName = C_RETURN_PARAM;
                        }

                        // Only by-reference parameters and the return value take data; rows under
                        // a header for a by-value parameter are dropped.
                        if (curType.IsByRef || curName.Equals(C_RETURN_PARAM))
                        {
                            // Skipping blank rows keeps them from adding empty elements to array
                            // results.
                            if (row.Equals("\r") || row.Equals(string.Empty))
                            {
                                continue;
                            }                                                       
                            
                            // Each row becomes one new array element. The current array is copied
                            // into a new array one element longer, which replaces it in the
                            // Hashtable, and the new last element is filled from the row, so three
                            // rows give an array of length three.
                            if (resultSet[curName].GetType().IsArray)
                            {
                                object[] arr; Type actType;
                                object actValue; object[] newValues;

                                // get existing values
                                arr = (object[])resultSet[curName];
                                resultSet.Remove(curName);
                                actType = arr.GetType().GetElementType();
                                
                                // create and add new empty value
                                newValues = (object[])Array.CreateInstance(actType, arr.Length+1);
                                for(int i = 0; i < arr.Length; i++)
                                {
                                    newValues[i] = arr[i];
                                }
                                resultSet.Add(curName, newValues);

                                // create actual new value
                                actValue = Activator.CreateInstance(actType);
                                newValues[newValues.Length-1] = actValue;

                                // get all available properties
                                PropertyInfo[] propInfos = actValue.GetType().GetProperties();
                                PropertyInfoList properties = new PropertyInfoList(pis.Length);
                                foreach (PropertyInfo pi in propInfos)
                                {
                                    // since we have no true bools, they are set in a different way
                                    if (pi.PropertyType != typeof(bool))
                                    {
                                        properties.Add(pi);
                                    }
                                }

                                // read all values °-delimited and set into actual new value
                                string[] values = row.Split("°".ToCharArray());

                                // security check
                                if (values.Length - 1 != properties.Infos.Count)
                                {
                                    BabelDialog.Show(manager.GetString("ERROR_INTERFACE_CHANGE"));
                                    GlSelectApplicationAction.ExitClicked();
                                    return null;
                                }

                                for (int i = 0; i < properties.Infos.Count; i++)
                                {
                                    PropertyInfo pInfo = properties.Infos.Values[i];
                                    MethodInfo pSetter = properties.Infos.Values[i].GetSetMethod();

                                    // Empty numeric fields become 0 before parsing. Decimal and
                                    // int fields parse with the de-DE culture, so '1.234,5' reads
                                    // as 1234.5. A parse failure is logged, leaves that property
                                    // at its default, and the remaining fields are still set.
                                    if (pInfo.PropertyType == typeof(decimal))
                                    {
                                        if (values[i].Equals(string.Empty))
                                        {
                                            values[i] = "0";
                                        }

                                        try
                                        {
                                            pSetter.Invoke(actValue, new Object[] { decimal.Parse(values[i], CultureInfo.CreateSpecificCulture("de-DE")) });
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error("SapHttpClientProtocol - InitObjects(1)[" + properties.Infos.Values[i].Name + "/" + values[i] + "] : " + ex.Message, ex);
                                        }
                                    }
                                    else if (pInfo.PropertyType == typeof(int))
                                    {
                                        if (values[i].Equals(string.Empty))
                                        {
                                            values[i] = "0";
                                        }

                                        try
                                        {
                                            pSetter.Invoke(actValue, new Object[] { int.Parse(values[i], CultureInfo.CreateSpecificCulture("de-DE")) });
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error("SapHttpClientProtocol - InitObjects(2)[" + properties.Infos.Values[i].Name + "/" + values[i] + "] : " + ex.Message, ex);
                                        }
                                    }
                                    else if (pInfo.PropertyType == typeof(sbyte))
                                    {
                                        if (values[i].Equals(string.Empty))
                                        {
                                            values[i] = "0";
                                        }

                                        try
                                        {
                                            // sbyte fields parse with the current culture, not
                                            // de-DE.
                                            pSetter.Invoke(actValue, new Object[] { sbyte.Parse(values[i]) });
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error("SapHttpClientProtocol - InitObjects(2)[" + properties.Infos.Values[i].Name + "/" + values[i] + "] : " + ex.Message, ex);
                                        }
                                    }
                                    else
                                    {
                                        // Every other non-bool property gets the raw field string,
                                        // so it must accept a string. Otherwise the setter call
                                        // throws, and the outer catch drops the rest of the row.
                                        pSetter.Invoke(actValue, new Object[] { values[i] });
                                    }
                                }                                
                            }
                            else if (resultSet[curName].GetType().IsClass && resultSet[curName].GetType() != typeof(string))
                            {
                                object infoStorage = resultSet[curName];
                                PropertyInfo[] propInfos = infoStorage.GetType().GetProperties();
                                PropertyInfoList properties = new PropertyInfoList(pis.Length);

                                // since we have no true bools, they are set in a different way
                                foreach (PropertyInfo pi in propInfos)
                                {
                                    if (pi.PropertyType != typeof(bool))
                                    {
                                        properties.Add(pi);
                                    }
                                }

                                string[] values = row.Split("°".ToCharArray());

                                // for security
                                if (values.Length - 1 == properties.Infos.Count)
                                {
                                    for (int i = 0; i < properties.Infos.Count; i++)
                                    {
                                        if (properties.Infos.Values[i].PropertyType == typeof(decimal))
                                        {
                                            if (values[i].Equals(string.Empty))
                                            {
                                                values[i] = "0";
                                            }

                                            try
                                            {
                                                properties.Infos.Values[i].GetSetMethod().Invoke(infoStorage, new Object[] { decimal.Parse(values[i], CultureInfo.CreateSpecificCulture("de-DE")) });
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(3)"+ex.Message, ex);
                                            }
                                        }
                                        else if (properties.Infos.Values[i].PropertyType == typeof(int))
                                        {
                                            if (values[i].Equals(string.Empty))
                                            {
                                                values[i] = "0";
                                            }

                                            try
                                            {
                                                properties.Infos.Values[i].GetSetMethod().Invoke(infoStorage, new Object[] { int.Parse(values[i], CultureInfo.CreateSpecificCulture("de-DE")) });
                                            }
                                            catch (Exception ex)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(4)" + ex.Message, ex);
                                            }
                                        }
                                        else
                                        {
                                            properties.Infos.Values[i].GetSetMethod().Invoke(infoStorage, new Object[] { values[i] });
                                        }
                                    }
                                }
                            }
							else if (resultSet[curName].GetType() == typeof(sbyte))
							{
							    // Scalar entries take the whole row with every '°' removed, and a
							    // later row replaces an earlier one. For example, '12,5°' becomes
							    // decimal 12.5 under de-DE.
							    resultSet[curName] = sbyte.Parse(row.Replace("°", string.Empty));
							}
							else if (resultSet[curName].GetType() == typeof(decimal))
                            {
								resultSet[curName] = decimal.Parse(row.Replace("°", string.Empty), CultureInfo.CreateSpecificCulture("de-DE"));
							}
							else
							{
						        resultSet[curName] = row.Replace("°", string.Empty);
						    }
						}
					}
				}
				catch (Exception ex)
				{
					// for security
                    log.Error("SapHttpClientProtocol - InitObjects(5): " + ex.Message,ex);
				}
			}
        
            //send result gathered in hashtable to arry for call in meanings of invoke
            retValue = new object[resultSet.Count];
            
            int idx = 0;
            // set return value (must be on first position)
            if (returnType != typeof(void))
            {
                // With a void return type nothing is stored under RETURN, so index 0 goes to the
                // first by-reference parameter.
                retValue[idx++] = resultSet[C_RETURN_PARAM];
            }
            // fill the hashtable in the way of the methodcall parameters are arranged
            foreach (ParameterInfo pi in pis)
            {
                // A Hashtable keeps no order, so each parameter's entry is found by scanning.
                // By-value parameters have no entry and are passed over.
                foreach (DictionaryEntry de in resultSet)
                {
                    if (de.Key.Equals(pi.Name))
                    {
                        retValue[idx++] = de.Value;
                        break;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Orders property names case-insensitively, with '_' treated as '!', which sorts before
        /// digits and letters. So 'MAT_NR' comes before 'MATNR', because at the fourth character
        /// '!' is lower than 'N'.
        /// </summary>
        protected int CompareProperties(PropertyInfo pi1, PropertyInfo pi2)
        {
            return string.Compare(pi1.Name.Replace('_', '!'), pi2.Name.Replace('_', '!'), StringComparison.OrdinalIgnoreCase); 
        }

        /// <summary>
        /// Appends one argument as a header line naming the parameter, followed by its value lines.
        /// Empty strings, and bools whose parameter name ends in 'Specified', add nothing at all.
        /// An array adds one line per element, and an empty array adds only the header. A null
        /// argument matches no type test and throws at obj.GetType().
        /// </summary>
        private void AddFields(object obj, string parameter_name, ref string text)
        {
            if (obj is string)
            {
                if (!obj.Equals(string.Empty))
                {
                    text += C_COMP_PREFIX + parameter_name + "\r";
                    text += (obj as string);
                    text += "°";
                    text += "\r";
                }
            }
            else if (obj is Array)
            {
                text += C_COMP_PREFIX + parameter_name + "\r";
                foreach (object o in (Array)obj)
                {
                    text += AddStructure(o);
                }
            }
            else if (obj.GetType().IsClass)
            {
                text += C_COMP_PREFIX + parameter_name + "\r";
                text += AddStructure(obj);
            }
            else if (obj.GetType().IsValueType)
            {
                if ((obj is bool) && parameter_name.EndsWith(C_SPECIFIED))
                {
                    // do nothing
                }
                else
                {
                    text += C_COMP_PREFIX + parameter_name + "\r";
                    // ToString formats with the current culture.
                    text += obj.ToString();
                    text += "°";
                    text += "\r";
                    log.Debug("recieved value type: " + parameter_name + "/" + obj.GetType().ToString()+"/"+obj.ToString());
                }
            }
        }

        /// <summary>
        /// Writes one object as a single line. Each non-bool property value comes in
        /// PropertyInfoList order followed by '°', null is written as empty, and the line ends with
        /// '\r'. For example, values 5 and null give '5°°\r'. InitObjects relies on the same bool
        /// exclusion and trailing delimiter when it counts fields.
        /// </summary>
        private string AddStructure(object o)
        {
            string ret = string.Empty;

            Type t = o.GetType();
            PropertyInfo[] props = t.GetProperties();
            PropertyInfoList properties = new PropertyInfoList(props.Length);

            foreach (PropertyInfo pi in props)
            {
                // since we have no true bools, they are set in a different way
                if (pi.PropertyType != typeof(bool))
                {
                    properties.Add(pi);
                }
            }

            foreach (PropertyInfo pi in properties.Infos.Values)
            {
                MethodInfo m = pi.GetGetMethod();
                object r = m.Invoke(o, new Object[] { });

                if (r == null)
                {
                    r = string.Empty;
                }

                ret += r.ToString();
                ret += C_DELIM;
            }
            ret += "\r";
            return ret;
        }

        // helper: certificate policy accepting only valid certificates
        internal class AcceptAllCertificatePolicy : ICertificatePolicy
        {
            public AcceptAllCertificatePolicy()
            {
            }

            public bool CheckValidationResult(
                ServicePoint sPoint,
                System.Security.Cryptography.X509Certificates.X509Certificate cert,
                WebRequest wRequest,
                int certProb)
            {
                // The certificate is accepted only when the reported problem code is 0.
                return certProb == 0;
            }
        }

        // text format for communication to the SAP
        private const string C_FB_NAME_PREFIX  = "^!!^";
        // ^!!^FunctionBaustein
        // Result:
        //

        private const string C_EOF_SUFFIX = "!^^!";
        // RESULTS
        // !^^!

        private const string C_COMP_PREFIX = "^^^^";
        // ^^^^
        // PARAMETER
        // ^^^^
        //
        // ^^^^Parameter
        // RESULT VALUE
        //
        // ^^^^Parameter
        // FIELD1 DELIM FIELD2 DELIM FIELD3 DELIM <- struct
        // FIELD1 DELIM FIELD2 DELIM FIELD3 DELIM <- row of a list
        // FIELD1 DELIM FIELD2 DELIM FIELD3 DELIM <- row of a list

        private const string C_DELIM = "°";
        // FIELD1 DELIM FIELD2 DELIM FIELD3 DELIM

        private const string C_NEW_LINE = "\r";


        // sap call
        private const string C_GET_CONT_FUNC_NAME   = "Z_MCT_SOAP_GET_CONTAINERS";

        // internal names
        private const string C_RETURN_PARAM = "RETURN"; // return values have to be passed with this suffix
        /// <summary>
        /// Parameter-name suffix marking the bool flags that AddFields leaves out of the request.
        /// </summary>
        private const string C_SPECIFIED = "Specified";

		/// <summary>
		/// Posts text to Url as UTF-8 plain text, with the proxy's Credentials sent up front
		/// because PreAuthenticate is set, and returns the whole response body. Any exception,
		/// including an HTTP error status that GetResponse raises as a WebException, is turned into
		/// a user choice.
		/// </summary>
		internal string Read(string text)
		{
			try
			{
				// ServicePointManager.CertificatePolicy is process-wide, so this applies to every
				// later HTTPS request, not just this one.
				System.Net.ServicePointManager.CertificatePolicy = new AcceptAllCertificatePolicy();

				HttpWebRequest Request = (HttpWebRequest)HttpWebRequest.Create(Url);
                Request.PreAuthenticate = true;
                Request.Credentials = Credentials;

				Request.Method = "POST";
				Request.ContentType = "text/plain";

				byte[] bytes = Encoding.UTF8.GetBytes(text);
				// The length is the UTF-8 byte count, not text.Length, because non-ASCII
				// characters such as '°' take two bytes each.
				Request.ContentLength = bytes.Length;

				Request.AllowWriteStreamBuffering = true;

				// 1000 sec
                Request.Timeout = 1000000;

                using (Stream requestStream = Request.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }

                using (HttpWebResponse Response = Request.GetResponse() as HttpWebResponse)
                {
                    StreamReader Reader = new StreamReader(Response.GetResponseStream());
                    string ReturnValue = Reader.ReadToEnd();
                    Reader.Close();

                    return ReturnValue;
                }
			}
			catch (Exception se)
			{
                log.Error("SapHttpClientProtocol - Read: " + se.Message, se);
			    log.ErrorFormat("Signal quality: {0} %", WirelessConnection.Percent);

                // Yes resends the same text by calling Read again, with no retry limit, one nested
                // call per retry. No, Exit and any other answer throw WasConnectionErrorException;
                // Exit first marks the session offline and starts the exit action.
                DialogResult result = BabelDialog.Show(manager.GetString("ERROR_CONNECTING_WAS"), string.Empty, MessageBoxButtons.YesNoExit);
			    switch (result)
			    {
			        case DialogResult.Yes:
			            // retry
			            log.Error("Retry selected");
			            return Read(text);

			        case DialogResult.No:
			            // do not retry - to keep ScanMode = Offline (x,%-entry) 
			            log.Error("Continue without retry selected");
			            throw new WasConnectionErrorException();
			        
			        case DialogResult.Exit:
			            // terminate application
			            log.Error("Exit application selected");
			            BabelSession.Instance.BabelIsOnline = false;
                        GlSelectApplicationAction.ExitClicked();
			            throw new WasConnectionErrorException();
			        
                    default:
			            log.Error("Do not exit application selected");
                        throw new WasConnectionErrorException();
                }
			}
		}
	}
}
