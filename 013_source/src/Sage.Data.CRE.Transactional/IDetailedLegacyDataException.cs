namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// An exception that carries the legacy engine's status, operation and context.
	/// </summary>
	public interface IDetailedLegacyDataException
	{
		short GetStatusCode();
		tsErrorCodes GetErrorCode();
		string GetContext();
		string GetOperation();
	}
}
