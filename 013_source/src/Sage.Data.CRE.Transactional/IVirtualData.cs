namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The headers and record types of an open data file.
	/// </summary>
	public interface IVirtualData
	{
		IVirtualHeader GetHeader(int num);
		IVirtualRecord GetRecord(int num);
	}
}
