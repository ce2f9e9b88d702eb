// Stands in for the Sage cloud connector's data contracts (Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts):
// the master-data entities the plug-in reads for the cloud and the entries the cloud posts back.
using System;
using System.Collections.Generic;

namespace Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts
{
	/// <summary>A master-data record as the cloud knows it: its key in the back office and its name.</summary>
	public class Entity
	{
		public string UniqueIdentifier { get; set; }
		public string Name { get; set; }
	}

	public class Job : Entity { public string Status { get; set; } }
	public class SubJob : Entity { public string JobUniqueIdentifier { get; set; } }
	public class CostCode : Entity { public string JobUniqueIdentifier { get; set; } public string SubJobUniqueIdentifier { get; set; } }
	public class Category : Entity { public string JobUniqueIdentifier { get; set; } public string SubJobUniqueIdentifier { get; set; } public string CostCodeUniqueIdentifier { get; set; } }
	public class Employee : Entity { }
	public class EmployeeV2 : Employee { public string UnionUniqueIdentifier { get; set; } public string UnionLocalUniqueIdentifier { get; set; } public string UnionClassUniqueIdentifier { get; set; } }
	public class PayPeriod : Entity { }
	public class PayType : Entity { }
	public class Certification : Entity { }
	public class Equipment : Entity { }
	public class EquipmentCostCode : Entity { }
	public class Union : Entity { }
	public class Vendor : Entity { public string Phone { get; set; } }
	public class CompanyContact : Entity { }
	public class PersonContact : Entity { public string CompanyUniqueIdentifier { get; set; } public string Email { get; set; } }
	public class Report : Entity { }
	public class EquipmentCost { }

	public class Note
	{
		public Note(string uniqueIdentifier, string referenceUniqueIdentifier, string user, string content, DateTime noteDate)
		{
			UniqueIdentifier = uniqueIdentifier;
			ReferenceUniqueIdentifier = referenceUniqueIdentifier;
			User = user;
			Content = content;
			NoteDate = noteDate;
		}
		public string UniqueIdentifier { get; set; }
		public string ReferenceUniqueIdentifier { get; set; }
		public string User { get; set; }
		public string Content { get; set; }
		public DateTime NoteDate { get; set; }
	}

	public class TimeEntry
	{
		public TimeEntry() { Notes = new List<Note>(); }
		public string EmployeeUniqueIdentifier { get; set; }
		public DateTime PeriodEndDate { get; set; }
		public string JobUniqueIdentifier { get; set; }
		public string SubJobUniqueIdentifier { get; set; }
		public string CostCodeUniqueIdentifier { get; set; }
		public string CategoryUniqueIdentifier { get; set; }
		public DateTime WorkDate { get; set; }
		public string PayTypeUniqueIdentifier { get; set; }
		public bool Certified { get; set; }
		public string CertificationUniqueIdentifier { get; set; }
		public decimal? UnitCost { get; set; }
		public decimal? Amount { get; set; }
		public decimal? Hours { get; set; }
		public decimal? Units { get; set; }
		public DateTime? WorkStart { get; set; }
		public DateTime? WorkEnd { get; set; }
		public IEnumerable<Note> Notes { get; set; }
	}

	public class TimeEntryV2 : TimeEntry
	{
		public string UnionUniqueIdentifier { get; set; }
		public string UnionLocalUniqueIdentifier { get; set; }
		public string UnionClassUniqueIdentifier { get; set; }
	}

	public class ProductionUnit
	{
		public ProductionUnit() { Notes = new List<Note>(); }
		public string JobUniqueIdentifier { get; set; }
		public string SubJobUniqueIdentifier { get; set; }
		public string CostCodeUniqueIdentifier { get; set; }
		public DateTime ReportDate { get; set; }
		public decimal ReportUnit { get; set; }
		public IEnumerable<Note> Notes { get; set; }
	}
}
