/*
 * Runs the updater's StartUpdate on a temporary folder pair. The update folder holds a copy of the
 * updater assembly as UpdateUtil.exe, a program under the name ._xe, a library and a German
 * resource file with a .DE suffix. The program folder holds an old file. The id of a short sleep
 * process is passed as the process to wait for. Afterwards the test checks which files reached the
 * program folder, under which names, what was removed or left out, and that the update folder
 * gained uptodateflag.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Vallalor.Utils.Logger;
using Xunit;

namespace Babel.Tests.UpdateUtil
{
    /// <summary>
    /// The update job as UpdateUtil.exe runs it: from the update folder it runs in, into the program's folder.
    /// </summary>
    [Collection("Logger")]
    public class UpdaterTests
    {
        [Fact]
        public void StartUpdateWaitsThenCopiesRenamesAndWritesTheFlag()
        {
            string root = Path.Combine(Path.GetTempPath(), "babel-update-" + Guid.NewGuid().ToString("N"));
            string update = Path.Combine(root, "update");
            string program = Path.Combine(root, "program");
            Directory.CreateDirectory(Path.Combine(update, "DE"));
            Directory.CreateDirectory(Path.Combine(program, "DE"));
            string exe = Path.Combine(update, "UpdateUtil.exe");
            File.Copy(typeof(Vallalor.UpdateUtil.Update.Updater).Assembly.Location, exe);
            File.WriteAllText(Path.Combine(update, "BabelProgram._xe"), "new program");
            File.WriteAllText(Path.Combine(update, "Babel.dll"), "new dll");
            File.WriteAllText(Path.Combine(update, "DE", "Babel.resources.dll.DE"), "german");
            File.WriteAllText(Path.Combine(program, "DE", "old.txt"), "old");
            // The log goes to the update folder, and the check below expects it not to be copied
            // into the program folder.
            LogManager.CreateLogger(Path.Combine(update, "BabelUpdate.log"), Mode.Debug, 1024 * 1024, 2);
            // Needs a sleep executable on the path. The process exits after about a second, and
            // the test expects it to have exited once StartUpdate returns.
            Process parent = Process.Start("sleep", "1");

            // loaded from the update folder, as the updater finds its files beside its own exe
            Type updater = Assembly.LoadFile(exe).GetType("Vallalor.UpdateUtil.Update.Updater");
            // StartUpdate is static, hence the null target. All arguments are strings, with the
            // parent's id first, then the target folder.
            updater.GetMethod("StartUpdate").Invoke(null, new object[] { parent.Id.ToString(), program, "Installing" });
            LogManager.Shutdown();

            Assert.True(parent.HasExited);
            // The ._xe file arrives renamed to .exe, and no ._xe name remains in the program
            // folder.
            Assert.Equal("new program", File.ReadAllText(Path.Combine(program, "BabelProgram.exe")));
            Assert.False(File.Exists(Path.Combine(program, "BabelProgram._xe")));
            Assert.Equal("new dll", File.ReadAllText(Path.Combine(program, "Babel.dll")));
            Assert.True(File.Exists(Path.Combine(program, "UpdateUtil.exe")));
            Assert.False(File.Exists(Path.Combine(program, "BabelUpdate.log")));
            // program/DE ends with a single file: old.txt is gone, and the resource file has lost
            // its .DE suffix.
            Assert.Equal(new[] { Path.Combine(program, "DE", "Babel.resources.dll") }, Directory.GetFiles(Path.Combine(program, "DE")));
            Assert.Equal("german", File.ReadAllText(Path.Combine(program, "DE", "Babel.resources.dll")));
            // The suffix is dropped on the copy in the program folder, not on the source in the
            // update folder.
            Assert.False(File.Exists(Path.Combine(update, "DE", "Babel.resources.dll")));
            Assert.True(File.Exists(Path.Combine(update, "uptodateflag")));
        }
    }
}
