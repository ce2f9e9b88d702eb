using System.Data;
using System.IO;
using System.Linq;
using Sage.Data.CRE.Connect;
using Stubs.DataServer;

namespace Sage.Business.CRE
{
	/// <summary>An interface between two applications of the company (PR to GL, PR to JC...).</summary>
	public interface IAppInterface
	{
		string FromApplication { get; }
		string ToApplication { get; }
	}

	/// <summary>The application interfaces set up for the open company: its APP_INTERFACE table (FROM_APP, TO_APP, ACTIVE).</summary>
	public class AppInterfaceServices
	{
		private class AppInterface : IAppInterface
		{
			public string FromApplication { get; set; }
			public string ToApplication { get; set; }
		}

		public bool GetActiveInterfaceInfo(string fromApplication, string toApplication, out IAppInterface appInterface)
		{
			appInterface = null;
			string folder = CRESessionFactory.GetCRESession().CompanyDataFolder;
			if (!File.Exists(Path.Combine(folder, "APP_INTERFACE.xml")))
				return false;
			bool active = new DataFolderBridge(folder).LoadTable("APP_INTERFACE").Rows.Cast<DataRow>()
				.Any(r => (string)r["FROM_APP"] == fromApplication && (string)r["TO_APP"] == toApplication && (bool)r["ACTIVE"]);
			if (active)
				appInterface = new AppInterface { FromApplication = fromApplication, ToApplication = toApplication };
			return active;
		}
	}
}
