/*
 * Starts the logger with a file in a new temporary folder, a mode, a maximum size and a file
 * count. It writes at several levels, shuts the logger down and reads back what reached the disk.
 * The checks cover which levels each mode keeps and how a full file rolls over.
 */
using System;
using System.IO;
using Vallalor.Utils.Logger;
using Xunit;

namespace Babel.Tests.ProtUtils
{
    /// <summary>
    /// The logger as the programs start it: a file in a folder of its own, a mode, a size and a number of files.
    /// </summary>
    [Collection("Logger")]
    public class LoggerTests
    {
        private static string NewLogFile()
        {
            // Only the path is made; the folder does not exist before CreateLogger, yet the files
            // are read afterwards.
            return Path.Combine(Path.Combine(Path.GetTempPath(), "babel-log-" + Guid.NewGuid().ToString("N")), "Babel.log");
        }

        [Fact]
        public void ErrorModeWritesErrorsAndDropsInfoAndDebug()
        {
            string file = NewLogFile();
            LogManager.CreateLogger(file, Mode.Error, 1024 * 1024, 2);
            ILogger log = LogManager.GetLogger();
            log.Debug("debug-line");
            log.Info("info-line");
            log.Warn("warn-line");
            log.Error("error-line", new InvalidOperationException("boom"));
            // Shutdown comes before reading so the file holds every line written; its stop message
            // shows up in the debug test.
            LogManager.Shutdown();

            string text = File.ReadAllText(file);
            // An error is written with its exception's message after a colon.
            Assert.Contains("error-line: boom", text);
            Assert.DoesNotContain("debug-line", text);
            Assert.DoesNotContain("info-line", text);
            Assert.DoesNotContain("warn-line", text);
        }

        [Fact]
        public void DebugModeWritesEveryLevelButPersistence()
        {
            string file = NewLogFile();
            LogManager.CreateLogger(file, Mode.Debug, 1024 * 1024, 2);
            ILogger log = LogManager.GetLogger();
            log.Persistence("persistence-line");
            log.DebugFormat("debug {0}", 42);
            log.Info("info-line");
            log.Warn("warn-line");
            LogManager.Shutdown();

            string text = File.ReadAllText(file);
            Assert.Contains("debug 42", text);
            Assert.Contains("info-line", text);
            Assert.Contains("warn-line", text);
            Assert.DoesNotContain("persistence-line", text);
            Assert.Contains("Stopping MessageWriter thread", text);
        }

        [Fact]
        public void FullFileRollsOverAndKeepsOnlyTheConfiguredNumberOfFiles()
        {
            string file = NewLogFile();
            // A limit of 400 bytes and 2 files: sixty lines overflow the file many times, yet only
            // the log and its .1 file remain, the first message is gone and the last is found in
            // the .1 file.
            LogManager.CreateLogger(file, Mode.Info, 400, 2);
            ILogger log = LogManager.GetLogger();
            for (int i = 0; i < 60; i++)
            {
                log.InfoFormat("message number {0:000}", i);
            }
            LogManager.Shutdown();

            Assert.True(File.Exists(file));
            Assert.True(File.Exists(file + ".1"));
            Assert.False(File.Exists(file + ".2"));
            Assert.True(new FileInfo(file).Length < 1000);
            string all = File.ReadAllText(file) + File.ReadAllText(file + ".1");
            Assert.DoesNotContain("message number 000", all);
            Assert.Contains("message number 059", File.ReadAllText(file + ".1"));
        }
    }
}
