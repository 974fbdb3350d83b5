using System;
using System.IO;
using System.Security;

namespace LoggerSpace
{
    /// <summary>
    /// Destinations are bit flags and combine with bitwise OR; None means no destination.
    /// </summary>
    [Flags]
    public enum LogDest : uint
    {
        None = 0,
        Debug = 1,
        File = 2,
        EventLog = 8,
        Track = 4
    }

    public enum LogLevel : uint
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Message = 3,
        /// <summary>
        /// Default shares value 3 with Message, so both names compare equal.
        /// </summary>
        Default = 3,
        Info = 4
    }
}
