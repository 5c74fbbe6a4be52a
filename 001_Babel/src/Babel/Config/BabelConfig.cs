/*
 * Loads application settings once from babelconfig.xml, in a Config folder beside the executing
 * assembly, and exposes them through the single static Configuration instance. The private
 * constructor reads each setting by XPath under /configuration/babel/. It keeps the built-in
 * default when no node matches and the last node's value when several match. It also makes the
 * update directory absolute for the BABPC component and creates the database folder when one is
 * configured. InitLogManager builds the logger from the loaded mode, file name, size and count, so
 * it relies on construction having finished. Printer settings are not cached: each printer getter
 * re-reads the file through GetFirstValue and falls back from a language-specific entry to the
 * default one.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Drawing;

using Vallalor.Utils;
using Log = Vallalor.Utils.Logger.LogManager;


namespace Vallalor.Babel.Config
{
    public class BabelConfig
    {
		#region Fields

        /// <summary>
        /// Name of the settings file, which GetConfigFile joins to configDir under the assembly's
        /// directory.
        /// </summary>
        private const String configFile = "babelconfig.xml";
        private const String configDir = "Config";
        /// <summary>
        /// XPath prefix for every lookup. For example, the printer name for language "EN" is read
        /// from /configuration/babel/printer/en/name.
        /// </summary>
        private const String babelPath = "/configuration/babel/";

        //update flags
        private const String productive = "productive";
        private const String testing = "testing";
        private const String develop = "develop";

        // babel component
        private const String babelPc = "BABPC";

        // babel features
        private const String babelPcExt = "BPCEX";
       
        //Addresspart Webservice
        private const String babelService = "/mct/";

        //Addresspart Soap
        private const String soapService = "/sap/bc/soap/rfc/";


        /// <summary>
        /// Created by the static initializer on first use of the class. If loading throws here,
        /// callers see a TypeInitializationException and the class cannot be used for the rest of
        /// the process.
        /// </summary>
        public static readonly BabelConfig Configuration = new BabelConfig();        
        
		
        /// <summary>
        /// user, version and connectionType have no default and stay null when their nodes are
        /// absent.
        /// </summary>
        private String user;
        private String version;
        private String updateDir = "Update";
        private String updateProcessName = "babelupdate.exe";
        private String updateFlag = "updateflag";        
        private String upToDateFlag = "uptodateflag";        
        private String logfile = "babel.log";
        private String mode = "Debug";
        /// <summary>
        /// logFileCount and logFileSize are kept as strings and parsed only in InitLogManager, so a
        /// non-numeric value fails there with a FormatException rather than at load time.
        /// </summary>
        private String logFileCount = "2";
        private String logFileSize = "1048576";
        private String updateUrl = String.Empty;
        private String updateComponent = "BABEL";
        private String connectionType;
        private String addressBase = String.Empty;
        private String soapAddressBase = String.Empty;
        private String dbFolder = String.Empty;
        private bool wirelessNeeded = true;
        /// <summary>
        /// Stays 0 unless a logo node holds a parseable integer.
        /// </summary>
        private int logoIndex;
        /// <summary>
        /// Used unless a backColor node gives R, G and B values that parse and lie in
        /// Color.FromArgb's 0–255 range.
        /// </summary>
        private Color backColor = Color.Orange;

		#endregion

		#region Constructors

        private BabelConfig()
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, Load does not fetch external resources that the file references,
            // such as a DTD.
            document.XmlResolver = null;
            // Throws if babelconfig.xml is missing or malformed. GetConfigFile only creates the
            // folder, not the file.
            document.Load(GetConfigFile());

            // Each block below follows one pattern: every matching node overwrites the field, so
            // the last match wins. A matched node that lacks the named attribute makes .Value
            // throw a NullReferenceException.
            XmlNodeList nodesUser = document.SelectNodes(BabelConfig.babelPath + "user");
            foreach (XmlNode node in nodesUser)
            {
                user = node.Attributes["type"].Value;
            }

            XmlNodeList nodesVersion = document.SelectNodes(BabelConfig.babelPath + "version");
            foreach (XmlNode node in nodesVersion)
            {
                version = node.Attributes["value"].Value;
            }

            XmlNodeList nodesComponent = document.SelectNodes(BabelConfig.babelPath + "updateComponent");
            foreach (XmlNode node in nodesComponent)
            {
                updateComponent = node.Attributes["value"].Value;
            }

            XmlNodeList nodesAddressBase = document.SelectNodes(BabelConfig.babelPath + "addressBase");
            foreach (XmlNode node in nodesAddressBase)
            {
                // Both service bases come from the same attribute. For example, a value B gives
                // B/mct/ for AddressBase and B/sap/bc/soap/rfc/ for SoapAdressBase.
                addressBase = node.Attributes["value"].Value + babelService;
                soapAddressBase = node.Attributes["value"].Value + soapService;
            }

            XmlNodeList updateAddress = document.SelectNodes(BabelConfig.babelPath + "updateUrl");
            foreach (XmlNode node in updateAddress)
            {
                updateUrl = node.Attributes["value"].Value;
            }

            XmlNodeList nodesConnection = document.SelectNodes(BabelConfig.babelPath + "connection");
            foreach (XmlNode node in nodesConnection)
            {
                connectionType = node.Attributes["type"].Value;
            }

            XmlNodeList nodesLogo = document.SelectNodes(BabelConfig.babelPath + "logo");
            foreach (XmlNode node in nodesLogo)
            {
                // A missing or non-integer value is swallowed, and logoIndex keeps its previous
                // value (0, or an earlier node's).
                try
                {
                    logoIndex = int.Parse(node.Attributes["value"].Value);
                }
                catch {}
            }

            XmlNodeList updateDirectory = document.SelectNodes(BabelConfig.babelPath + "updateDir");
            foreach (XmlNode node in updateDirectory)
            {
                updateDir = node.Attributes["value"].Value;
            }

            // Must come after the reads of updateComponent and updateDir. For BABPC, updateDir
            // "Update" becomes the assembly directory, a separator, "Update" and a trailing
            // separator. For any other component, including BPCEX, the configured value is kept as
            // written.
            if (updateComponent.Equals(babelPc))
            {
                updateDir = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase)
                    + System.IO.Path.DirectorySeparatorChar + updateDir + System.IO.Path.DirectorySeparatorChar;
            }

            XmlNodeList updateProcess = document.SelectNodes(BabelConfig.babelPath + "updateProcess");
            foreach (XmlNode node in updateProcess)
            {
                updateProcessName = node.Attributes["value"].Value;
            }

            XmlNodeList updateFlagFile = document.SelectNodes(BabelConfig.babelPath + "updateFlag");
            foreach (XmlNode node in updateFlagFile)
            {
                updateFlag = node.Attributes["value"].Value;
            }

            XmlNodeList uptodateFlagNodes = document.SelectNodes(BabelConfig.babelPath + "uptodateFlag");
            foreach (XmlNode node in uptodateFlagNodes)
            {
                upToDateFlag = node.Attributes["value"].Value;
            }

            XmlNodeList nodesLogFile = document.SelectNodes(BabelConfig.babelPath + "logging/logfile");
            foreach (XmlNode node in nodesLogFile)
            {
                logfile = node.Attributes["name"].Value;
            }

            XmlNodeList nodesDbFolder = document.SelectNodes(BabelConfig.babelPath + "dbFolder");
            foreach (XmlNode node in nodesDbFolder)
            {
                dbFolder = node.Attributes["name"].Value;
            }
            
            // The folder is created beside the assembly only when dbFolder is configured. The
            // field keeps the bare name, and no property exposes it.
            if ( ! dbFolder.Equals(String.Empty))
            {
                string dbFolderPath = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase)
                    + System.IO.Path.DirectorySeparatorChar + dbFolder + System.IO.Path.DirectorySeparatorChar;
                DirectoryInfo dir = new DirectoryInfo(dbFolderPath);
                if (!dir.Exists)
                {
                    dir.Create();
                }
            }
            
            
            XmlNodeList nodesLogMode = document.SelectNodes(BabelConfig.babelPath + "logging/mode");
            foreach (XmlNode node in nodesLogMode)
            {
                mode = node.Attributes["type"].Value;
            }

            XmlNodeList nodesLogSize = document.SelectNodes(BabelConfig.babelPath + "logging/logfileSize");
            foreach (XmlNode node in nodesLogSize)
            {
                logFileSize = node.Attributes["value"].Value;
            }

            XmlNodeList nodesLogCount = document.SelectNodes(BabelConfig.babelPath + "logging/logfileCount");
            foreach (XmlNode node in nodesLogCount)
            {
                logFileCount = node.Attributes["value"].Value;
            }

            XmlNodeList nodesWirelessNeeded = document.SelectNodes(BabelConfig.babelPath + "wirelessNeeded");
            foreach (XmlNode node in nodesWirelessNeeded)
            {
                // Any non-empty value counts as true, so value="false" still yields true, and only
                // an empty value gives false.
                wirelessNeeded = (node.Attributes["value"].Value != String.Empty);
            }

            XmlNodeList nodesColor = document.SelectNodes(BabelConfig.babelPath + "backColor");
            foreach (XmlNode node in nodesColor)
            {
                try
                {
                    // Parse errors, missing attributes and components outside 0–255
                    // (ArgumentException from FromArgb) are all swallowed and the previous color
                    // is kept. For example, R="300" leaves Orange.
                    backColor = System.Drawing.Color.FromArgb(int.Parse(node.Attributes["R"].Value), int.Parse(node.Attributes["G"].Value), int.Parse(node.Attributes["B"].Value));
                }
                catch {}
            }
        }
		#endregion

        #region Methods

        private String GetConfigFile()
        {
            // Recomputed on every call, including each GetFirstValue lookup.
            String directory = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            directory = directory + System.IO.Path.DirectorySeparatorChar + configDir + System.IO.Path.DirectorySeparatorChar;
            
            DirectoryInfo dir = new DirectoryInfo(directory);
            // Creates the Config folder if it is absent so the path exists, but the file itself
            // must already be there for Load to succeed.
            if (!dir.Exists)
            {
                dir.Create();
            }
            
            return directory + configFile;
        }


        public void InitLogManager()
        {
            // The local mode hides the field, so the configured text is read through
            // BabelConfig.Configuration.Mode. Upper-casing makes "warn" and "WARN" both select
            // Warn, and any unmatched text, including "DEBUG", keeps Debug.
            Vallalor.Utils.Logger.Mode mode = Vallalor.Utils.Logger.Mode.Debug;

            if (BabelConfig.Configuration.Mode.ToUpper().Equals("INFO"))
            {
                mode = Vallalor.Utils.Logger.Mode.Info;
            }
            else if (BabelConfig.Configuration.Mode.ToUpper().Equals("WARN"))
            {
                mode = Vallalor.Utils.Logger.Mode.Warn;
            }
            else if (BabelConfig.Configuration.Mode.ToUpper().Equals("PERSISTENCE"))
            {
                mode = Vallalor.Utils.Logger.Mode.Persistence;
            }
            else if (BabelConfig.Configuration.Mode.ToUpper().Equals("ERROR"))
            {
                mode = Vallalor.Utils.Logger.Mode.Error;
            }

            // The log file sits directly beside the assembly, with LogFile used as a relative
            // name.
            String logFile = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) 
                + System.IO.Path.DirectorySeparatorChar + BabelConfig.Configuration.LogFile;
            // The size and count strings are parsed here, so the defaults pass 1048576 and 2.
            Log.CreateLogger(logFile, mode, long.Parse(BabelConfig.Configuration.LogFileSize), int.Parse(BabelConfig.Configuration.LogFileCount));
        }

        #region Printer
        
        public string GetPrinter(String language)
        {
            // Lower-cases the language to build the element path, so "DE" reads printer/de/name,
            // and a null language throws. An absent or empty entry falls back to
            // printer/default/name, which in turn gives an empty string if it is missing.
            string printer = GetFirstValue(babelPath + "printer/" + language.ToLower() + "/name");
            if (printer == String.Empty)
            {
                return GetFirstValue(babelPath + "printer/default/name");
            }
            else
            {
                return printer;
            }
        }
        
        public string GetPrinterVendor(String language)
        {
            string vendor = GetFirstValue(babelPath + "printer/" + language.ToLower() + "/vendor");

            if (vendor == String.Empty)
            {
                return GetFirstValue(babelPath + "printer/default/vendor");
            }
            else
            {
                return vendor;
            }
        }

        /// <summary>
        /// Same language-then-default fallback as GetPrinter, applied to the connection element.
        /// GetPrinterVendor follows the same rule for vendor.
        /// </summary>
        public string GetPrinterConnection(String language)
        {
            string connection = GetFirstValue(babelPath + "printer/" + language.ToLower() + "/connection");

            if (connection == String.Empty)
            {
                return GetFirstValue(babelPath + "printer/default/connection");
            }
            else
            {
                return connection;
            }
        }

        public string GetPrinterId(String language)
        {
            // Joins connection, vendor and name with no separator, so "c", "v" and "p" give "cvp".
            // The three getters load the file between three and six times in total.
            return GetPrinterConnection(language) + GetPrinterVendor(language) + GetPrinter(language);
        }

		#endregion

        protected string GetFirstValue( string path )
        {
            // Loads the file afresh on each call, so results reflect the file as it is now, unlike
            // the values the constructor cached at startup.
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(GetConfigFile());
            XmlNodeList nodes = document.SelectNodes(path);
            // Returns the InnerText of the first matching node, which includes the text of any
            // child elements. With no match the result is an empty string, which the printer
            // getters treat as missing.
            foreach (XmlNode node in nodes)
            {
                return node.InnerText;
            }
            return string.Empty;
        }
        #endregion

        #region Properties


        public String User
        {
            get { return user; }
        }

        public String Version
        {
            get { return version; }
            // Changes only the in-memory value; nothing is written back to the file.
            set { version = value; }
        }

        /// <summary>
        /// AddressBase and SoapAdressBase stay empty strings when no addressBase node exists.
        /// </summary>
        public String AddressBase
        {
            get { return addressBase; }
        }

        public String SoapAdressBase
        {
            get { return soapAddressBase; }
        }


        public String UpdateUrl
        {
            get { return updateUrl; }
        }

        public String UpdateComponent
        {
            get { return updateComponent; }
        }

        /// <summary>
        /// Absolute with a trailing separator for BABPC. Otherwise it is the configured or default
        /// name as written.
        /// </summary>
        public String UpdateDirectory
        {
            get { return updateDir; }
        }

        public String UpdateProcessName
        {
            get { return updateProcessName; }
        }

        public String UpdateFlag
        {
            get { return updateFlag; }
        }

        public String UpToDateFlag
        {
            get { return upToDateFlag; }
        }

        /// <summary>
        /// Static accessors for the update flag constants, independent of any loaded setting.
        /// </summary>
        public static String Productive
        {
            get { return productive; }
        }

        public static String Testing
        {
            get { return testing; }
        }

        public static String Develop
        {
            get { return develop; }
        }

        public String ConnectionType
        {
            get { return connectionType; }
        }

        public String LogFile
        {
            get { return logfile; }
        }

        public String Mode
        {
            get { return mode; }
        }

        public String LogFileSize 
        {
            get { return logFileSize; }
        }

        public String LogFileCount
        {
            get { return logFileCount; }
        }

        public bool WirelessNeeded
        {
            get { return wirelessNeeded; }
        }

        public int LogoIndex
        {
            get { return logoIndex; }
        }

        public Color BackColor
        {
            get { return backColor; }
        }

        public bool IsBabelPc
        {
            // Case-sensitive exact match against BABPC or BPCEX. updateComponent starts as BABEL
            // and is only replaced by an attribute value, so it is never null here.
            get { return updateComponent.Equals(babelPc) || updateComponent.Equals(babelPcExt); }
        }

		#endregion
    }
}
