using System;
using System.Diagnostics;

namespace LoggerSpace
{
	/// <summary>
	///  EventLog -- logs to the system event log under the configured source.
	///  Internal, so it never clashes with System.Diagnostics.EventLog outside.
	/// </summary>
	class EventLog : Log, IDisposable
	{
		private System.Diagnostics.EventLog m_log;

		public EventLog(string source)
		{
			m_log = new System.Diagnostics.EventLog();
			m_log.Source = source;
		}

		protected override void LogStringLocked(string strToLog, ref int result)
		{
			result = WinConst.ERROR_SUCCESS;
			try
			{
				m_log.WriteEntry(strToLog, EntryType(LockedLevel));
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e, ref result);
			}
		}

		private static EventLogEntryType EntryType(LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Error:	return EventLogEntryType.Error;
				case LogLevel.Warning:	return EventLogEntryType.Warning;
				default:				return EventLogEntryType.Information;
			}
		}

		public void Dispose()
		{
			try
			{
				m_log.Close();
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e);
			}
		}
	}
}
