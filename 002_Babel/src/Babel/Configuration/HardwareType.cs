/*
 * Singleton holding device hardware settings, persisted as XML in a Hardware folder beside the
 * executing assembly. The first access to Instance runs the constructor, which loads the file or,
 * if it is missing or malformed, writes one from the field defaults; ReadNodes then copies the
 * stored values into the fields. Most setters change a field and rewrite the whole file from all
 * current fields, so ComPort and BackgroundColor changes, which write nothing themselves, reach
 * disk only on the next such rewrite.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Vallalor.Utils;

namespace Vallalor.Babel.Configuration
{
	/// <summary>
	/// Summary description for HardwareType.
	/// </summary>
	public class HardwareType
	{
		#region Consts

		/// <summary>
		/// Manufacturer codes stored in the value attribute of the manufacturer node; the Is*
		/// properties compare the loaded string against them, so any other stored code makes all
		/// four false.
		/// </summary>
		public static string manufacturerUnknown = "00";
		public static string manufacturerSymbol = "01";
		public static string manufacturerPsion = "02";
		public static string manufacturerPC = "03";
		
		/// <summary>
		/// Name of the hardware XmlNode
		/// </summary>
		private static string eManufacturer = "manufacturer";
		private static string eRfId = "rfid";
		private static string eBatteryStatus = "batteryStatus";
	    private static string eLargeScreen = "largeScreen";
        private static string eComPort = "comPort";
        private static string eBackColor = "backgroundColor";
		
		/// <summary>
		/// Name of the value attribute
		/// </summary>
		private static string aValue = "value";
		
		/// <summary>
		/// Values of the attributes
		/// </summary>
		private static string attributeIsTrue = "1";
		private static string attributeIsFalse = "0";
		
		#endregion

		#region Members

		private static HardwareType instance = null;

		private bool largeScreen;

		private string configPath = "Hardware";
		private string configName = "HardwareConfig.xml";
		private XmlDocument doc = new XmlDocument();
		/// <summary>
		/// These defaults are what CreateConfigFile writes when no usable file exists: manufacturer
		/// unknown, RFID and battery status on, small screen, empty COM port, grey 230,230,230.
		/// </summary>
		private string manufacturer = manufacturerUnknown;
        private string comPort = String.Empty;
		private bool rfIdAvailable = true;
		private bool batteryStatusAvailable = true;

        private Color defaultColor = Color.FromArgb(230, 230, 230);
        private Color backGroundColor = Color.FromArgb(230, 230, 230);
	    private Color loadedBackGroundColor = Color.FromArgb(230, 230, 230);
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Private constructor, called by Instance method
		/// </summary>
		private HardwareType()
		{
			try
			{
				// Only a missing file or unparsable XML falls back to writing defaults; other load
				// errors propagate out of Instance and leave it unset.
				doc.Load(GetConfigFile());
			}
			catch (FileNotFoundException)
			{
				CreateConfigFile();
			}
			catch (XmlException)
			{
				CreateConfigFile();
			}
			
			// Runs after either branch, so a freshly created file is read back into the same
			// fields it was built from.
			ReadNodes();

		}
		
		/// <summary>
		/// Helper to get the configFileString
		/// </summary>
		/// <returns></returns>
		private string GetConfigFile()
		{
			// The config location is the assembly directory plus Hardware/HardwareConfig.xml; the
			// folder is created here if absent, so both load and save can assume it exists.
			string dir = Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			string path = dir + System.IO.Path.DirectorySeparatorChar + configPath + System.IO.Path.DirectorySeparatorChar;
			DirectoryInfo info = new DirectoryInfo(path);
			if (!info.Exists)
			{
				info.Create();
			}
			
			return path + configName;
		}
		
		/// <summary>
		/// Create HardwareConfig file if it does not exist
		/// </summary>
		public void CreateConfigFile()
		{
			// Rebuilds the document from scratch out of the current fields and replaces the loaded
			// one, so every call rewrites all settings, not only the one that changed.
			doc = new XmlDocument();
			
			// create xml document
			XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", null, null);
			XmlElement root = doc.CreateElement("babel");
			XmlElement hardware = doc.CreateElement("hardware");
			
			// nodes to add
			XmlElement manu = doc.CreateElement(eManufacturer);
			XmlElement rfid = doc.CreateElement(eRfId);
            XmlElement status = doc.CreateElement(eBatteryStatus);
            XmlElement screen = doc.CreateElement(eLargeScreen);
            XmlElement com = doc.CreateElement(eComPort);
            XmlElement color = doc.CreateElement(eBackColor);

			// put all together
			doc.AppendChild(xmlDeclaration);
			doc.AppendChild(root);
			root.AppendChild(hardware);
			hardware.AppendChild(manu);
			hardware.AppendChild(rfid);
			hardware.AppendChild(status);
			hardware.AppendChild(screen);
			hardware.AppendChild(com);
			hardware.AppendChild(color);

			// set hardware attributes
			xmlDeclaration.Encoding = "utf-8";
			manu.SetAttribute(aValue, manufacturer);
			
			// Booleans are stored as "1" or "0"; ReadNodes treats any value other than "1" as
			// false.
			rfid.SetAttribute(aValue, rfIdAvailable?attributeIsTrue:attributeIsFalse);
			status.SetAttribute(aValue, batteryStatusAvailable?attributeIsTrue:attributeIsFalse);
            screen.SetAttribute(aValue, largeScreen ? attributeIsTrue : attributeIsFalse);
            com.SetAttribute(aValue, comPort);
            // The colour is written as three decimal channel attributes, e.g. R="230" G="230"
            // B="230".
            color.SetAttribute("R", backGroundColor.R.ToString());
            color.SetAttribute("G", backGroundColor.G.ToString());
            color.SetAttribute("B", backGroundColor.B.ToString());

			// save configuration
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = System.Text.Encoding.UTF8;
		
			XmlWriter writer = XmlWriter.Create(GetConfigFile(), settings);

			doc.WriteTo(writer);
			writer.Flush();
			writer.Close();
		}
		
		/// <summary>
		/// Read the hardware settings from the loaded document
		/// </summary>
		private void ReadNodes()
		{
			// Nodes are read in a fixed order; a missing node or value attribute throws a
			// NullReferenceException that the outer catch swallows, so fields read before it keep
			// the new values and later ones keep their defaults.
			string basepath = "/babel/hardware/";
			try
			{
				manufacturer = doc.SelectSingleNode(basepath + eManufacturer).Attributes[aValue].Value;
				rfIdAvailable = doc.SelectSingleNode(basepath + eRfId).Attributes[aValue].Value.Equals(attributeIsTrue);
				batteryStatusAvailable = doc.SelectSingleNode(basepath + eBatteryStatus).Attributes[aValue].Value.Equals(attributeIsTrue);
                largeScreen = doc.SelectSingleNode(basepath + eLargeScreen).Attributes[aValue].Value.Equals(attributeIsTrue);
                comPort = doc.SelectSingleNode(basepath + eComPort).Attributes[aValue].Value;
                XmlNode backgroundColor = doc.SelectSingleNode(basepath + eBackColor);

                // A missing colour node leaves both colours at the default grey.
                if (backgroundColor != null)
                {
                    try
                    {
                        // Non-numeric channel text makes Int32.Parse throw, and a value outside
                        // 0–255 makes Color.FromArgb throw; either way the default grey is used,
                        // e.g. R="300" gives 230,230,230.
                        this.backGroundColor = Color.FromArgb(Int32.Parse(backgroundColor.Attributes["R"].Value), Int32.Parse(backgroundColor.Attributes["G"].Value), Int32.Parse(backgroundColor.Attributes["B"].Value));
                    }
                    catch
                    {
                        this.backGroundColor = defaultColor;
                    }

                    this.loadedBackGroundColor = this.backGroundColor;
                }
			}
			catch {}
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Public property to implement singleton behavior
		/// </summary>
		public static HardwareType Instance
		{
			get
			{
				// Double-checked locking: the outer test avoids taking syncroot once the instance
				// exists, and the inner test stops two threads that both saw null from
				// constructing it twice.
				if (null == instance)
				{
					lock (syncroot)
					{
						if (null == instance)
						{
							instance = new HardwareType();
						}
					}
				}
				return instance;
			}
		}
		
		/// <summary>
		/// Create the singleton instance
		/// </summary>
		public static void Init()
		{
			// Reading Instance is enough to run the constructor, so startup can load or create the
			// file before first use.
			HardwareType ht = Instance;
		}
		
		
		/// <summary>
		/// Is the manufacturer unknown?
		/// </summary>
		public bool IsUnknown
		{
			get
			{
				return manufacturer.Equals(manufacturerUnknown);
			}
		}
		
		/// <summary>
		/// Is a symbol scanner available?
		/// </summary>
		public bool IsSymbol
		{
			get
			{
				return manufacturer.Equals(manufacturerSymbol);
			}
		}
		
		/// <summary>
		/// Is a psion scanner available?
		/// </summary>
		public bool IsPsion
		{
			get
			{
				return manufacturer.Equals(manufacturerPsion);
			}
		}
		
		
		/// <summary>
		/// Is this a PC?
		/// </summary>
		public bool IsPc
		{
			get
			{
				return manufacturer.Equals(manufacturerPC);
			}
		}
		
		/// <summary>
		/// Is RFID available?
		/// </summary>
		public bool RfIdAvailable
		{
			get
			{
				return rfIdAvailable;
			}
			set
			{
				// An unchanged value skips the file rewrite; a change locks the instance and
				// rewrites the whole file through CreateConfigFile.
				if (value != rfIdAvailable)
				{
					lock (instance)
					{
						rfIdAvailable = value;
						CreateConfigFile();
					}
				}
			}
		}
		
		/// <summary>
		/// Set manufacturer
		/// </summary>
		public string Manufacturer
		{
			set
			{
				// Write-only; string != compares contents, so reassigning the current code, e.g.
				// "01" over "01", writes nothing.
				if (value != manufacturer)
				{
					lock (instance)
					{
						manufacturer = value;
						CreateConfigFile();
					}
				}
			}
		}
		
		/// <summary>
		/// Is the battery status available?
		/// </summary>
		public bool BatteryStatusAvailable
		{
			get
			{
				return batteryStatusAvailable;
			}
			set
			{
				if (value != batteryStatusAvailable)
				{
					lock (instance)
					{
						batteryStatusAvailable = value;
						CreateConfigFile();
					}
				}
			}
		}

        /// <summary>
        /// Is large screen (VGA) available?
        /// </summary>
        public bool LargeScreen
        {
            get
            {
                return largeScreen;
            }
            set
            {
                if (value != largeScreen)
                {
                    lock (instance)
                    {
                        largeScreen = value;
                        CreateConfigFile();
                    }
                }
            }
        }

        public int ScreenScaleFactor
        {
            get
            {
                // Multiplier for layouts: 2 on a large screen, otherwise 1.
                if (this.largeScreen)
                {
                    return 2;
                }

                return 1;
            }
        }

        public string ComPort
        {
            get { return this.comPort; }
            set
            {
                // Null is ignored and the previous port is kept; the value stays in memory only
                // until another setter or CreateConfigFile rewrites the file.
                if (value != null)
                {
                    this.comPort = value;
                }
            }
        }

        public Color BackgroundColor
        {
            get { return this.backGroundColor; }
            // Changes only the current colour; LoadedBackgroundColor still reports the value read
            // at startup, and the new colour is written only by a later CreateConfigFile.
            set { this.backGroundColor = value; }
        }

        public Color LoadedBackgroundColor
        {
            get { return this.loadedBackGroundColor; }
        }
		#endregion

	    /// <summary>
		/// Object to sync the singleton
		/// </summary>
		private static object syncroot = new object();
	}
}
