using System;

namespace Sage.Business.MINOVIO.Exceptions
{
	/// <summary>A required folder does not exist.</summary>
	public class FolderDoesNotExistException : ApplicationException
	{
		public FolderDoesNotExistException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
