/*
 * Turns master tables of the current company into cloud entities: each public method reads one
 * table through CompanyTables.Read and maps its columns to entity properties. Job, extra and
 * cost-code columns go through the nested Ids helper, which builds its formatters when it is
 * created. Each list call that needs it makes a fresh Ids, and all its rows share that one set of
 * formatters. Child entities carry their parents' ids formatted the same way, so they match the
 * parent lists.
 */
using System;
using System.Data;
using Sage.Business.CRE;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>Job cost, payroll and equipment master data of the current company, in the cloud's terms.</summary>
	public static class ListProvider
	{
		public static Job[] GetJobs()
		{
			// A new Ids on each call, so a mask change shows up on the next list.
			Ids ids = new Ids();
			return CompanyTables.Read("JCM_MASTER_JOB", r => new Job { UniqueIdentifier = ids.Job(r), Name = r.Text("DESCRIPTION"), Status = r.Text("STATUS") });
		}

		public static SubJob[] GetSubJobs()
		{
			Ids ids = new Ids();
			// A sub-job carries its job's formatted id, matching the ids GetJobs gives.
			return CompanyTables.Read("JCM_MASTER_EXTRA", r => new SubJob { JobUniqueIdentifier = ids.Job(r), UniqueIdentifier = ids.Extra(r), Name = r.Text("DESCRIPTION") });
		}

		public static CostCode[] GetCostCodes()
		{
			Ids ids = new Ids();
			return CompanyTables.Read("JCM_MASTER_COST_CODE", r => new CostCode { JobUniqueIdentifier = ids.Job(r), SubJobUniqueIdentifier = ids.Extra(r), UniqueIdentifier = ids.CostCode(r), Name = r.Text("DESCRIPTION") });
		}

		public static Category[] GetCategories()
		{
			Ids ids = new Ids();
			// The parent ids go through their masks, but the category's own id is passed as read.
			return CompanyTables.Read("JCM_MASTER_CATEGORY", r => new Category { JobUniqueIdentifier = ids.Job(r), SubJobUniqueIdentifier = ids.Extra(r), CostCodeUniqueIdentifier = ids.CostCode(r), UniqueIdentifier = r.Text("CATEGORY"), Name = r.Text("DESCRIPTION") });
		}

		public static Employee[] GetEmployees()
		{
			return CompanyTables.Read("PRM_MASTER_EMPLOYEE", r => new Employee { UniqueIdentifier = r.Text("EMPID"), Name = r.Text("ENAME") });
		}

		public static EmployeeV2[] GetEmployeesV2()
		{
			// Reads the same table as GetEmployees and adds the union, local and class columns.
			return CompanyTables.Read("PRM_MASTER_EMPLOYEE", r => new EmployeeV2 { UniqueIdentifier = r.Text("EMPID"), Name = r.Text("ENAME"), UnionUniqueIdentifier = r.Text("EUNION"), UnionLocalUniqueIdentifier = r.Text("ELOCAL"), UnionClassUniqueIdentifier = r.Text("ECLASS") });
		}

		public static PayType[] GetPayTypes()
		{
			return CompanyTables.Read("PRM_MASTER_PAY", r => new PayType { UniqueIdentifier = r.Text("PAY_ID"), Name = r.Text("DESCRIPTION") });
		}

		public static Certification[] GetCertifications()
		{
			return CompanyTables.Read("PRM_MASTER_CERTIFIED_CLASS", r => new Certification { UniqueIdentifier = r.Text("CLASS"), Name = r.Text("DESCRIPTION") });
		}

		public static Union[] GetUnions()
		{
			return CompanyTables.Read("PRM_MASTER_UNION", r => new Union { UniqueIdentifier = r.Text("UNION_ID"), Name = r.Text("DESCRIPTION") });
		}

		public static Equipment[] GetEquipments()
		{
			return CompanyTables.Read("EQM_MASTER_EQUIPMENT", r => new Equipment { UniqueIdentifier = r.Text("EQUIP"), Name = r.Text("EDESC") });
		}

		public static EquipmentCostCode[] GetEquipmentCostCodes()
		{
			return CompanyTables.Read("EQS_STANDARD_STANDARD_COST_CODE", r => new EquipmentCostCode { UniqueIdentifier = r.Text("SCCODE"), Name = r.Text("SCDESC") });
		}

		/// <summary>Job, extra and cost-code ids as the cloud holds them: formatted by their masks (read once a list), as posting unformats them.</summary>
		private class Ids
		{
			/// <summary>
			/// Each field is a function from raw text to formatted text, fetched once per Ids from
			/// FormattingService for its table and column.
			/// </summary>
			private readonly Func<string, string> job = new FormattingService().TextFormatter("JCM_MASTER_JOB", "JOB"),
				extra = new FormattingService().TextFormatter("JCM_MASTER_EXTRA", "EXTRA"), costCode = new FormattingService().TextFormatter("JCM_MASTER_COST_CODE", "PHASE");

			public string Job(DataRow r) { return job(r.Text("JOB")); }
			public string Extra(DataRow r) { return extra(r.Text("EXTRA")); }
			/// <summary>
			/// The COST_CODE column is formatted by the mask of the cost-code table's PHASE field.
			/// </summary>
			public string CostCode(DataRow r) { return costCode(r.Text("COST_CODE")); }
		}
	}
}
