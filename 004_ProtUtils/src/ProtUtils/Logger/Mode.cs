namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// The log level controlling the level of logging information written into the log destination.
    /// </summary>
    /// <since>KR1p10s</since>
    public enum Mode
    {
        /// <summary>
        /// Logger checks each mode by name, not by comparing these values. Error mode lets only the
        /// Error methods through.
        /// </summary>
        Persistence = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4
    }
}
