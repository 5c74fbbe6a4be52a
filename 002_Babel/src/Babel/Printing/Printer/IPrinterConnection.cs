namespace Vallalor.Babel.Printing.Printer
{
	/// <summary>
	/// Interface for a printer connection.
	/// </summary>
	public interface IPrinterConnection
	{
		/// <summary>
		/// Takes the COM port name; CloseComPort releases that port.
		/// </summary>
		void Init( string comPort );
		void WriteLine( string line );
		void CloseComPort();
        void EjectPaper();
	}
}
