using System;
using Vallalor.Babel.Configuration;
using Microsoft.WindowsMobile.Status;

namespace Vallalor.Babel.Battery
{
	/// <summary>
	/// Summary description for Wm5_Battery.
	/// </summary>
	public class Wm5_Battery : IBattery
	{
		private SystemState state;
		EventHandler handler = null;
		private bool isAvailable;
		
		public Wm5_Battery()
		{
			try
			{
				// A failing read surfaces here and is passed on unchanged, so an existing instance
				// always has IsAvailable true.
				int test = (int) SystemState.GetValue(SystemProperty.PowerBatteryStrength);
				isAvailable = true;
				state = new SystemState(SystemProperty.PowerBatteryStrength);
			}
			catch
			{
				throw;
			}
		}
		#region IBattery Members
		
		/// <summary>
		/// Is the battery status handling available
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				return isAvailable;
			}
		}
		
		/// <summary>
		/// Get battery strength in percent
		/// </summary>
		public int BatteryStrength
		{
			get
			{
				if (isAvailable)
				{
					// Values above zero are lowered by one, so 100 gives 99 and 0 stays 0.
					int batt = (int) SystemState.GetValue(SystemProperty.PowerBatteryStrength);
					if (batt == 0)
						return batt;
					else
						return (batt-1);
				}
				
				return -1;
			}
		}
		
		/// <summary>
		/// Set event for status changes, event handler has to check status
		/// </summary>
		/// <param name="handler"></param>
		public void SetEventHandler(EventHandler handler)
		{
			this.handler = handler;
			// Only the last handler is kept for ResetStatusHandler, so reset before setting
			// another one.
			state.Changed += new ChangeEventHandler(handler);
		}
		
		/// <summary>
		/// Stop the event handler
		/// </summary>
		public void ResetStatusHandler()
		{
			// A new delegate still removes the old subscription, because delegates with the same
			// target and method compare equal.
			state.Changed -= new ChangeEventHandler(handler);
			handler = null;
		}
		#endregion
	}
}
