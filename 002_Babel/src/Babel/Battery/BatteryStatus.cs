using System;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Battery
{
	/// <summary>
	/// Summary description for BatteryStatus.
	/// </summary>
	public class BatteryStatus
	{
        static ILogger log = LogManager.GetLogger();
		private static BatteryStatus instance = null;

        private IBattery battery;
		
        #region constructor
        /// <summary>
        /// The battery object is only created when the hardware reports battery status. On failure
        /// the flag is cleared, so later Init calls skip the attempt.
        /// </summary>
        private BatteryStatus()
        {
            if (HardwareType.Instance.BatteryStatusAvailable)
            {
                try
                {
                    this.battery = new Wm5_Battery();
                    log.Debug("BatteryStatus instanciated");
                }
                catch
                {
                    log.Debug("Error creating BatteryStatus");
                    HardwareType.Instance.BatteryStatusAvailable = false;
                }
            }
        }
        #endregion


        #region public properties
        /// <summary>
        /// returns if the battery status is available
        /// </summary>
        public static bool IsAvailable
        {
            // False until Init has run and the battery itself reports that it is available.
            get
            {
                return (instance != null && instance.battery != null && instance.battery.IsAvailable);
            }
        }
        /// <summary>
        /// get the battery strenght in percent
        /// </summary>
        public static int Percent
        {
            get
            {
                // With no battery a fixed 80 is returned, so callers always get a number.
                if (!IsAvailable) return 80;

                return instance.battery.BatteryStrength;
            }
        }
        #endregion


        #region public methods
        /// <summary>
        /// create instance bevor using
        /// </summary>
        public static void Init()
        {
            // Each call replaces the current instance and builds a new battery object.
            instance = new BatteryStatus();
        }
        /// <summary>
        /// set a different handler for the status changed event
        /// </summary>
        /// <param name="handler"></param>
        public static void SetStatusHandler( EventHandler handler )
        {
            // Does nothing when no battery is available, so the handler is then never called.
            if (IsAvailable)
            {
                lock (instance)
                {
                    instance.battery.SetEventHandler(handler);
                }
            }
        }
        /// <summary>
        /// reset any handler that was set for 
        /// a battery status change event
        /// </summary>
        public static void ResetStatusHandler()
        {
            // Also a no-op when the battery is unavailable.
            if (IsAvailable)
            {
                instance.battery.ResetStatusHandler();
            }
        }
        #endregion
    }
}
