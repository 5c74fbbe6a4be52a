using System;
using System.Reflection;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Scanner
{
	/// <summary>
	/// Summary description for ScannerFactory.
	/// </summary>
	public class ScannerFactory
	{
		private static IScanner instance = null;
		
		// the scanner control of the current device
		public static IScanner GetScanner()
		{
			// Once set, the same scanner is returned, dummy included, and detection is not run
			// again.
			if (null != instance)
			{
				return instance;
			}
			
			// first try
			try
			{
				instance = InitScanner();
			}
			catch (Exception)
			{
				// create a dummy scanner to make sure that it never fails
				instance = new DummyScanner();
			}

			return instance;
		}
		
		
		public static void DisposeScanner()
		{
			// Disposes the cached scanner but leaves it cached. Called before any GetScanner, it
			// first creates one.
			GetScanner().Dispose();
		}

		#region Helpers
		
		/// <summary>
		/// Initializes the scanner depending on the platform we are running on
		/// </summary>
		/// <returns>IScanner</returns>
		private static IScanner InitScanner()
		{
			if (HardwareType.Instance.IsSymbol)
			{
				return InitSymbolScanner();
			}
			if (HardwareType.Instance.IsPsion)
			{
				return InitPsionScanner();
			}
			if (HardwareType.Instance.IsPc)
			{
				return new DummyScanner();
			}

			// unknown device? try to find out
			if (HardwareType.Instance.IsUnknown)
			{
				// Probe order is Symbol, then Psion, then PC. A successful probe writes the
				// manufacturer to the config file, so later starts take the direct branches above.
				IScanner ret = null;
				
				// first try to connect symbol barcode scanner
				try
				{
					ret = InitSymbolScanner();
					if (ret != null)
					{
						// found a symbol scanner, update hardware configuration
						HardwareType.Instance.Manufacturer = HardwareType.manufacturerSymbol;
						if (System.Environment.OSVersion.Version.Major >= 5 && System.Environment.OSVersion.Version.Minor >= 2)
						{
							HardwareType.Instance.LargeScreen = true;
						}
						return ret;
					}
				}
				catch (Exception)
				{
				}

				// if failed, try to connect psion scanner
				try
				{
					ret = InitPsionScanner();
					if (ret != null)
					{
						// found a psion scanner, update hardware configuration
						HardwareType.Instance.Manufacturer = HardwareType.manufacturerPsion;
						HardwareType.Instance.LargeScreen = true;
						return ret;
					}
				}
				catch (Exception)
				{
				}
				
				// fallback: indentify our system as PC
				ret = new DummyScanner();
				// Persists PC and disables RFID, so later starts go straight to the IsPc branch.
				HardwareType.Instance.Manufacturer = HardwareType.manufacturerPC;
				HardwareType.Instance.RfIdAvailable = false;
				return ret;
			}
			
			// unhandled system, create dummy
			return new DummyScanner();
		}

		/// <summary>
		/// Init a Symbol scanner control
		/// </summary>
		/// <returns>IScanner</returns>
		private static IScanner InitSymbolScanner()
		{
			Assembly asm = Assembly.Load("SymbolControls");
			IScanner ret = asm.CreateInstance("Vallalor.Babel.Scanner.SymbolScanner") as IScanner;
			
			// to prevent exceptions if RFID handling is not supported
			if (HardwareType.Instance.RfIdAvailable && null != ret)
			{
				try
				{
					ret.InitRfId();
				}
				catch (Exception)
				{
					HardwareType.Instance.RfIdAvailable = false;
				}
			}
				
			return ret;
		}
		
		/// <summary>
		/// Init a Psion scanner control
		/// </summary>
		/// <returns>IScanner</returns>
		private static IScanner InitPsionScanner()
		{
			Assembly asm = Assembly.Load("PsionControls");
			IScanner ret = asm.CreateInstance("Vallalor.Babel.Scanner.PsionScanner") as IScanner;
			
			// to prevent exceptions if RFID handling is not supported
			if (HardwareType.Instance.RfIdAvailable && null != ret)
			{
				try
				{
					ret.InitRfId();
				}
				catch (Exception)
				{
					HardwareType.Instance.RfIdAvailable = false;
				}
			}
			
			return ret;
		}
		
		#endregion
	}
}
