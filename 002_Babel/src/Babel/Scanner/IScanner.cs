/*
 * Scanner contract: callers register an OnScan callback that receives a barcode string, and can
 * toggle beeping and enabling.
 */
namespace Vallalor.Babel.Scanner
{
	public delegate void OnScan( string barcode );

	/// <summary>
	/// Summary description for IScanner.
	/// </summary>
	public interface IScanner
	{
        
		void SwitchBeep();
        bool IsBeeping();
		void Enable( bool enable );
		void SetOnScan( OnScan onScan );

        bool InitRfId();
        void ScanRfId();

		void Dispose();
	}
}
