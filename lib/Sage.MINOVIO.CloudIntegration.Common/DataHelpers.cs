/*
 * Stores named settings as NAME/VALUE rows in one company table, loading the table again on each
 * Get or Set.
 */
using System.Data;
using System.Linq;
using Sage.Data.CRE.Connect;
using Stubs.Timberline;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>The last PR and JC batch numbers the plug-in used in the current company (its SCA_SETTINGS table: NAME, VALUE).</summary>
	public static class DataHelpers
	{
		private const string Table = "SCA_SETTINGS";

		public static void GetLastPRBatchId(out string batchId) { batchId = Get("LastPRBatchId"); }
		public static void SetLastPRBatchId(string batchId) { Set("LastPRBatchId", batchId); }
		public static void GetLastJCBatchId(out string batchId) { batchId = Get("LastJCBatchId"); }
		public static void SetLastJCBatchId(string batchId) { Set("LastJCBatchId", batchId); }

		private static DataTable Load()
		{
			return PervasiveEngine.LoadTable(CRESessionFactory.GetCRESession().CompanyDataFolder, Table, new DataColumn("NAME"), new DataColumn("VALUE"));
		}

		private static string Get(string name)
		{
			// Returns null when no row has that name or when its value is null.
			return PervasiveEngine.Find(Load(), "NAME", name).Select(r => r.Text("VALUE")).FirstOrDefault();
		}

		private static void Set(string name, string value)
		{
			DataTable settings = Load();
			DataRow row = PervasiveEngine.Find(settings, "NAME", name).FirstOrDefault();
			// A missing name gets a new row through Rows.Add, which fills the table's first
			// column. VALUE is then set the same way for new and existing rows.
			if (row == null)
				row = settings.Rows.Add(name);
			row["VALUE"] = value;
			PervasiveEngine.SaveTable(CRESessionFactory.GetCRESession().CompanyDataFolder, settings);
		}
	}
}
