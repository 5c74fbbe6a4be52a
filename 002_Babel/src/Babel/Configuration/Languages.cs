using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Vallalor.Utils;

namespace Vallalor.Babel.Configuration
{
    /// <summary>
    /// Singleton to handle the language configuration
    /// </summary>
    public class Languages
    {
        #region Consts

        /// <summary>
        /// Name of the XmlNode for a language entry
        /// </summary>
        private static string nodeNameLang = "lang";

        /// <summary>
        /// Name of the XmlNode for the current active language
        /// </summary>
        private static string nodeNameActive = "active";

        /// <summary>
        /// Name of the text attribute of the language definition
        /// </summary>
        private static string attributeText = "text";

        /// <summary>
        /// Name of the culture attribute of the language definition
        /// </summary>
        private static string attributeCulture = "culture";

        /// <summary>
        /// name of the connector attribute of the language definition
        /// </summary>
        private static string attributeConnector = "connector";

        #endregion

        #region Members

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static Languages instance = null;

        /// <summary>
        /// Key into cultures and connectors, taken from the text of the "active" node.
        /// </summary>
        private string activeLanguage;

        /// <summary>
        /// Hashtable of all connectors
        /// </summary>
        private Hashtable connectors = new Hashtable();

        /// <summary>
        /// Hashtable of all supported languages
        /// </summary>
        private Hashtable cultures = new Hashtable();

        private string configPath = "Language";

        private string configName = "ControlConfig.xml";

        /// <summary>
        /// Object to sync the singleton
        /// </summary>
        private static object syncroot = new object();

        #endregion

        #region Methods

        /// <summary>
        /// Private constructor, called by Instance method
        /// </summary>
        private Languages()
        {
            // A missing or malformed file is replaced by a default file, which is then parsed the
            // same way.
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(GetConfigFile());
            }
            catch (FileNotFoundException)
            {
                doc = CreateConfigFile();
            }
            catch (XmlException)
            {
                doc = CreateConfigFile();
            }

            // Starting from the document's children lets the recursive ReadNodes find lang and
            // active nodes at any depth.
            XmlNodeList nodes = doc.ChildNodes;

            ReadNodes(nodes);
        }

        /// <summary>
        /// Helper to get the configFileString
        /// </summary>
        /// <returns></returns>
        private string GetConfigFile()
        {
            string dir = Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            string path = dir + System.IO.Path.DirectorySeparatorChar + configPath + System.IO.Path.DirectorySeparatorChar;
            DirectoryInfo info = new DirectoryInfo(path);
            if (!info.Exists)
            {
                info.Create();
            }

            return path + configName;
        }

        #region Creation

        /// <summary>
        /// If no language xml file is found, a new will be created with all
        /// supported languages
        /// </summary>
        /// <returns>XmlDocument with the language definitions</returns>
        private XmlDocument CreateConfigFile()
        {
            // Defaults are thirteen languages with "de" active. The text attribute is the lookup
            // key; "at" uses culture "de-at" but the German connector "de".
            XmlDocument doc = new XmlDocument();

            // create xml document
            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", null, null);
            XmlElement root = doc.CreateElement("babel");
            XmlElement doLang = doc.CreateElement("languages");

            // nodes to add
            XmlElement deLang = doc.CreateElement(nodeNameLang);
            XmlElement enLang = doc.CreateElement(nodeNameLang);
            XmlElement frLang = doc.CreateElement(nodeNameLang);
            XmlElement itLang = doc.CreateElement(nodeNameLang);
            XmlElement nlLang = doc.CreateElement(nodeNameLang);
            XmlElement atLang = doc.CreateElement(nodeNameLang);
            XmlElement skLang = doc.CreateElement(nodeNameLang);
            XmlElement hrLang = doc.CreateElement(nodeNameLang);
            XmlElement csLang = doc.CreateElement(nodeNameLang);
            XmlElement plLang = doc.CreateElement(nodeNameLang);
            XmlElement huLang = doc.CreateElement(nodeNameLang);
            XmlElement slLang = doc.CreateElement(nodeNameLang);
            XmlElement esLang = doc.CreateElement(nodeNameLang);
            XmlElement aLang = doc.CreateElement(nodeNameActive);

            // put all together
            doc.AppendChild(xmlDeclaration);
            doc.AppendChild(root);
            root.AppendChild(doLang);
            doLang.AppendChild(deLang);
            doLang.AppendChild(enLang);
            doLang.AppendChild(frLang);
            doLang.AppendChild(itLang);
            doLang.AppendChild(nlLang);
            doLang.AppendChild(atLang);
            doLang.AppendChild(skLang);
            doLang.AppendChild(hrLang);
            doLang.AppendChild(csLang);
            doLang.AppendChild(plLang);
            doLang.AppendChild(huLang);
            doLang.AppendChild(slLang);
            doLang.AppendChild(esLang);
            doLang.AppendChild(aLang);

            // set language attributes
            xmlDeclaration.Encoding = "utf-8";
            // Arguments are, in order: key text, culture name, connector.
            SetXmlElementAttributes(deLang, "de", "de", "de");
            SetXmlElementAttributes(enLang, "en", "en", "en");
            SetXmlElementAttributes(frLang, "fr", "fr", "fr");
            SetXmlElementAttributes(itLang, "it", "it", "it");
            SetXmlElementAttributes(nlLang, "nl", "nl", "nl");
            SetXmlElementAttributes(atLang, "at", "de-at", "de");
            SetXmlElementAttributes(skLang, "sk", "sk", "sk");
            SetXmlElementAttributes(hrLang, "hr", "hr", "hr");
            SetXmlElementAttributes(csLang, "cs", "cs", "cs");
            SetXmlElementAttributes(plLang, "pl", "pl", "pl");
            SetXmlElementAttributes(huLang, "hu", "hu", "hu");
            SetXmlElementAttributes(slLang, "sl", "sl", "sl");
            SetXmlElementAttributes(esLang, "es", "es", "es");

            // set attribute of active element
            aLang.InnerText = "de";

            // Saved with the utf-8 declaration set above.
            doc.Save(GetConfigFile());

            return doc;
        }

