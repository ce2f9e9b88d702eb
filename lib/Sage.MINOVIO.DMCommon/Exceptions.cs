using System;
using System.Diagnostics;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>Base of the DM errors; LogError writes an error line to the trace log.</summary>
	public class DMBaseException : Exception
	{
		public DMBaseException(string message)
			: base(message)
		{
		}

		public DMBaseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		public static void LogError(string message)
		{
			Trace.TraceError("Document Management: {0}", message);
		}
	}

	/// <summary>An error talking to the DocuVault.</summary>
	public class DMDocuVaultException : DMBaseException
	{
		public DMDocuVaultException(string message)
			: base(message)
		{
		}
	}
}
