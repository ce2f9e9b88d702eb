using System;
using System.Diagnostics;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	public static class LogHelper
	{
		/// <summary>Writes an error entry of a source to the application's trace log.</summary>
		public static void CreateEntry(string source, string message, Exception ex)
		{
			Trace.TraceError("{0}: {1}{2}", source, message, ex == null ? "" : Environment.NewLine + ex);
		}
	}
}
