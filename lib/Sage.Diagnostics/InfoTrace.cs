using System.Diagnostics;
using System.Globalization;

namespace Sage.Diagnostics
{
	/// <summary>Info messages to the trace listeners, in category "Info" with the source object's type.</summary>
	public static class InfoTrace
	{
		public static void WriteLine(object source, string format, params object[] args)
		{
			string message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			Trace.WriteLine(source == null ? message : source.GetType().Name + ": " + message, "Info");
		}
	}
}
