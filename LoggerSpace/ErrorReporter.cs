using System;
using System.Diagnostics;

namespace LoggerSpace
{
	/// <summary>
	///  WinConst -- the Win32 error codes the logs return.
	/// </summary>
	static class WinConst
	{
		public const int ERROR_SUCCESS = 0;
		public const int ERROR_PATH_NOT_FOUND = 3;
		public const int ERROR_ACCESS_DENIED = 5;
		public const int ERROR_EXCEPTION_IN_SERVICE = 1064;
	}

	/// <summary>
	///  ErrorReporter -- reports the logger's own failures.
	///  It is called from the logger's catch blocks, so it never logs
	///  through Logger; it writes to the debugger output only.
	/// </summary>
	static class ErrorReporter
	{
		public static void LogException(Exception e)
		{
			Report("Logger", e);
		}

		// Sets a failure code when result still reports success.
		public static void LogException(Exception e, ref int result)
		{
			Report("Logger", e);
			SetFailure(ref result);
		}

		public static void LogFileException(Exception e)
		{
			Report("Logger file", e);
		}

		// Keeps the code the caller chose; sets one only if result still reports success.
		public static void LogFileException(Exception e, ref int result)
		{
			Report("Logger file", e);
			SetFailure(ref result);
		}

		private static void SetFailure(ref int result)
		{
			if (result == WinConst.ERROR_SUCCESS)
			{
				result = WinConst.ERROR_EXCEPTION_IN_SERVICE;
			}
		}

		private static void Report(string source, Exception e)
		{
			try
			{
				Trace.WriteLine(string.Format("{0}: Exception: {1}", source, e));
			}
			catch (Exception)
			{
				// Nothing is left to report to.
			}
		}
	}
}
