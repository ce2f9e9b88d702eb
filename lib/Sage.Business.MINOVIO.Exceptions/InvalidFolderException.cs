using System;

namespace Sage.Business.MINOVIO.Exceptions
{
	/// <summary>A folder path is not valid or not of the required kind.</summary>
	public class InvalidFolderException : ApplicationException
	{
		public InvalidFolderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
