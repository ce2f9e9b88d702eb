namespace Sage.Data.AOF
{
	/// <summary>A connection to the company data in a data folder.</summary>
	public class ConnectionInfo : IConnectionInfo
	{
		public ConnectionInfo(string dataFolderPath)
		{
			DataFolderPath = dataFolderPath;
		}

		public string DataFolderPath { get; private set; }
	}
}
