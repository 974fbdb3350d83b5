using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Reflection;
using System.Configuration;

namespace LoggerSpace 
{
	/// <summary>
	///
	///  Flags to select the place to put the log data to.
	///  Multiple log destinations are supported.
	///  This is a multi-select option.
	///  The selection options are:
	///
	///  Debug -- Display it in finding problems
	///  Track -- Save it to a log file for after finding problems.
	///  EventLog -- Send it to the system event / message log
	/// </summary>
	/// 
	[FlagsAttribute]
	public enum LogDest : uint
	{
		None		=	0,
		Debug		=	(1u << 0),
		File		=   (1u << 1),
		Track 		=   (1u << 2),
		/// <summary>
		/// getLogs maps only Debug, File and EventLog to log objects. A Track bit selects nothing.
		/// </summary>
		EventLog	=	(1u << 3),

		// Names the service code uses for the same destinations.
		MF_FILE		=	File,
		MF_BOTH		=	(Debug | File),
	}

	/// <summary>
	/// LogLevel -- The printing levels of the logging system.
	/// Violations of procedure (asserts) are Error Log Reports.
	/// </summary>
	public enum LogLevel : uint
	{
		None	=   (0u << 0),
		Error	=   (1u << 0),
		/// <summary>
		/// The value 3 is the Error bit and the Warning bit together. Default (Error | Message) is
		/// therefore also 3.
		/// </summary>
		Message	=   3u,
		Default =   (Error | Message),
		Warning =   (1u << 1),
		Info    =   (1u << 2),

		// Names the service code uses for the same levels.
		LANDESK_SERVER_LOG_ERROR	=	Error,
		LANDESK_SERVER_LOG_DEBUG	=	Info,
	}
	
	/// <summary>
	/// This is the main interface object for Logging into our system.
	///  One object for the instance
	//
	//	The public APIs are :
	//		1 debug configuration - ctor
	//		2 set the Log levels  - Set()
	//		3 Exception Reports   - LogException
	//		5 Error, Message, Warning reports - WriteString
	//		6 Flush all log entries - Dispose
	/// </summary>

	public class Logger : IDisposable
	{
		private LogDest m_dest;

		private string m_logFilePath;       // log file name available for log file
		private string m_app;               // Application name for this log

		/// <summary>
		///	
		/// Protected members
		/// ------------------
		/// 
		/// m_debugLog -- the object that logs to display to the debugger
		/// m_file_log -- the object that logs to the log file
		/// m_event_log - the object that logs to the event log.
		///
		/// </summary>
		///
		private DebugLog m_debugLog;		// Our instance of DebugLog
		private FileLog  m_fileLog;			// Our instance of FileLog

		private string m_eventSource;	
		private EventLog m_eventLog;		// Our instance of EventLog
		
		///  m_app is the application name -- or the log name in event viewer

		/// <summary>
		/// SetShowTime 
		/// The called object knows automatically what logs are enabled.
		/// Set the logs to SHOW that the log is awake.
		/// This will only make the logs SHOW the time -- thats it!
		///
		/// dest -- Debug | File | EventLog
		/// </summary>

