using System;

namespace Vallalor.Babel.Wireless
{
	/// <summary>
	/// Summary description for IWLan.
	/// </summary>
	public interface IWLan
	{
		/// <summary>
		/// DummyWLan reports true here and a fixed 100 for Percent.
		/// </summary>
		bool IsConnected();
		void SetStatusHandler( EventHandler handler );
		void ResetStatusHandler();
        int Percent { get; }
	}
}
