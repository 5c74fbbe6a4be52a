using System;

namespace Vallalor.Babel.Battery
{
	/// <summary>
	/// Summary description for IBattery.
	/// </summary>
    internal interface IBattery
    {
        void SetEventHandler(EventHandler handler);
        void ResetStatusHandler();
        /// <summary>
        /// BatteryStatus checks this before reading BatteryStrength or setting handlers.
        /// </summary>
        bool IsAvailable { get; }
        int BatteryStrength { get; }
    }
}