		public void SetShowTime(LogDest dest)
		{
			try
			{
				// Set Desired Logs that they SHOW the time.
				//  look into our requested log destinations.
				ArrayList logs = getLogs(m_dest & dest);
				foreach ( Log log in logs)
				{
					log.ShowTime(true);
				} 

				//
				// Set all other logs that they HIDE the time.
				logs = getLogs(m_dest & ~dest);

				foreach ( Log log in logs)
				{
					log.ShowTime(false);
				}
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e);
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		//// Set  --Sets log level for the log destinations that belong to this logger.
		//
		// Parameters:
		//
		//	dest	-- The log to set the log level.
		//  logLevel -- The maximum log level to print at
		//	
		// Returns:
		//	NONE
		/// </summary>
		
		public void SetPrintLevel(LogDest dest, LogLevel logLevel)
		{
			try
			{
				foreach (Log log in getLogs(m_dest & dest) )
				{
					log.SetLogLevel(logLevel);
				}
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e);
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		//// Write -- Writes a report string to the desired logging systems.
		//
		// Parameters:
		//
		//	subMod	-- the name of the subModule that reported this event.  CAP.
		//	level	-- The log level to report to.
		//	dest	-- The log destination showing where the debug goes to.
		//	strToLog-- The string to put into the log.
		//	
		// Returns:
		//	NONE
		/// </summary>
		/// 
		public void WriteString(string subMod, LogDest dest, LogLevel level, string strToLog)
		{
			try
			{
				// Debug.Assert is compiled only into DEBUG builds, so release builds do not check
				// for empty strings here.
				Debug.Assert(0 < strToLog.Length);  // caller should not send empty string to log
												    // because we would not know what culprit caused
												    // this to occur (other than looking in the
												    // Logger.cs or Driver code)

				// Synthesize a time stamp for reporting to the log.
				string timeStamp = getTimeStamp();
				
				// getLogs drops any destination that was not opened, so callers may pass extra
				// bits.
				foreach (Log log in getLogs(dest) )
				{	
					log.LogString(m_app, subMod, level, timeStamp, strToLog);
				}
			}
			catch (Exception e)
			{
			    ErrorReporter.LogException(e);
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		// LogException -- Report exception information as an Error Level log
		// entry in the logging system(s).
		//
		// Parameters:
		//  subSystem -- name of sub-module experiencing the exception
		//	e	-- the exception that occurred
		//	
		// Returns:
		//	NONE
		/// </summary>
		//

		// LogException -- This function is the interface for submitting
		// Exceptions to the Log. 
		//
		public void LogException( string subSystem, Exception e)
		{
			LogException( subSystem, e.Message, e.StackTrace);
		}

		public void LogException(
							 string subSystem,
							 string msg,
							 string stackTrace
							)
		{
			try
			{
				// Compose the Exception Message.
				string src = string.Format("Exception: {0}{1}", msg, stackTrace);

				// Get the proper log config.
				LogDest dest = LogDest.None;	// Default is Nowhere

				// The destination set is rebuilt from the opened logs only. Track is never
				// forwarded.
				if ( (m_dest & LogDest.EventLog) == LogDest.EventLog)
				{
                    dest = LogDest.EventLog;
				}

				if ( (m_dest & LogDest.File) == LogDest.File)
				{
					dest |= LogDest.File;
				}

				if ( (m_dest & LogDest.Debug) == LogDest.Debug)
				{
					dest |= LogDest.Debug;
				}
				else
				{
					// This keeps exceptions visible in the debugger even when no DebugLog was
					// opened.
					Debug.WriteLine( string.Format("{0}: {1}" , subSystem, src));
				}

				// Log the exception for the system.
				this.WriteString( subSystem,	dest, LogLevel.Error, src);
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e);
			}
		}

		private void Cleanup()
		{
			try
			{

				// Only logs that implement IDisposable are disposed. The others are left as they
				// are.
				foreach (Log log in getLogs(m_dest) )
				{
					IDisposable d = log as IDisposable;
					if (d != null)
					{
						d.Dispose();
					}
				}
			}
			catch (Exception e)
			{
				ErrorReporter.LogException(e);
			}
		}

		//---------------------------------------------------------------------

		// getTimeStamp -- return a time stamp string.
		//
		private string getTimeStamp()
		{
			string timeStamp = null;
			{
				try
				{
					DateTime now = System.DateTime.Now;
					object[] args = new object[7]
						{   now.Year,
						    now.Month,
						    now.Day,
						    now.Hour,
						    now.Minute,
						    now.Second,
						    now.Millisecond
						};
					
					// The result is the year, then the month, day, hour, minute and second as two
					// digits each, then the milliseconds as three digits. It is null if formatting
					// failed.
					timeStamp = string.Format(
					    "{0} {1:00} {2:00} {3:00}:{4:00}:{5:00}.{6:000}"
					    ,args);
				}
				catch (Exception e)
				{
					ErrorReporter.LogException(e);
				}
			}
			return timeStamp;
		}

		//---------------------------------------------------------------------

		// getLogs -- return a temporary ArrayList that
		// can be iterated to configure configure or log data.
		//
		private ArrayList getLogs(LogDest dest)
		{
            // Requested bits that were not opened in the constructor are asserted on and removed.
            // Example: m_dest Debug|File (3) and dest File|EventLog (10) give unsettable 8,
            // leaving File.
            LogDest unsettable = dest & ~m_dest;
			if (unsettable != 0)
			{
                string temp = string.Format("Log destination invalid = 0x{0:x} {1}",
					unsettable, unsettable.ToString());
				// Filter ALL instances of this, not just the first one. Hence use an assert.
				Debug.Assert(false, temp);
			    dest &= ~unsettable;
			}

			ArrayList logs = new ArrayList();

			if ( ( dest & LogDest.Debug) == LogDest.Debug)
			{
                logs.Add(m_debugLog);
			}

			if ( ( dest & LogDest.File) == LogDest.File)
			{
                logs.Add(m_fileLog);
			}

			if ( ( dest & LogDest.EventLog) == LogDest.EventLog)
			{
                logs.Add(m_eventLog);
			}

			return logs;
		}

		/// <summary>
		//// Logger -- Constructor for the Log class.
		//
		// Parameters:
		//	loggingApp  -- application name for this log
		//	dest		-- A valid LogDest.  
		//				   Only those dests are opened for writing.
		//	logsThatShowTime -- the logs that show the time stamp
		//  
		//	Returns:
		//	NONE
		/// </summary>
		
		
		public Logger(string loggingApp, LogDest dest, LogDest logsThatShowTime, ref int result)
		{
			LogLevel logLevel = LogLevel.None;

			m_dest = dest;
			m_app = loggingApp;

			try
			{
				string keyVal = null;

				System.Configuration.Configuration oConfig;
				oConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

				// Open the logs as described in the app.config file.
				// Set output level as elemented in the app.config file.
				// 
				result = WinConst.ERROR_SUCCESS;
				if ((m_dest & LogDest.Debug) == LogDest.Debug)
				{
					m_debugLog = new DebugLog();
				}

				// Set up for the event logging.
				if ( (m_dest & LogDest.EventLog) ==LogDest.EventLog )
				{
					// Get name of the event log source app.
					try
					{
						// A missing key makes Settings return null, and reading .Value then
						// throws. That is why each lookup falls back to a default in its catch.
						m_eventSource = oConfig.AppSettings.Settings[@"EventSource"].Value;
					}
					catch(System.NullReferenceException)
					{
						m_eventSource = @"Logger";
					}

					// Create an instance of the event log object.
					m_eventLog = new EventLog(m_eventSource);

				}
				//
				// Get the file log destination and associate it with
				// the log report path.
				if ( (m_dest & LogDest.File) == LogDest.File)
				{
					try
					{
						keyVal = oConfig.AppSettings.Settings[@"LogFilePath"].Value;
						m_logFilePath = keyVal;
						// For a relative setting only the file name is kept. It is placed in the
						// folder of the executing assembly, not the working directory.
						if (!Path.IsPathRooted(keyVal))
						{
							m_logFilePath = Path.GetFileName(m_logFilePath);

							// Get the executing assembly's folder
							string assemblyFolder = 
								Path.GetDirectoryName ( Assembly.GetExecutingAssembly().Location );
			
							m_logFilePath = Path.Combine(assemblyFolder, m_logFilePath);
						}
					}
					catch(System.NullReferenceException)
					{
						m_logFilePath = @".\Log.txt";
					}

					try
					{
						keyVal = oConfig.AppSettings.Settings[@"LogFileLevel"].Value;
					}
					catch(System.NullReferenceException)
					{
						// The value "3" parses to Default.
						keyVal = @"3";
					}
				
					// Get the max size for the log file.
					long maxSize;
					try
					{
						// A missing key falls back to the default. A non-numeric value throws a
						// FormatException, which only the outer catch handles. In that case no
						// file log is created and SetShowTime is skipped.
						maxSize = long.Parse(oConfig.AppSettings.Settings["LogFileMaxSize"].Value);
					}
					catch(System.NullReferenceException)
					{
						maxSize = FileLog.DefaultLogMaxSize();
					}

					// Create an instance of the real file log beast... from Log.
					m_fileLog = new FileLog( m_logFilePath, maxSize, ref result);
				
					// The level is applied only when the file opened. If opening failed, the file
					// log keeps its own default level.
					if (WinConst.ERROR_SUCCESS == result)
					{
						try
						{
							logLevel = (LogLevel)Int32.Parse(keyVal);
						}
						catch(System.Exception e)
						{
							ErrorReporter.LogException(e);
							logLevel = LogLevel.Default;
						}
						// Any value above 4 is clamped to Info. A negative setting such as -1
						// becomes 4294967295 when cast to the unsigned enum, so it is clamped as
						// well.
						if (logLevel > LogLevel.Info)
						{
							logLevel = LogLevel.Info;
						}
						m_fileLog.SetLogLevel(logLevel);
					}
				}// End file log handling
				
				SetShowTime(logsThatShowTime);
			}
			catch (Exception e)
			{
		        ErrorReporter.LogException(e, ref result);
			}
		}
		//
		// Dispose(bool disposing) executes when the method has been called
		// directly or indirectly by a user's code. Managed and unmanaged
		// resources can be disposed.
		//
		// Dispose -- methods that dispose the managed and unmanaged objects used.
		//
		protected virtual void Dispose (Boolean fDisposing) 
		{
			if (fDisposing) 
				// Explicit Dispose call
				// dispose the managed and unmanaged objects.
				Cleanup();
		}

		// This C# code implements the Dispose pattern provided by the Dispose method.
		// The pattern provided by this method should be used for all classes. The Dispose 
		// method allows users to release resources deterministically. Furthermore, calling
		// the Dispose method prevents the garbage collector from calling Finalize. 
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
	}// End class Logger

}// End Namespace LoggerSpace

namespace msclr
{
	internal struct _detail_class
	{

	// safe true/false values
	public static string _safe_true = dummy_struct.dummy_string;
	public static string _safe_false = null;
		
		public struct dummy_struct { public static readonly string dummy_string = ""; };
	};
}
