/*
 * Entry point of the updater: it writes a log file next to its own executable and, given at least
 * two arguments, runs Updater.StartUpdate between PowerManagement.Off and PowerManagement.On.
 * After a successful update it starts the program named by args[1], passing this process's id. If
 * the update throws, it logs the error, shows a message box and exits without starting that
 * program.
 */
using System;
using System.IO;
using Vallalor.UpdateUtil.Update;
using Vallalor.Utils.Logger;
using Vallalor.Utils;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

namespace Vallalor.UpdateUtil
{
	class Program
	{

		private static readonly ILogger log = LogManager.GetLogger();




		[STAThread]
		static void Main(string[] args)
		{
      String message = "Installiere Update";
      // The log sits in the executable's directory, and Updater skips a file named BabelUpdate.log
      // when copying top-level files.
      string logfile = Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)
        + System.IO.Path.DirectorySeparatorChar + "BabelUpdate.log";
      LogManager.CreateLogger(logfile, Mode.Debug, 1024 * 1024, 2);

			log.Info("starting UpdateUtil.exe");
			log.InfoFormat("starting with argumentcount {0}", args.Length);

			// A third argument, if given, replaces the default status text shown during the
			// update.
			if (args.Length >= 3)
			{
				message = args[2];
			}

			// With fewer than two arguments nothing else runs; args[0] is parsed as the id of the
			// process to wait for, and the directory of args[1] becomes the update destination.
			if (args.Length >= 2)
			{
				//off
        try
        {
          // Any failure here is swallowed so the update still proceeds.
          Vallalor.Babel.OS.PowerManagement.Off();
        }
        catch
        {
        }
				try
				{
					Updater.StartUpdate(args[0], Vallalor.Utils.Path.GetDirectoryName(args[1]), message);

				}
				catch (Exception ex)
				{
					log.Error("Main program: Update failed", ex);
					LogManager.Shutdown();
					MessageBox.Show("Babel update failed. Please contact your system administrator.");
          Vallalor.Babel.OS.PowerManagement.On();
					Application.Exit();
					return;
				}
        //on
        try
        {
          Vallalor.Babel.OS.PowerManagement.On();
        }
        catch
        {
        }

				log.InfoFormat("starting process {0}", args[1]);

				try
				{

					// The started program receives this process's id as its only argument, the
					// same form this program expects in args[0].
					Process.Start(args[1], Process.GetCurrentProcess().Id.ToString());
				}
				catch (Exception e)
				{
					log.Error("Error starting process", e);
				}

				LogManager.Shutdown();
			}
		}
	}
}
