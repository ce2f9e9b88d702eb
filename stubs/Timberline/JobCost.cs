// Stands in for the Timberline Job Cost business layers: the JC transaction and its transaction manager
// (Interop.jcTransaction), which checks a transaction against the job cost master file and adds it to a batch in
// the NEW.JCT data file (record table JCT_NEW_TRANSACTION), and the desktop posting (Interop.JCCOMBusinessLayer),
// which moves a batch from one JC transaction file to another (NEW to CURRENT).
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using Interop.tsComUtils;
using Interop.tsFactoryManager;
using Stubs.Timberline;

namespace Interop.jcTransaction
{
	[ComImport, Guid("00000000-0000-0000-0000-0000000000B0")]
	public interface IJCTransactionData
	{
		string Job { get; set; }
		string Extra { get; set; }
		string CostCode { get; set; }
		string Category { get; set; }
		DateTime TransactionDate { get; set; }
		DateTime AccountingDate { get; set; }
		double Units { get; set; }
		int TransactionType { get; set; }
		string Description { get; set; }
		string Notes { get; set; }
	}

	[Guid("00000000-0000-0000-0000-0000000000B1"), ProgId("Timberline.JobCost.JCTransactionData")]
	public class JCTransactionDataClass : TransactionData, IJCTransactionData
	{
		private static readonly Dictionary<string, Type> columns = new Dictionary<string, Type>
		{
			{ "BATCH", typeof(string) }, { "APPLICATION", typeof(string) }, { "JOB", typeof(string) }, { "EXTRA", typeof(string) },
			{ "COST_CODE", typeof(string) }, { "CATEGORY", typeof(string) }, { "TYPE", typeof(int) }, { "TRANSACTION_DATE", typeof(DateTime) },
			{ "ACCOUNTING_DATE", typeof(DateTime) }, { "UNITS", typeof(double) }, { "DESCRIPTION", typeof(string) }, { "NOTES", typeof(string) },
		};
		internal override Dictionary<string, Type> Columns { get { return columns; } }

		public string Job { get { return Get<string>("JOB"); } set { Set("JOB", value); } }
		public string Extra { get { return Get<string>("EXTRA"); } set { Set("EXTRA", value); } }
		public string CostCode { get { return Get<string>("COST_CODE"); } set { Set("COST_CODE", value); } }
		public string Category { get { return Get<string>("CATEGORY"); } set { Set("CATEGORY", value); } }
		public DateTime TransactionDate { get { return Get<DateTime>("TRANSACTION_DATE"); } set { Set("TRANSACTION_DATE", value); } }
		public DateTime AccountingDate { get { return Get<DateTime>("ACCOUNTING_DATE"); } set { Set("ACCOUNTING_DATE", value); } }
		public double Units { get { return Get<double>("UNITS"); } set { Set("UNITS", value); } }
		public int TransactionType { get { return Get<int>("TYPE"); } set { Set("TYPE", value); } }
		public string Description { get { return Get<string>("DESCRIPTION"); } set { Set("DESCRIPTION", value); } }
		public string Notes { get { return Get<string>("NOTES"); } set { Set("NOTES", value); } }
	}

	[Guid("00000000-0000-0000-0000-0000000000B2"), ProgId("Timberline.JobCost.JCTransactionManager")]
	public class JCTransactionManagerClass : TransactionManager
	{
		protected override string TransactionFile { get { return "JCT"; } }

		protected override void Process(object transactionData, StringCollection messages)
		{
			JCTransactionDataClass data = (JCTransactionDataClass)transactionData;
			DataRow[] job = PervasiveEngine.Find(Files.Table("JCM", "JOB"), "JOB", data.Job);
			if (job.Length == 0)
				throw new COMException("Job '" + data.Job + "' is not set up");
			if (!string.IsNullOrEmpty(data.Extra))
				Require("JCM", "EXTRA", "Extra '" + data.Extra + "' of job '" + data.Job + "'", "JOB", data.Job, "EXTRA", data.Extra);
			Require("JCM", "COST_CODE", "Cost code '" + data.CostCode + "' of job '" + data.Job + "'", "JOB", data.Job, "EXTRA", data.Extra, "COST_CODE", data.CostCode);
			if (Convert.ToString(job[0]["STATUS"]) == "Closed")
				messages.Add("Job '" + data.Job + "' is closed");
			data.Values["BATCH"] = Batch;
			data.Values["APPLICATION"] = Application;
			Write("TRANSACTION", data);
		}
	}
}

namespace Interop.JCCOMBusinessLayer
{
	[ComImport, Guid("00000000-0000-0000-0000-0000000000B3")]
	public interface IJCPostFromDesktop
	{
		void Post([In, MarshalAs(UnmanagedType.BStr)] string application, [In, MarshalAs(UnmanagedType.BStr)] string batch, [In] short postFromDataEntry,
			[In, MarshalAs(UnmanagedType.BStr)] string currentJctFile, [In, MarshalAs(UnmanagedType.BStr)] string newJctFile);
		bool PostSucceeded { get; }
	}

	[Guid("00000000-0000-0000-0000-0000000000B4"), ProgId("Timberline.JCCOMBusinessLayer.JCPostFromDesktop")]
	public class JCPostFromDesktopClass : IJCPostFromDesktop, ISuiteObject
	{
		private FactoryManagerClass factory;

		void ISuiteObject.Attach(FactoryManagerClass factory)
		{
			if (string.IsNullOrEmpty(factory.LibraryKey("JCCOMBusinessLayer")))
				throw new COMException("No library key has been set for JCCOMBusinessLayer");
			this.factory = factory;
		}

		public bool PostSucceeded { get; private set; }

		/// <summary>Moves the application's batch from the new JC transaction file to the current one; it fails when the batch has no transactions.</summary>
		public void Post(string application, string batch, short postFromDataEntry, string currentJctFile, string newJctFile)
		{
			PostSucceeded = false;
			Interop.tsGoldDataConnection.DataConnectionClass connection = factory.Suite.DataConnection as Interop.tsGoldDataConnection.DataConnectionClass;
			if (!factory.Suite.SecurityInitialized || connection == null || !connection.Active)
				throw new COMException("The data connection is not active");
			string folder = factory.Suite.DataFolder;
			DataTable from = PervasiveEngine.LoadTable(folder, PervasiveEngine.TablePrefix(newJctFile + ".JCT") + "TRANSACTION");
			DataRow[] rows = PervasiveEngine.Find(from, "APPLICATION", application, "BATCH", batch);
			if (rows.Length == 0)
				return;
			DataTable to = PervasiveEngine.LoadTable(folder, PervasiveEngine.TablePrefix(currentJctFile + ".JCT") + "TRANSACTION", new DataColumn[0]);
			if (to.Columns.Count == 0)
				to = from.Clone();
			to.TableName = PervasiveEngine.TablePrefix(currentJctFile + ".JCT") + "TRANSACTION";
			foreach (DataRow row in rows)
			{
				to.ImportRow(row);
				from.Rows.Remove(row);
			}
			PervasiveEngine.SaveTable(folder, to);
			PervasiveEngine.SaveTable(folder, from);
			PostSucceeded = true;
		}
	}
}
