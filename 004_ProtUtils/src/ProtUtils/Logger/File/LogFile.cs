using System.IO;

namespace Vallalor.Utils.Logger.File
{
    /// <summary>
    /// Manages the log file.
    /// </summary>
    /// <since>KR1p10s</since>
    internal class LogFile
    {
        /// <summary>
        /// The only instance of LogFile.
        /// </summary>
        public static readonly LogFile Instance = new LogFile();
        private string logFileName;
        private StreamWriter streamWriter;

        private LogFile()
        {
        }

        /// <summary>
        /// Gets or sets the name of the log file.
        /// </summary>
        /// <since>KR1p10s</since>
        internal string LogFileName
        {
            set { this.logFileName = value; }
        }

        /// <summary>
        /// The default of 1 means only the base file is used and no numbered files are kept.
        /// </summary>
        private int countLogFiles = 1;
        /// <summary>
        /// Gets or sets the number of log files to generate (including the current one).
        /// </summary>
        /// <since>KR1p10s</since>
        internal int CountLogFiles
        {
            set { this.countLogFiles = value; }
        }

        /// <summary>
        /// 1048576 bytes is 1 MiB.
        /// </summary>
        private long logFileSize = 1048576;
        /// <summary>
        /// Gets or sets the size of a log file in bytes.
        /// </summary>
        /// <since>KR1p10s</since>
        internal long LogFileSize
        {
            set { this.logFileSize = value; }
        }

        /// <summary>
        /// Gets the current stream within the current log file for writting purposes.
        /// </summary>
        /// <returns>StreamWriter for the log file, null if not able to open the file.</returns>
        /// <since>KR1p10s</since>
        internal StreamWriter GetLogFileStreamWriter()
        {
            try
            {
                FileStream stream = null;
                // The size is checked before a message is written, so a file can grow past the
                // limit by the last message written to it.
                if (this.streamWriter != null && this.streamWriter.BaseStream.Length < this.logFileSize)
                {
                    return this.streamWriter;
                }
                if (this.streamWriter != null)
                {
                    this.streamWriter.Flush();
                    this.streamWriter.Close();
                    this.streamWriter = null;
                }
                
                // Numbered files are newer than the base file, and higher numbers are newer still,
                // so the first existing file found from the top is the current one.
                for (int i = this.countLogFiles - 1; i >= 0; i--)
                {
                    // Index 0 stands for the base name without a suffix.
                    string number = i == 0 ? string.Empty : "." + i.ToString();
                    if (System.IO.File.Exists(this.logFileName + number))
                    {
                        stream = System.IO.File.Open(this.logFileName + number, FileMode.Append, FileAccess.Write);
                        if (stream.Length >= this.logFileSize)
                        {
                            stream.Close();
                            // All slots are full, so the oldest file is deleted and every file
                            // moves down one number. For example, with 3 files, log is deleted,
                            // log.1 becomes log and log.2 becomes log.1.
                            if (i == this.countLogFiles - 1)
                            {
                                System.IO.File.Delete(this.logFileName);
                                for (int j = 1; j < this.countLogFiles; j++)
                                {
                                    System.IO.File.Move(this.logFileName + "." + j.ToString(), 
                                        this.logFileName + (j == 1 ? string.Empty : "." + (j - 1).ToString()));
                                }
                                // After the shift the top name is free, so Append creates an empty
                                // file there.
                                stream = System.IO.File.Open(this.logFileName + number, FileMode.Append, FileAccess.Write);
                                this.streamWriter = new StreamWriter(stream);
                                return streamWriter;
                            }
                            // The current file is full but a slot is left, so logging moves on to
                            // the next number.
                            i++;
                            stream = System.IO.File.Open(this.logFileName + "." + i.ToString(), FileMode.Append, FileAccess.Write);
                            this.streamWriter = new StreamWriter(stream);
                            return streamWriter;
                        }
                        this.streamWriter = new StreamWriter(stream);
                        return streamWriter;
                    }
                }

                // No log file exists yet, so the base file is created.
                stream = System.IO.File.Open(this.logFileName, FileMode.Append, FileAccess.Write);
                this.streamWriter = new StreamWriter(stream);
                return streamWriter;
            }
            catch
            {
                // Any I/O failure gives null. MessageWriter then keeps the message in memory
                // instead of losing it.
                return null;
            }
        }

        /// <summary>
        /// Flushes and closes the log file.
        /// </summary>
        /// <since>KR1p10s</since>
        internal void Close()
        {
            if (this.streamWriter != null)
            {
                this.streamWriter.Flush();
                this.streamWriter.Close();
                this.streamWriter = null;
            }
        }
    }
}
