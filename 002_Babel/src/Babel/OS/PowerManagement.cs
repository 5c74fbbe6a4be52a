using System;
using System.Runtime.InteropServices;

namespace Vallalor.Babel.OS
{
    /// <summary>
    /// Switches the power management of the device on and off, so that a long running
    /// job (update, database work) is not stopped by the device going to sleep.
    /// Only Windows CE has one; on any other platform both calls do nothing.
    /// </summary>
    public static class PowerManagement
    {
        /// <summary>
        /// Unattended mode: the device keeps running while the display may go off (pm.h)
        /// </summary>
        private const int PPN_UNATTENDEDMODE = 3;

        [DllImport("CoreDll.DLL", EntryPoint = "PowerPolicyNotify", SetLastError = true)]
        private static extern bool WCE_PowerPolicyNotify(int message, int flags);

        /// <summary>
        /// Switch the power management on again: the device may go to sleep
        /// </summary>
        public static void On()
        {
            Notify(false);
        }

        /// <summary>
        /// Switch the power management off: the device keeps running
        /// </summary>
        public static void Off()
        {
            Notify(true);
        }

        private static void Notify(bool unattended)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                WCE_PowerPolicyNotify(PPN_UNATTENDEDMODE, unattended ? 1 : 0);
            }
        }
    }
}
