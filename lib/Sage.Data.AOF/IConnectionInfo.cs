namespace Sage.Data.AOF
{
	/// <summary>Where a database is: here the company data folder.</summary>
	public interface IConnectionInfo
	{
		string DataFolderPath { get; }
	}
}
