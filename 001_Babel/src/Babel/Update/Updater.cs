/*
 * Checks for, downloads and installs an application update, then cleans up after it. UpToDate asks
 * the configured server for a package. If one arrives, it is written into the update directory and
 * unpacked, with a zip extractor on a PC and with wceload otherwise. A pending update is then
 * detected from files in that directory: the up-to-date flag file is missing but the update
 * program is present. RunUpdate starts that program, and CleanUp later deletes the whole directory
 * once the flag file exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Vallalor.Babel.Config;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Wireless;
using Vallalor.Utils.Logger;
using Vallalor.Utils.Messages;

namespace Vallalor.Babel.Update
{
	using Process = System.Diagnostics.Process;
	public class Updater
	{
		private static readonly ILogger log = LogManager.GetLogger();

		private static BabelConfig config = BabelConfig.Configuration;
		private static BabelResourceManager manager = BabelResourceManager.Instance;

		private const string updateCab = "BabelUpdate.cab";
		private const string updateMime = "application/vnd.ms-cab-compressed";		

		#region Public Member Methods

		/// <summary>
		/// Startet den Update-Prozess
		/// </summary>
		public static bool RunUpdate()
		{
			// Any exception, including failures rethrown by the download, is logged and still
			// yields true, the same result as a started update.
			try
			{
				Status.Instance.Show(manager.GetString("UPDATER_SEARCHING_ONLINE"));
				if (!UpToDate())
				{
					string file = BabelConfig.Configuration.UpdateDirectory + Path.DirectorySeparatorChar 
						+ BabelConfig.Configuration.UpdateProcessName;
					// The update program gets three space-separated arguments: this process id,
					// then the quoted process name and the quoted status text, so names containing
					// spaces stay one argument each.
					string process = Process.GetCurrentProcess().Id + "";
					string app = "\"" + BabelSession.Instance.ProcessName + "\"" ;
					string msg = "\"" + manager.GetString("UPDATER_INSTALLING") + "\"";

					log.InfoFormat("starting Updateprocess {0} with args {1}, {2}, {3}", file, process, app, msg);

					Process.Start(file, process + " " + app + " " + msg);
					Thread.Sleep(3000);

					return true;
				}
			}
			catch (Exception e)
			{
				log.Error("Updater - RunUpdate: updater not configured properly"+e.GetType().ToString(), e);

				// ein Update konnte nicht gemacht werden - Liste trotzdem anzeigen
				return true;
			}
			return false;
		}

		/// <summary>
		/// Löscht das flag und die Updatedatei
		/// </summary>
		public static void CleanUp()
		{	
			log.Info("Updater - CleanUp: cleaning up the update directory");

			Process unload = null;
			// unloading cab file
			if (Environment.OSVersion.Version.Major < 5) 
			{ // Win CE 4.x

				// Runs only when the OS major version is below 5. The cab name loses ".cab" and
				// gets a suffix, e.g. "BabelUpdate" + "Test" + "CAB" gives "BabelUpdateTestCAB";
				// the three unload.exe runs are awaited one after another.
				string manufacturer = "Example Vendor";
				string cabinetname	= updateCab.Replace(".cab","");
				string test		= "Test";
				string develop		= "Develop";
				string cabFile		= "CAB";

				unload = Process.Start("unload.exe", manufacturer + " " + cabinetname + cabFile);
				unload.WaitForExit();

				unload = Process.Start("unload.exe", manufacturer + " " + cabinetname + test + cabFile);
				unload.WaitForExit();
 
				unload = Process.Start("unload.exe", manufacturer + " " + cabinetname + develop + cabFile);
				unload.WaitForExit();
			}

			string flagFile = BabelConfig.Configuration.UpdateDirectory + Path.DirectorySeparatorChar 
				+ BabelConfig.Configuration.UpToDateFlag;

			// UpToDate treats an existing flag file as meaning no pending update, so only then is
			// the whole update directory, flag included, deleted recursively.
			if (File.Exists(flagFile))
			{
				log.Info("Updater - CleanUp: updateflag found");

				string directory = BabelConfig.Configuration.UpdateDirectory;
				log.InfoFormat("Updater - CleanUp: deleting directory recursively: {0}", flagFile);

				Directory.Delete(directory, true);
			}
		}

		/// <summary>
		/// Downloads only when both UpdateUrl and AddressBase are non-empty, and download errors
		/// propagate to the caller. Returns false only when the flag file is missing and the update
		/// program exists, e.g. a freshly unpacked package without a flag gives false.
		/// </summary>
		public static bool UpToDate()
		{
			// Version checken
			if (!config.UpdateUrl.Equals(string.Empty) && !config.AddressBase.Equals(string.Empty))
			{
				BuildCabFileFromWas(config.AddressBase + config.UpdateUrl, config.UpdateComponent, config.Version);
			}
			if (!File.Exists(BabelConfig.Configuration.UpdateDirectory + Path.DirectorySeparatorChar
				+ BabelConfig.Configuration.UpToDateFlag)
				&& (File.Exists(BabelConfig.Configuration.UpdateDirectory + Path.DirectorySeparatorChar
				+ BabelConfig.Configuration.UpdateProcessName)))
			{
				return false;
			}
			return true;
		}
		#endregion
		#region Private Member Methods

		private static void BuildCabFileFromWas(string url, string component, string version)
		{						
			try
			{	
				// The server is queried with COMPONENT and VERSION parameters, and the credentials
				// come from a new ApplConfig.
				HttpWebRequest	httpReq = (HttpWebRequest)WebRequest.Create(url + "?COMPONENT=" + component + "&VERSION=" + version);
				httpReq.ContentType		= "application/octet-stream";

				ApplConfig config = new ApplConfig();
				httpReq.Credentials		= config.Credentials;
			
				using(HttpWebResponse httpRes = httpReq.GetResponse() as HttpWebResponse )
				{
					// Any other content type means no update: nothing is written and the method
					// returns normally.
					if( httpRes.ContentType.Equals( updateMime ) )
					{
						Status.Instance.Message = manager.GetString("UPDATER_READING_ONLINE");

						// Anfrage liefert eine Liste zurück
						// Liste aus dem Http-Stream holen
						Stream s = httpRes.GetResponseStream(); 
						long size = httpRes.ContentLength;
					
						if( !Directory.Exists(BabelConfig.Configuration.UpdateDirectory))
						{
							Directory.CreateDirectory( BabelConfig.Configuration.UpdateDirectory);
						}

						// Cab File schreiben
						string temp_cabpath = BabelConfig.Configuration.UpdateDirectory
							+ Path.DirectorySeparatorChar 
							+ updateCab;

						// A leftover cab is deleted first, because OpenWrite does not truncate and
						// would keep old bytes past the end of a shorter new file.
						if (File.Exists(temp_cabpath))
						{
							log.Info("Updater - BuildCabFileFromWas: Deleting old cab file");
							File.Delete( temp_cabpath);
						}

						log.Info("Updater - BuildCabFileFromWas: Writing cab file");

						FileInfo	fileInfo = new FileInfo( temp_cabpath);
						FileStream	fs = fileInfo.OpenWrite();
						ReadFully(s, fs);

						s.Close();
						fs.Flush();
						fs.Close();

						// The persistence backup is dropped once a package is stored on disk,
						// before it is unpacked.
						PersistenceConnection.Instance.DeleteBackup();

						// CabFile ausführen
						log.Info("Updater - BuildCabFileFromWas: Executing cab file");
						if (BabelConfig.Configuration.IsBabelPc)
						{
							ExecuteZipFile(temp_cabpath);
						}
						else
						{
							ExecuteCabFile( temp_cabpath);
						}
					}
				}
			}
			catch( System.IO.IOException ioe)
			{
				// Each handler logs, shows an error dialog picked by failure type and rethrows;
				// the socket, web and general handlers also log the wireless signal quality.
				log.Error("UpdateUtil - BuildCabFileFromWas " + ioe.GetType().ToString(), ioe);
				BabelDialog.Show(manager.GetString("ERROR_UPDATE") + "\n\n\n" + manager.GetString("ERROR_UPDATE_IO"));
				throw ioe;
			}
			catch( UpdateException de)
			{
				log.Error("UpdateUtil - BuildCabFileFromWas " + de.GetType().ToString(), de);
				BabelDialog.Show(manager.GetString("ERROR_UPDATE") + "\n\n\n" + manager.GetString("ERROR_UPDATE_IO"));
				throw de;
			}
			catch( SocketException se)
			{
				log.ErrorFormat("Signal quality: {0} %", WirelessConnection.Percent);
				log.Error("UpdateUtil - BuildCabFileFromWas " + se.GetType().ToString(), se);
				BabelDialog.Show(manager.GetString("ERROR_UPDATE") + "\n\n\n" + manager.GetString("ERROR_UPDATE_SOCKET"));
				throw se;
			}
			catch( WebException we)
			{
				log.ErrorFormat("Signal quality: {0} %", WirelessConnection.Percent);
				log.Error("UpdateUtil - BuildCabFileFromWas " + we.GetType().ToString(), we);
				BabelDialog.Show(manager.GetString("ERROR_UPDATE_WEB"));
				throw we;
			}
			catch (Exception e)
			{
				log.ErrorFormat("Signal quality: {0} %", WirelessConnection.Percent);
				log.Error("UpdateUtil - BuildCabFileFromWas " + e.GetType().ToString(), e);
				BabelDialog.Show(manager.GetString("ERROR_UPDATE"));
				throw e;
			}
		}

		/// <summary>
		/// Cab Datei ausführen
		/// Sucht den richtigen CE-Prozessor für die einzelnen Cab-Files automatisch
		/// SP 1: WinCE .NET 4.2 mit SH3 Prozessor
		/// SP 2: WinCE 5.0 mit XScale Prozessor
		/// </summary>
		private static void ExecuteCabFile(string fileName)
		{
			try
			{
				Status.Instance.Message = manager.GetString("UPDATER_EXTRACTING_CAB");
				
				// /noui installs without prompts. After 300 ms the status window is brought back
				// to the front, and then the call blocks until wceload exits.
				Process process = Process.Start("wceload.exe", "/noui \"" + fileName + "\"");
				Thread.Sleep(300);
				Status.Instance.BringToFront();

				process.WaitForExit();

				// A non-zero exit code becomes an UpdateException, which the catch logs and
				// rethrows.
				if (process.ExitCode != 0)
				{
					throw new UpdateException();
				}

			}
			catch (Exception e)
			{
				log.Error("Updater - ExecuteCabFile", e);
				throw e;
			}
		}

		private static void ExecuteZipFile(string filename)
		{
			try
			{
				FastZip fastZip = new FastZip();		    
				// Extracts into the update directory itself, where UpToDate later looks for the
				// flag file and the update program, and then deletes the archive.
				fastZip.ExtractZip( filename, BabelConfig.Configuration.UpdateDirectory, "" );
				File.Delete( filename);
			}
			catch (Exception e)
			{
				log.Error("Updater - ExecuteZipFile", e);
				throw e;
			}
		}
		#endregion

		private static void ReadFully( Stream stream, FileStream fs)
		{
			// Copies in 32 KB chunks until Read returns zero or less, writing only the bytes
			// actually read each time.
			byte[] Buffer = new byte[ 32768 ];
			while( true )
			{
				int read = stream.Read( Buffer, 0, Buffer.Length );
				if( read <= 0)
					return;
				fs.Write(Buffer, 0, read);
			}
		}

	}
}
