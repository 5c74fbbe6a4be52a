using System;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Interface for logger objects
    /// </summary>
    /// <since>KR2p3k</since>
    public interface ILogger
    {
        /// <summary>
        /// Logs messages at the Persistence level.
        /// </summary>
        /// <param name="message">Fures</param>
        void Persistence(string message);

        /// <summary>
        /// Logs messages at the Persistence level.
        /// </summary>
        /// <param name="message">Fures</param>
        /// <param name="ex">The related exception</param>
        void Persistence(string message, Exception ex);

        /// <summary>
        /// Logs messages at the Persistence level.
        /// </summary>
        /// <param name="format">The logged message to be formated</param>
        /// <param name="list">The list of arguments to logged format</param>
        void PersistenceFormat(string format, params object[] list);

        /// <summary>
        /// Logs messages at the debug level.
        /// </summary>
        /// <param name="message">Furess</param>
        void Debug(string message);

        /// <summary>
        /// Logs messages at the debug level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion</param>
        /// <since>KR1p10s</since>
        void Debug(string message, Exception ex);

        /// <summary>
        /// Logs messages at the debug level.
        /// </summary>
        /// <param name="format">The logged message to be formated</param>
        /// <param name="list">The list of arguments to logged format</param>
        void DebugFormat(string format, params object[] list);

        /// <summary>
        /// Logs message at the information level.
        /// </summary>
        /// <param name="message">Furess</param>
        void Info(string message);

        /// <summary>
        /// Logs the exception at the information level.
        /// </summary>
        /// <param name="ex">The related Exception to be logged</param>
        /// <since>KR1p10s</since>
        void Info(Exception ex);

        /// <summary>
        /// Logs messages at the information level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion to be logged</param>
        /// <since>KR1p10s</since>
        void Info(string message, Exception ex);

        /// <summary>
        /// Logs messages at the information level.
        /// </summary>
        /// <param name="format">The logged message to be formated</param>
        /// <param name="list">The list of arguments to logged format</param>
        void InfoFormat(string format, params object[] list);

        /// <summary>
        /// Logs messages at the warning level.
        /// </summary>
        /// <param name="message">Furess</param>
        void Warn(string message);

        /// <summary>
        /// Logs messages at the warning level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">Exceprion</param>
        /// <since>KR1p10s</since>
        void Warn(string message, Exception ex);

        /// <summary>
        /// Logs messages at the warning level.
        /// </summary>
        /// <param name="format">The logged message to be formated</param>
        /// <param name="list">The list of arguments to logged format</param>
        void WarnFormat(string format, params object[] list);

        /// <summary>
        /// Logs messages at error level.
        /// </summary>
        /// <param name="message">Furess</param>
        void Error(string message);

        /// <summary>
        /// Logs the exception at the error level.
        /// </summary>
        /// <param name="ex">The related exception to be logged</param>
        /// <since>KR1p10s</since>
        void Error(Exception ex);

        /// <summary>
        /// Logs messages at error level with exeception information.
        /// </summary>
        /// <param name="message">The message to be logged</param>
        /// <param name="ex">The related Exceprion to be logged</param>
        /// <since>KR1p10s</since>
        void Error(string message, Exception ex);

        /// <summary>
        /// Logs messages at error level.
        /// </summary>
        /// <param name="format">The logged message to be formated</param>
        /// <param name="list">The list of arguments to logged format</param>
        void ErrorFormat(string format, params object[] list);
    }
}