        /// <summary>
        /// Set attributes of language node in xml document
        /// </summary>
        /// <param name="element">xml node to set attributes to</param>
        /// <param name="text">two letter abbreviation</param>
        /// <param name="culture">culture, e.g. de-at</param>
        /// <param name="connector">if a language uses multible connectors in compound words,
        /// put it here, e.g. for de: „es“ is in Geschwindigkeitstarif &lt;"s"&gt;,
        /// but not in Gesetzbuch. so we put an "s,es" into the connector element</param>
        private void SetXmlElementAttributes(XmlElement element, string text, string culture, string connector)
        {
            element.SetAttribute(attributeText, text);
            element.SetAttribute(attributeCulture, culture);
            element.SetAttribute(attributeConnector, connector);
        }

        /// <summary>
        /// Read all xml nodes of the given nodelist
        /// </summary>
        /// <param name="nodes">Nodelist to parse</param>
        private void ReadNodes(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Name.Equals(nodeNameLang))
                {
                    // Hashtable.Add throws on a duplicate text key, and an unknown culture name
                    // makes CultureInfo throw. Nothing here catches either, so construction and
                    // Instance fail.
                    cultures.Add(node.Attributes[attributeText].Value,
                                 new CultureInfo(node.Attributes[attributeCulture].Value));
                    connectors.Add(node.Attributes[attributeText].Value, node.Attributes[attributeConnector].Value);
                }
                else if (node.Name.Equals(nodeNameActive))
                {
                    // If the file holds several "active" nodes, the last one in document order
                    // wins.
                    activeLanguage = node.InnerText;
                }

                // Recurses into every child, lang and active nodes included, so nesting depth does
                // not matter.
                ReadNodes(node.ChildNodes);
            }
        }

        /// <summary>
        /// Recursive method to set the current active language
        /// </summary>
        /// <param name="lang">language identifier</param>
        /// <param name="nodes">XmlNodeList</param>
        private void SetActiveLanguage(string lang, XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Name.Equals(nodeNameActive))
                {
                    // break ends the scan of this level only. The caller keeps iterating, so
                    // "active" nodes under other parents are still updated.
                    node.InnerText = lang;
                    break;
                }

                SetActiveLanguage(lang, node.ChildNodes);
            }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Public property to implement singleton behavior
        /// </summary>
        public static Languages Instance
        {
            get
            {
                if (null == instance)
                {
                    lock (syncroot)
                    {
                        if (null == instance)
                        {
                            instance = new Languages();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// public property to examine the list of supported languages
        /// </summary>
        public List<string> Langs
        {
            get
            {
                // A new sorted list on each call, e.g. "at", "cs", "de"; changing it does not
                // affect the stored languages.
                List<string> list = new List<string>();

                foreach (Object key in cultures.Keys)
                {
                    list.Add(key as string);
                }

                list.Sort();

                return list;
            }
        }

        /// <summary>
        /// Public peroperty to get or set the current language
        /// </summary>
        public string ActiveLanguage
        {
            get { return activeLanguage; }
            set
            {
                // The value should be one of Langs, because ActualCultureInfo and ActualConnector
                // look it up by this key.
                lock (instance)
                {
                    activeLanguage = value;

                    // Reloads the file and replaces only the active node text, so the rest of the
                    // file is written back unchanged. Load throws if the file has gone since
                    // startup.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(GetConfigFile());

                    XmlNodeList nodes = doc.ChildNodes;
                    SetActiveLanguage(activeLanguage, nodes);

                    // save configuration
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.Encoding = System.Text.Encoding.UTF8;

                    XmlWriter writer = XmlWriter.Create(GetConfigFile(), settings);

                    doc.WriteTo(writer);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Property to get the CultureInfo of the currents active language
        /// </summary>
        public CultureInfo ActualCultureInfo
        {
            get
            {
                // Builds a fresh CultureInfo from the stored culture's name on each call, e.g.
                // "de-AT" for the key "at".
                return new CultureInfo(cultures[activeLanguage].ToString());
            }
        }

        /// <summary>
        /// Property to get the connector for the current language
        /// </summary>
        public string ActualConnector
        {
            get
            {
                // e.g. "de" for the key "at".
                return connectors[activeLanguage].ToString();
            }
        }

        #endregion
    }

}
