using System;
using System.Reflection;
using System.Windows.Forms;
using Vallalor.Babel.Config;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel
{
	/// <summary>
	/// The start of Babel: creates the logger, the hardware, the persistence and the main window,
	/// and hands the window to the Navigator, which opens the login screen.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The name of the navigation file in the configuration folder beside Babel.exe.
		/// </summary>
		private const string navigationFile = "navigation.xml";

		[STAThread]
		static void Main()
		{
			string directory = Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			// Later relative paths resolve against the application folder, not the launch folder.
			Environment.CurrentDirectory = directory;

			// The log manager is set up before the first logger, so startup failures get logged.
			BabelConfig.Configuration.InitLogManager();
			ILogger log = LogManager.GetLogger();
			log.Info("starting Babel");
			try
			{
				HardwareType hardware = HardwareType.Instance;
				ScannerFactory.GetScanner();
				PersistenceConnection.Instance.Initialise();

				BabelForm form = new BabelForm();
				Navigator.Init(form, directory + System.IO.Path.DirectorySeparatorChar + "Config" + System.IO.Path.DirectorySeparatorChar + navigationFile);
				// Login opens on Load, once the window exists.
				form.Load += delegate { Navigator.Call("glLoginView"); };
				form.SettingsRequested += delegate { BabelSession.Instance.DisplaySettingsForm(); };
				Application.Run(form);
			}
			catch (Exception ex)
			{
				log.Error("Babel stopped on an error", ex);
			}
			finally
			{
				// The nested try still logs the stop and shuts the log down if scanner or
				// persistence shutdown throws.
				try
				{
					ScannerFactory.DisposeScanner();
					PersistenceConnection.Instance.ShutDown();
				}
				catch (Exception ex)
				{
					log.Error("shutting down", ex);
				}
				log.Info("stopping Babel");
				LogManager.Shutdown();
			}
		}
	}
}
