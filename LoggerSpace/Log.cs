using System;
using System.Diagnostics;

namespace LoggerSpace
{
	/// <summary>
	///  Log -- The base of every log destination (DebugLog, FileLog, EventLog).
	///  It filters by level, builds the line and hands it to the
	///  destination under the log's lock.
	/// </summary>
	abstract class Log
	{
		private LogLevel m_logLevel = LogLevel.Default;	// the maximum level printed
		private bool     m_showTime;					// prefix lines with the time stamp
		private LogLevel m_lockedLevel;					// level of the line being written
		private readonly object m_lock = new object();

		//---------------------------------------------------------------------
		// ShowTime -- turn the time stamp prefix on or off.
		//
		public void ShowTime(bool show)
		{
			m_showTime = show;
		}

		//---------------------------------------------------------------------
		// SetLogLevel -- set the maximum level printed by this log.
		//
		public void SetLogLevel(LogLevel logLevel)
		{
			m_logLevel = logLevel;
		}

		//---------------------------------------------------------------------
		/// <summary>
		// LogString -- Write one report to this log.
		//
		// Parameters:
		//	app		-- the application name
		//	subMod	-- the sub module that reported
		//	level	-- the level of the report; above the log level it is dropped
		//	timeStamp -- shown only when ShowTime(true) was set
		//	str		-- the report
		//
		// Returns:
		//	ERROR_SUCCESS, or the error of the destination
		/// </summary>
		public int LogString(string app, string subMod, LogLevel level, string timeStamp, string str)
		{
			int result = WinConst.ERROR_SUCCESS;

			if (level == LogLevel.None || level > m_logLevel)
			{
				return result;
			}

			string line = string.Format("{0} {1} {2}: {3}", app, subMod, LevelName(level), str);
			if (m_showTime && timeStamp != null)
			{
				line = timeStamp + " " + line;
			}

			lock (m_lock)
			{
				m_lockedLevel = level;
				LogStringLocked(line, ref result);
			}
			return result;
		}

		// LockedLevel -- the level of the line LogStringLocked is writing.
		protected LogLevel LockedLevel
		{
			get { return m_lockedLevel; }
		}

		// LogStringLocked -- Write the finished line; called under the log's lock.
		protected abstract void LogStringLocked(string strToLog, ref int result);

		// Several names share a value, so the level is named here rather than by ToString.
		private static string LevelName(LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Error:	return "Error";
				case LogLevel.Warning:	return "Warning";
				case LogLevel.Message:	return "Message";
				case LogLevel.Info:		return "Info";
				default:				return ((uint)level).ToString();
			}
		}
	}

	/// <summary>
	///  DebugLog -- logs to the debugger output.
	/// </summary>
	class DebugLog : Log
	{
		protected override void LogStringLocked(string strToLog, ref int result)
		{
			result = WinConst.ERROR_SUCCESS;
			try
			{
				Trace.WriteLine(strToLog);
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e, ref result);
			}
		}
	}
}
