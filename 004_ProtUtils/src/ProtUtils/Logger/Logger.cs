using System;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Represents a logger. There is one dedicated logger per class.
    /// </summary>
    /// <since>KR2p3k</since>
    public class Logger : ILogger
    {
        private LogManager logManager;
        
        /// <summary>
        /// LogManager.GetLogger creates one instance and hands the same one to every caller,
        /// whatever the class.
        /// </summary>
        internal Logger(LogManager logManager)
        {
            this.logManager = logManager;
        }

        /// <summary>
        /// Logs messages at the Persistence level.
        /// </summary>
        /// <param name="message">Furess</param>
        /// <since>KR2p3k</since>
        public void Persistence(string message)
        {
            // Persistence messages are written only in Persistence mode.
            if (LogManager.Mode == Mode.Persistence)
            {
                Write(" Persistence " + message);
            }
        }

        /// <summary>
        /// Logs messages at the Persistence level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        public void Persistence(string message, Exception ex)
        {
            if (LogManager.Mode == Mode.Persistence)
            {
                // Only the stack trace is written here, not ex.Message. ex must not be null. The
                // stack trace is empty for an exception that was never thrown.
                Write(" Persistence    " + message + ": " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs messages at the Persistence level with provided formating.
        /// </summary>
        /// <param name="format">Formatted message</param>
        /// <param name="list">Listed arguments</param>
        /// <since>KR2p3k</since>
        public void PersistenceFormat(string format, params object[] list)
        {
            if (LogManager.Mode == Mode.Persistence)
            {
                // The format is applied only when the level passes, so filtered calls cost no
                // formatting. A malformed format throws FormatException to the caller.
                Write(" Persistence    " + String.Format(format, list));
            }
        }

        /// <summary>
        /// Logs messages at the debug level.
        /// </summary>
        /// <param name="message">Furess</param>
        /// <since>KR2p3k</since>
        public void Debug(string message)
        {
            // Debug messages pass in Persistence and Debug modes.
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug)
            {
                Write(" Debug          " + message);
            }
        }

        /// <summary>
        /// Logs messages at the debug level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        public void Debug(string message, Exception ex)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug)
            {
                // As with Persistence, ex.Message is left out and only the stack trace follows the
                // message.
                Write(" Debug          " + message + ": " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs messages at the debug level with provided formating.
        /// </summary>
        /// <param name="format">Formatted message</param>
        /// <param name="list">Listed arguments</param>
        /// <since>KR2p3</since>
        public void DebugFormat(string format, params object[] list)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug)
            {
                Write(" Debug          " + String.Format(format, list));
            }
        }

        /// <summary>
        /// Logs message at the information level.
        /// </summary>
        /// <param name="message">Furess</param>
        /// <since>KR2p3</since>
        public void Info(string message)
        {
            // Info uses the same condition as Warn, so Info messages are written in Warn mode too.
            // Only Error mode suppresses them.
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                Write(" Info           " + message);
            }
        }

        /// <summary>
        /// Logs messages at the information level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        public void Info(Exception ex)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                // Only the stack trace is written, without a message or ex.Message.
                Write(" Info           " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Logs messages at the information level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        public void Info(string message, Exception ex)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                // ex.Message goes on the first line and the stack trace starts on a new line.
                Write(" Info           " + message + ": " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs messages at the information level with provided formating.
        /// </summary>
        /// <param name="format">Formatted message</param>
        /// <param name="list">Listed arguments</param>
        /// <since>KR2p3</since>
        public void InfoFormat(string format, params object[] list)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                Write(" Info           " + String.Format(format, list));
            }
        }

        /// <summary>
        /// Logs messages at the warning level.
        /// </summary>
        /// <param name="message">Furess</param>
        /// <since>KR2p3k</since>
        public void Warn(string message)
        {
            // Warn messages pass in every mode except Error.
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                Write(" Warn           " + message);
            }
        }

        /// <summary>
        /// Logs messages at the warning level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">Exceprion</param>
        /// <since>KR1p10s</since>
        public void Warn(string message, Exception ex)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                Write(" Warn           " + message + ": " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs messages at the warning level with provided formating.
        /// </summary>
        /// <param name="format">Formatted message</param>
        /// <param name="list">Listed arguments</param>
        /// <since>KR2p3</since>
        public void WarnFormat(string format, params object[] list)
        {
            if (LogManager.Mode == Mode.Persistence || LogManager.Mode == Mode.Debug || LogManager.Mode == Mode.Info || LogManager.Mode == Mode.Warn)
            {
                Write(" Warn           " + String.Format(format, list));
            }
        }

        /// <summary>
        /// Logs messages at error level.
        /// </summary>
        /// <param name="message">Furess</param>
        /// <since>KR2p3</since>
        public void Error(string message)
        {
            // Error messages are never filtered. This overload writes the text without the Error
            // label that the other Error overloads add.
            Write(message);
        }

        /// <summary>
        /// Logs the exception at the error level.
        /// </summary>
        /// <param name="ex">The related exception</param>
        /// <since>KR1p10s</since>
        public void Error(Exception ex)
        {
            // Only the stack trace of ex is written, without ex.Message.
            Write(" Error              " + ex.StackTrace);
        }

        /// <summary>
        /// Logs messages at error level with exception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        public void Error(string message, Exception ex)
        {
            Write(" Error              " + message + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        /// <summary>
        /// Logs messages at error level with provided formating.
        /// </summary>
        /// <param name="format">Formatted message</param>
        /// <param name="list">Listed arguments</param>
        /// <since>KR2p3</since>
        public void ErrorFormat(string format, params object[] list)
        {
            // It always formats, because error messages are never filtered, so a bad format throws
            // here in every mode.
            Write(" Error              " + String.Format(format, list));
        }

        private void Write(string message)
        {
            // The timestamp is taken when the message is queued, not when the writer thread writes
            // it, so it reflects the caller's time. It uses the current culture format.
            MessageQueue.Enqueue(DateTime.Now.ToString() + ":     " + message);
        }
    }
}
