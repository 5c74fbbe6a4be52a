using System;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Manages all Logger objects providing a method to access them.
    /// </summary>
    /// <since>KR2p3</since>
    public class LogManager
    {
        /// <summary>
        /// Gets the logger manager instance. There is only one logger manager instance during application life cycle.
        /// </summary>
        /// <since>KR2p3</since>
        public static readonly LogManager Instance = new LogManager();

        /// <summary>
        /// This is shared by every logger and read on each log call.
        /// </summary>
        internal static Mode Mode;

        private ILogger log;

        private LogManager()
        {
        }

        /// <summary>
        /// Creates the logger.
        /// </summary>
        /// <param name="fileInfo">The path information of the file to which the log messages where to written if the log mode is file based.</param>
        /// <param name="mode">The log mode.</param>
        /// <param name="countLogFiles">The number of log files to generate (including the current one).</param>
        /// <param name="logFileSize">The size of a log file in bytes.</param>
        /// <since>KR2p3k/KR18v3p5s</since>
        public static void CreateLogger(string fileInfo, Mode mode, long logFileSize, int logFileCount)
        {
            // The mode is set before the banner below, so the banner is filtered by the new mode.
            // In Error mode it is not written.
            LogManager.Mode = mode;
            MessageWriter.Start(fileInfo, mode, logFileSize, logFileCount);
            // The writer thread was started just above, so the banner lines are queued behind its
            // start message.
            ILogger log = GetLogger();
            log.Info("");
            log.Info("");
            log.Info("#############################################################");
            log.Info(string.Format("Starting logger at: {0}", DateTime.Now.ToString()));
            log.Info(string.Format("Log mode: {0}", mode.ToString()));
            log.Info("#############################################################");
            log.Info("");
            log.Info("");
        }

        /// <summary>
        /// Get the logging instance from the Log Manager
        /// </summary>
        /// <returns>Instalce of the <see cref="ILogger"/></returns>
        /// <since>KR2p3k</since>
        public static ILogger GetLogger()
        {
            // The lock keeps two first callers from creating two loggers. Every call returns the
            // same instance.
            lock(Instance)
            {
                if (Instance.log == null)
                {
                    Instance.log = new Vallalor.Utils.Logger.Logger(Instance);
                }
                return Instance.log;
            }
        }

        /// <summary>
        /// Shutdowns the logger manager.
        /// </summary>
        /// <since>KR2p3k</since>
        public static void Shutdown()
        {
            // CreateLogger must have run first, because Complete reads the writer it creates. The
            // wait has no timeout and ends only when the writer thread has drained the queue.
            MessageWriter.Shutdown();
            MessageWriter.Complete.WaitOne();
        }
    }
}
