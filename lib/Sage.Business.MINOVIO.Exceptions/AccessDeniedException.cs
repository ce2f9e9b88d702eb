using System;

namespace Sage.Business.MINOVIO.Exceptions
{
	/// <summary>The user may not read or change a folder or file.</summary>
	public class AccessDeniedException : ApplicationException
	{
		public AccessDeniedException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
