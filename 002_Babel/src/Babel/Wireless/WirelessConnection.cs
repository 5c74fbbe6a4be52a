using System;
using System.Reflection;
using Vallalor.Babel.Configuration;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Wireless
{
    public class WirelessConnection
    {
        #region Manager methods

        private static ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Singleton
        /// </summary>
        private static WirelessConnection instance = null;

        /// <summary>
        /// Platform dependent wlan control
        /// </summary>
        private IWLan wLan = null;

        /// <summary>
        /// Private constructor to implement singleton
        /// Checks platform and creates platform dependend instances of
        /// the wlan component
        /// </summary>
        private WirelessConnection()
        {
            // Each manufacturer branch returns after its init. An exception from either is logged
            // and falls through to the dummy.
            try
            {
                if (HardwareType.Instance.IsSymbol)
                {
                    InitSymbolWlan();
                    return;
                }
                else if (HardwareType.Instance.IsPsion)
                {
                    InitPsionWlan();
                    return;
                }
            }
            catch (Exception e)
            {
                log.Debug("Error creating Symbol WLan instance", e);
            }

            // if still no wlan control object was created
            // fallback: create dummy wlan
            if (null == wLan)
            {
                wLan = new DummyWLan();
                log.Debug("Dummy Wlan instanciated");
            }
        }

        private void InitSymbolWlan()
        {
            Assembly asm = Assembly.Load("SymbolControls");
            wLan = asm.CreateInstance("Vallalor.Babel.Wireless.SymbolWLan") as IWLan;
            log.Debug("SymbolWLan instanciated");
        }

        private void InitPsionWlan()
        {
            Assembly asm = Assembly.Load("PsionControls");
            wLan = asm.CreateInstance("Vallalor.Babel.Wireless.PsionWlan") as IWLan;
            log.Debug("PsionWlan instanciated");
        }

        /// <summary>
        /// Create the WirelessConnection instance
        /// To be called on startup by BabelForm
        /// </summary>
        public static void Init()
        {
            // Each call builds a new instance and replaces the previous one; nothing is created
            // lazily.
            instance = new WirelessConnection();
        }

        #endregion

        /// <summary>
        /// Check if we have a wlan connection
        /// </summary>
        /// <returns></returns>
        public static bool HasConnection()
        {
            // Before Init this reports a connection and does not fail, so callers need not check
            // IsInitial first.
            if (null != instance)
            {
                // Locking on the instance serialises all calls into the wLan object across
                // threads.
                lock (instance)
                {
                    return instance.wLan.IsConnected();
                }
            }

            return true;
        }

        /// <summary>
        /// Get a value for the quality of the wlan connection in percentage
        /// </summary>
        /// <returns>int (0-100)</returns>
        public static int Percent
        {
            get
            {
                if (null != instance)
                {
                    lock (instance)
                    {
                        return instance.wLan.Percent;
                    }
                }

                // Before Init the quality reads as 1, not 0.
                return 1;
            }
        }

        /// <summary>
        /// Set the event handler to get peroiodic updates on the connection state
        /// </summary>
        /// <param name="handler">EventHandler</param>
        public static void SetStatusHandler(EventHandler handler)
        {
            if (null != instance)
            {
                lock (instance)
                {
                    instance.wLan.SetStatusHandler(handler);
                }
            }
        }

        /// <summary>
        /// Stop the event handler to get peroiodic updates on the connection state
        /// </summary>
        public static void ResetStatusHandler()
        {
            if (null != instance)
            {
                lock (instance)
                {
                    instance.wLan.ResetStatusHandler();
                }
            }
        }

        /// <summary>
        /// True until Init has run.
        /// </summary>
        public static bool IsInitial
        {
            get { return null == instance; }
        }
    }
}
