namespace Sage.Data.CRE
{
	/// <summary>A connection to a company data folder of Pervasive data files; Database is the folder.</summary>
	public class CREPervasiveConnectionInfo : AccountingConnectionInfo
	{
		public string Database { get; set; }
	}
}
