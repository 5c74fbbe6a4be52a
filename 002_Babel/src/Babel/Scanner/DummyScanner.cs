namespace Vallalor.Babel.Scanner
{
	/// <summary>
	/// Dummy scanner, used to prevent the application from failing its initialization
	/// if there is no suitable scanner hardware attached
	/// </summary>
	class DummyScanner : IScanner
	{
		/// <summary>
		/// Beeping is the only state kept. It starts on and flips with each SwitchBeep.
		/// </summary>
		private bool _beep = true;
		

		#region IScanner Members

		public void SwitchBeep()
		{
            _beep = !_beep;
        }

        public bool IsBeeping()
		{
            return _beep;
        }

        public void Enable(bool enable)
        {
        }

		public void SetOnScan(OnScan onScan)
		{
		}

		public bool InitRfId()
		{
			// Reports success, so callers do not mark RFID as unavailable because of the dummy.
			return true;
		}

		public void ScanRfId()
		{
		}
		
		public void Dispose()
		{
		}
		#endregion
	}
}
