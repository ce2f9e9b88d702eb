using System;
using System.Diagnostics;

namespace Sage.Diagnostics
{
	/// <summary>Writes unexpected errors to the machine's Application event log (Mono keeps one only when MONO_EVENTLOG_TYPE names it).</summary>
	public static class EventLogger
	{
		private const string Source = "Sage";

		public static void LogException(Exception exception)
		{
			Trace.WriteLine(exception);
			try
			{
				EventLog.WriteEntry(Source, exception.ToString(), EventLogEntryType.Error);
			}
			catch (Exception)
			{
				// a logger never throws at its caller: the trace above keeps the error
			}
		}
	}
}
