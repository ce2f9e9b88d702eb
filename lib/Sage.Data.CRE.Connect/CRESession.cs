namespace Sage.Data.CRE.Connect
{
	/// <summary>A signed-in Sage 300 CRE session on one company data folder.</summary>
	public class CRESession
	{
		public AccountingConnectionInfo CompanyDataFolderConnection { get; set; }
		public bool RecordLevelSecurity { get; set; }

		/// <summary>The company data folder the session is connected to.</summary>
		public string CompanyDataFolder
		{
			get { return ((CREPervasiveConnectionInfo)CompanyDataFolderConnection).Database; }
		}
	}
}
