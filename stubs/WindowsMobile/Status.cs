// Stand-in for Microsoft.WindowsMobile.Status (Microsoft.WindowsMobile.Status.dll of the
// Windows Mobile 5 SDK), the device's system-state API that Wm5_Battery reads the battery
// charge from. Linux and a PC have no such state: GetValue throws NotSupportedException, as
// the missing device library does there, and BatteryStatus then marks the battery status as
// not available.
using System;

namespace Microsoft.WindowsMobile.Status
{
    /// <summary>
    /// The system properties that Babel reads
    /// </summary>
    public enum SystemProperty
    {
        PowerBatteryStrength
    }

    /// <summary>
    /// Handler of a change of a system property
    /// </summary>
    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    /// <summary>
    /// Data of a change of a system property
    /// </summary>
    public class ChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A system property and its changes
    /// </summary>
    public class SystemState
    {
        /// <summary>
        /// Raised when the property changes; never on this platform
        /// </summary>
        public event ChangeEventHandler Changed;

        /// <summary>
        /// Ignores the property and never raises Changed, unlike Windows Mobile, where this
        /// instance watches that property.
        /// </summary>
        public SystemState(SystemProperty property)
        {
        }

        /// <summary>
        /// Value of a system property; this platform has none
        /// </summary>
        public static object GetValue(SystemProperty property)
        {
            throw new NotSupportedException("no system state on this platform: " + property);
        }
    }
}
