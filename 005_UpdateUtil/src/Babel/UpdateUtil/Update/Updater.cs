/*
 * Waits for the parent process to exit, then copies the contents of the updater's own directory
 * over the destination. First, language subfolders get an unsuffixed copy of their suffixed
 * resource DLL. Next, destination subfolders matching source subfolders are deleted. Then files
 * and subfolders are copied with retries, an "uptodateflag" file is created, and the temporary
 * resource copies are removed. The static fields files2Ignore and files2Delete carry state from
 * the first phase to the later ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Vallalor.Utils;
using Vallalor.Utils.Logger;
using Vallalor.Utils.Messages;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace Vallalor.UpdateUtil.Update
{
	public class Updater
	{
		private static readonly ILogger log = LogManager.GetLogger();

		/// <summary>
		/// Failed deletes and copies get up to 20 retries, 1 s apart: 21 attempts in all before the
		/// exception is rethrown.
		/// </summary>
		private const int maxRetry = 20;

		private const string logFileName = "BabelUpdate.log";

		/// <summary>
		/// Keyed by full path of the language-suffixed resource files, so CopyDirRecursivly copies
		/// only their renamed copies to the destination.
		/// </summary>
		private static Hashtable files2Ignore = new Hashtable();

    /// <summary>
    /// Paths of the renamed copies created in the source folders, removed once copying has
    /// finished.
    /// </summary>
    private static List<string> files2Delete = new List<string>();

		public static void StartUpdate(string parentProcess, string destination, string message)
		{
      log.Info("StartUpdate");

			// The trailing dots grow from "." to "..." as the update moves through its phases.
			Status.Instance.Show(message + ".");

			try
			{
				log.InfoFormat("waiting for process {0}", parentProcess);

				// A non-numeric id makes int.Parse throw, and an unknown id makes GetProcessById
				// throw; both are caught below, and the update then continues without waiting.
				Process parent = Process.GetProcessById(int.Parse(parentProcess));
				if (parent != null && !parent.HasExited)
				{
					while (!parent.HasExited) { System.Threading.Thread.Sleep(500); }
				}
			}
			catch (Exception e)
			{
				log.Info("Parent process is unavailable " + e.GetType().ToString(), e);
			}

			DirectoryInfo sourceDirInfo = new DirectoryInfo(GetApplPath());

			Status.Instance.Message = message + "..";

			foreach (DirectoryInfo item in sourceDirInfo.GetDirectories())
			{
				String resource = "Babel.resources.dll";

				// if subfolder is a language folder copy the Babel.resources.dll into the subfolder
				if (IsLanguageDir(item))
				{
					try
					{
						// For a folder named X this is X\Babel.resources.dll.X, which is copied to
						// X\Babel.resources.dll.
						FileInfo fileInfo = new FileInfo(item.FullName + Path.DirectorySeparatorChar
							+ resource + "." + item.Name);

            if (fileInfo.Exists)
						{
							files2Ignore.Add(fileInfo.FullName, fileInfo);
							fileInfo.CopyTo(item.FullName + Path.DirectorySeparatorChar + resource, true);
              files2Delete.Add(item.FullName + Path.DirectorySeparatorChar + resource);
						}
					}
					catch (Exception ex)
					{
						log.ErrorFormat("StartUpdate - trying to move dll {0} to {1}", item.FullName
							+ Path.DirectorySeparatorChar + resource + "." + item.Name,
							item.FullName + Path.DirectorySeparatorChar + resource);
						log.Error("StartUpdate", ex);
					}
				}
			}

			// Whole subfolders are removed first so files absent from the update do not survive;
			// top-level destination files are only overwritten.
			foreach (DirectoryInfo item in sourceDirInfo.GetDirectories())
			{
				String destinationDirName = destination + Path.DirectorySeparatorChar + item.Name;

				if (Directory.Exists(destinationDirName))
				{
					int retry = 0;
					bool success = false;
					log.InfoFormat("deleting old directory {0}", destinationDirName);
					while (!success)
					{
						try
						{
							Directory.Delete(destinationDirName, true);
							success = true;
						}
						catch (Exception e)
						{
							if (retry >= maxRetry)
							{
								// Once retries are used up, the exception leaves StartUpdate and
								// reaches the error handling in Main.
								throw e;
							}
							retry++;
							log.Error("Error deleting direcory " + destinationDirName, e);
							Thread.Sleep(1000);
						}
					}
				}
			}

			Status.Instance.Message = message + "...";

			foreach (FileInfo item in sourceDirInfo.GetFiles())
			{
				// Exact, case-sensitive match, so the updater's own log is not copied.
				if (!item.Name.Equals(logFileName))
				{
					CopyFile(item, destination);
				}
			}

			foreach (DirectoryInfo item in sourceDirInfo.GetDirectories())
			{
				CopyDirRecursivly(item, destination);
			}



      string path = Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)
        + Path.DirectorySeparatorChar + "uptodateflag";
      log.InfoFormat("creating flag {0}", path);
      // The empty flag is created in the updater's directory only after every copy has succeeded.
      File.Create(path).Close();
      foreach (string item in files2Delete)
      {
        try
        {
          // A failed delete is only logged.
          File.Delete(item);
        }
        catch (Exception e)
        {
          log.Error("error on deleting file", e);
        }
      }


			try
			{
				Status.Instance.Dispose();
			}
			catch
			{
			}
		}

		protected static string GetApplPath()
		{
			return Vallalor.Utils.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
		}

		/// <summary>
		/// Matches a folder name against Languages.ValidLanguages, ignoring case by comparing
		/// ToUpper on both sides.
		/// </summary>
		protected static bool IsLanguageDir(DirectoryInfo di)
		{	
			foreach (String lang in Languages.ValidLanguages)
			{
				if (di.Name.ToUpper().Equals(lang.ToUpper()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Creates destination\di.Name if needed, copies its files except ignored ones, then
		/// recurses with that folder as the new destination.
		/// </summary>
		protected static void CopyDirRecursivly(DirectoryInfo di, string destination)
		{
			log.InfoFormat("coping directory {0} to {1}", di.FullName, destination);

			if (!Directory.Exists(destination + Path.DirectorySeparatorChar + di.Name))
			{
				Directory.CreateDirectory(destination + Path.DirectorySeparatorChar + di.Name);
			}

			foreach (FileInfo item in di.GetFiles())
			{
				if (!files2Ignore.ContainsKey(item.FullName))
				{
					CopyFile(item, destination + Path.DirectorySeparatorChar + di.Name);
				}
			}

			foreach (DirectoryInfo item in di.GetDirectories())
			{
				CopyDirRecursivly(item, destination + Path.DirectorySeparatorChar + di.Name);
			}
		}

		protected static void CopyFile(FileInfo info, string destination)
		{
			bool success = false;
			int retry = 0;

			log.InfoFormat("copy file {0} from {1} to {2}", info.Name, info.FullName, destination);

			while (!success)
			{
				try
				{
					// Files named "._xe" are stored under the ".exe" name in the destination;
					// every other file keeps its name, and existing files are overwritten.
					if (info.Name.Equals("BabelProgram._xe"))
					{
						info.CopyTo(destination + Path.DirectorySeparatorChar + "BabelProgram.exe", true);
					}
					else if (info.Name.Equals("BabelPC._xe"))
					{
						info.CopyTo(destination + Path.DirectorySeparatorChar + "BabelPC.exe", true);
					}
					else
					{
						info.CopyTo(destination + Path.DirectorySeparatorChar + info.Name, true);
					}
					success = true;
				}
				catch (Exception e)
				{
					if (retry >= maxRetry)
					{
						throw e;
					}
					retry++;
					log.Error("Error copying file " + info.Name, e);
					Thread.Sleep(1000);
				}
			}
		}
	}
}
