using System;

namespace Sage.Business.MINOVIO.Exceptions
{
	/// <summary>A folder could not be created.</summary>
	public class CannotCreateFolderException : ApplicationException
	{
		public CannotCreateFolderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
