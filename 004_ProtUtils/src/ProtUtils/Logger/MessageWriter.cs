using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Vallalor.Utils.Logger.File;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Responsible for wrinting the prepared log messages to the log destination.
    /// </summary>
    /// <since>KR1p10s</since>
    internal class MessageWriter
    {
        /// <summary>
        /// Each Start call creates a new writer and thread and replaces this reference.
        /// </summary>
        private static MessageWriter instance;
        private object SyncRoot;

        private bool active;
        private ManualResetEvent complete;
        /// <summary>
        /// Signals the application that the last logger message has been written.
        /// </summary>
        /// <since>KR2v3p3</since>
        internal static ManualResetEvent Complete
        {
            get { return instance.complete; }
        }

        private List<string> missedMessages = new List<string>();

        private MessageWriter()
        {
            this.SyncRoot = new object();
            this.active = true;

            this.complete = new ManualResetEvent(false);
            // The thread is a foreground thread, so the process keeps running until Shutdown lets
            // Run finish.
            Thread t = new Thread(this.Run);
            t.Priority = ThreadPriority.Highest;
            t.Start();
        }

        /// <summary>
        /// Starts the MessageWriter Thread.
        /// </summary>
        /// <param name="fileInfo">The path information of the file to which the log messages where written of the log mode is file based.</param>
        /// <param name="mode">The log mode.</param>
        /// <param name="countLogFiles">The number of log file to generate (including the current one).</param>
        /// <param name="logFileSize">The size of a log file in bytes</param>
        /// <since>KR1p10s/KR18v3p5s</since>
        internal static void Start(string fileInfo, Mode mode, long logFileSize, int logFileCount)
        {
            // The log directory is created when missing, so fileInfo needs a directory part.
            string fileName = System.IO.Path.GetDirectoryName(fileInfo);
            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }
            // The file settings are set before the writer thread starts, so its first write
            // already uses them.
            LogFile.Instance.LogFileName = fileInfo;
            LogFile.Instance.CountLogFiles = logFileCount;
            LogFile.Instance.LogFileSize = logFileSize;
            instance = new MessageWriter();
        }

        /// <summary>
        /// Shutdowns the Logger.
        /// </summary>
        /// <since>KR1p10s</since>
        internal static void Shutdown()
        {
            // Repeated calls have no effect after the first. The queued message wakes the writer
            // blocked in WaitOne, so it sees active is false.
            if (instance != null && instance.active)
            {
                instance.active = false;
                MessageQueue.Enqueue(DateTime.Now.ToString() + ":     Shutdown logger");
            }
        }

        /// <summary>
        /// Responsible for waiting of messages within the message queue, then to display them
        /// to the message destination.
        /// </summary>
        /// <since>KR1p10s</since>
        protected void Run()
        {
            this.Write(DateTime.Now.ToString() + ":     Starting MessageWriter thread");

            // The writer runs at lowest priority while logging normally and is raised again only
            // for the final drain.
            Thread.CurrentThread.Priority = ThreadPriority.Lowest;

            String message;
            while (this.active)
            {
                MessageQueue.MessageInQueue.WaitOne();
                while (MessageQueue.ContainsMessage)
                {
                    message = MessageQueue.Dequeue();

                    if (message != null)
                    {
                        this.Write(message);
                    }
                }
                // Closing after each batch releases the file between batches. The next write
                // reopens it and checks the size again.
                LogFile.Instance.Close();
            }

            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            // Messages left after active went false, including the shutdown message, are written
            // here before Complete is signalled.
            while ((message = MessageQueue.Dequeue()) != null)
            {
                this.Write(message);
            }
            
            this.Write(DateTime.Now.ToString() + ":     Stopping MessageWriter thread");
            LogFile.Instance.Close();
            // Complete is set only after the last write and close. LogManager.Shutdown waits on
            // it.
            this.complete.Set();
        }

        /// <summary>
        /// Writes the specified message to the log.
        /// </summary>
        /// <param name="message"></param>
        /// <since>KR1p10s</since>
        private void Write(string message)
        {
            StreamWriter myStreamWriter;
            lock (SyncRoot)
            {
                myStreamWriter = LogFile.Instance.GetLogFileStreamWriter();
                if (myStreamWriter == null)
                {
                    // When the file cannot be opened, messages are kept in memory and written, in
                    // order, before the next message that succeeds.
                    this.missedMessages.Add(message);
                    return;
                }
                if (this.missedMessages.Count > 0)
                {
                    this.WriteMissedMessages(myStreamWriter);
                }
                myStreamWriter.WriteLine(message);
                // Flushing each line keeps BaseStream.Length current for the size check in
                // GetLogFileStreamWriter.
                myStreamWriter.Flush();
            }
        }

        private void WriteMissedMessages(StreamWriter writer)
        {
            foreach (string message in this.missedMessages)
            {
                writer.WriteLine(message);
            }
            this.missedMessages.Clear();
        }
    }
}
