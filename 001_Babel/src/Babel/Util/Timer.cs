using System;
using Vallalor.Babel.Build;

namespace Vallalor.Babel.Util
{
    /// <summary>
    /// Sets the clock of the device to the time of the SAP system.
    /// </summary>
    public class Timer
    {
        /// <summary>
        /// Sets the clock of the device; elsewhere the clock is left to the system.
        /// </summary>
        /// <param name="dateTime">the time of the SAP system</param>
        public static void SetTime(DateTime dateTime)
        {
            // Only Windows CE devices have their clock set; on other platforms the call does
            // nothing. The time is handed over as its tick count in text form.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                TimeSetter.Instance.DateTime = dateTime.Ticks.ToString();
                TimeSetter.Instance.Synchronize();
            }
        }
    }
}
