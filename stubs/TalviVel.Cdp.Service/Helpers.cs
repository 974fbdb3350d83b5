// Stand-in for the CDP agent's shared assembly: the logging facade and time helper its callers use.
using System;
using System.Reflection;
using LoggerSpace;

namespace TalviVel.Cdp.Service
{
    /// <summary>
    /// One LoggerSpace.Logger for the process, opened from the exe's App.config settings
    /// (LogFilePath, LogFileLevel, LogFileMaxSize). Never throws to its callers.
    /// </summary>
    public static class LoggerHelper
    {
        private static readonly Logger s_logger = CreateLogger();

        private static Logger CreateLogger()
        {
            int result = 0;
            Assembly entry = Assembly.GetEntryAssembly();
            string app = entry != null ? entry.GetName().Name : "TalviVel.Cdp";
            return new Logger(app, LogDest.Debug | LogDest.File, LogDest.File, ref result);
        }

        public static void LogMessage(string message)
        {
            WriteString(string.Empty, LogDest.Debug | LogDest.File, LogLevel.Message, message);
        }

        public static void LogException(Exception e)
        {
            LogException(string.Empty, e);
        }

        public static void LogException(string context, Exception e)
        {
            try { s_logger.LogException(context, e); }
            catch (Exception) { }
        }

        public static void WriteException(string context, Exception e)
        {
            WriteString(context, LogDest.File, LogLevel.Error, e == null ? "Exception: null" : "Exception: " + e);
        }

        public static void WriteString(string component, LogDest dest, LogLevel level, string message)
        {
            try { s_logger.WriteString(component, dest, level, string.IsNullOrEmpty(message) ? " " : message); }
            catch (Exception) { }
        }
    }

    public static class DateTimeHelper
    {
        /// <summary>Seconds elapsed since <paramref name="start"/>.</summary>
        public static double CalculateNumberSeconds(DateTime start)
        {
            return (DateTime.Now - start).TotalSeconds;
        }
    }
}
