// Stands in for the Timberline Payroll business layer (Interop.PRBusinessLayer): the time transaction and the
// transaction manager that checks it against the payroll (and job cost) master files and adds it to a time batch
// in the NEW.PRT data file (record table PRT_NEW_TIME).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interop.tsComUtils;
using Stubs.Timberline;

namespace Interop.PRBusinessLayer
{
	[ComImport, Guid("00000000-0000-0000-0000-0000000000A0")]
	public interface IPRTransactionData
	{
		string Employee { get; set; }
		DateTime PeriodEndDate { get; set; }
		short CheckSequence { get; set; }
		string Job { get; set; }
		string Extra { get; set; }
		string CostCode { get; set; }
		string Category { get; set; }
		DateTime Date { get; set; }
		string PayID { get; set; }
		double Units { get; set; }
		double Rate { get; set; }
		double Amount { get; set; }
		bool Certified { get; set; }
		string CertifiedClass { get; set; }
		string Notes { get; set; }
		string UnionID { get; set; }
		string UnionLocal { get; set; }
		string UnionClass { get; set; }
	}

	[Guid("00000000-0000-0000-0000-0000000000A1"), ProgId("Timberline.PRBusinessLayer.PRTransactionData")]
	public class PRTransactionDataClass : TransactionData, IPRTransactionData
	{
		private static readonly Dictionary<string, Type> columns = new Dictionary<string, Type>
		{
			{ "BATCH", typeof(string) }, { "APPLICATION", typeof(string) }, { "EMPLOYEE", typeof(string) }, { "PERIOD_END", typeof(DateTime) },
			{ "CHECK_SEQ", typeof(short) }, { "JOB", typeof(string) }, { "EXTRA", typeof(string) }, { "COST_CODE", typeof(string) },
			{ "CATEGORY", typeof(string) }, { "DATE", typeof(DateTime) }, { "PAY_ID", typeof(string) }, { "UNITS", typeof(double) },
			{ "RATE", typeof(double) }, { "AMOUNT", typeof(double) }, { "CERTIFIED", typeof(bool) }, { "CERTIFIED_CLASS", typeof(string) },
			{ "UNION_ID", typeof(string) }, { "UNION_LOCAL", typeof(string) }, { "UNION_CLASS", typeof(string) }, { "NOTES", typeof(string) },
		};
		internal override Dictionary<string, Type> Columns { get { return columns; } }

		public string Employee { get { return Get<string>("EMPLOYEE"); } set { Set("EMPLOYEE", value); } }
		public DateTime PeriodEndDate { get { return Get<DateTime>("PERIOD_END"); } set { Set("PERIOD_END", value); } }
		public short CheckSequence { get { return Get<short>("CHECK_SEQ"); } set { Set("CHECK_SEQ", value); } }
		public string Job { get { return Get<string>("JOB"); } set { Set("JOB", value); } }
		public string Extra { get { return Get<string>("EXTRA"); } set { Set("EXTRA", value); } }
		public string CostCode { get { return Get<string>("COST_CODE"); } set { Set("COST_CODE", value); } }
		public string Category { get { return Get<string>("CATEGORY"); } set { Set("CATEGORY", value); } }
		public DateTime Date { get { return Get<DateTime>("DATE"); } set { Set("DATE", value); } }
		public string PayID { get { return Get<string>("PAY_ID"); } set { Set("PAY_ID", value); } }
		public double Units { get { return Get<double>("UNITS"); } set { Set("UNITS", value); } }
		public double Rate { get { return Get<double>("RATE"); } set { Set("RATE", value); } }
		public double Amount { get { return Get<double>("AMOUNT"); } set { Set("AMOUNT", value); } }
		public bool Certified { get { return Get<bool>("CERTIFIED"); } set { Set("CERTIFIED", value); } }
		public string CertifiedClass { get { return Get<string>("CERTIFIED_CLASS"); } set { Set("CERTIFIED_CLASS", value); } }
		public string Notes { get { return Get<string>("NOTES"); } set { Set("NOTES", value); } }
		public string UnionID { get { return Get<string>("UNION_ID"); } set { Set("UNION_ID", value); } }
		public string UnionLocal { get { return Get<string>("UNION_LOCAL"); } set { Set("UNION_LOCAL", value); } }
		public string UnionClass { get { return Get<string>("UNION_CLASS"); } set { Set("UNION_CLASS", value); } }
	}

	[Guid("00000000-0000-0000-0000-0000000000A2"), ProgId("Timberline.PRBusinessLayer.PRTransactionManager")]
	public class PRTransactionManagerClass : TransactionManager
	{
		protected override string TransactionFile { get { return "PRT"; } }

		protected override void Process(object transactionData, StringCollection messages)
		{
			PRTransactionDataClass data = (PRTransactionDataClass)transactionData;
			Require("PRM", "EMPLOYEE", "Employee '" + data.Employee + "'", "EMPID", data.Employee);
			if (string.IsNullOrEmpty(data.PayID))
				throw new COMException("A pay ID is needed");
			Require("PRM", "PAY", "Pay ID '" + data.PayID + "'", "PAY_ID", data.PayID);
			if (!string.IsNullOrEmpty(data.Job) && Files.IsOpen("JCM"))
				Require("JCM", "JOB", "Job '" + data.Job + "'", "JOB", data.Job);
			if (data.Values.ContainsKey("DATE") && data.Date > data.PeriodEndDate)
				messages.Add(string.Format("Work date {0:yyyy-MM-dd} is after the period end date {1:yyyy-MM-dd}", data.Date, data.PeriodEndDate));
			if (data.Units == 0)
				messages.Add("The transaction has no hours or units");
			data.Values["BATCH"] = Batch;
			data.Values["APPLICATION"] = Application;
			Write("TIME", data);
		}
	}
}
