using System;

namespace Sage.Business.MINOVIO.Exceptions
{
	/// <summary>The base of the MINOVIO business exceptions; a new one with no message stands as the inner exception of a check that failed by itself.</summary>
	public class ApplicationException : System.ApplicationException
	{
		public ApplicationException()
		{
		}

		public ApplicationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
