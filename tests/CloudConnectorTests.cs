using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The cloud-connector plug-in (015-017) as the connector calls it: BackEndHost cloud over a company data folder.</summary>
	[Collection("CRE session")]
	public class CloudConnectorTests
	{
		private readonly string company = HostRun.CopyData("cloud/company");

		private static string Input(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "cloud", name);
		}

		private string Cloud(string operation, params string[] arguments)
		{
			// The credentials come before the operation, and the company folder is the first
			// argument after it.
			return HostRun.Run(new[] { "cloud", "-u", "sca", "-p", "secret", operation, company }.Concat(arguments).ToArray());
		}

		private XElement[] Rows(string table)
		{
			string path = Path.Combine(company, table + ".xml");
			return File.Exists(path) ? XElement.Load(path).Elements("Row").ToArray() : new XElement[0];
		}

		private static string Line(string output, string start)
		{
			// First throws if no line starts with start, so a missing field fails the test there.
			return output.Split('\n').First(l => l.StartsWith(start));
		}

		[Fact]
		public void MasterDataComesWithAHashAndNotAgainWhileUnchanged()
		{
			string first = Cloud("GetJobs");
			Assert.Contains("Entities: 2\n  {Name=Main Street Office, Status=In progress, UniqueIdentifier=10-100}\n  {Name=Warehouse, Status=Closed, UniqueIdentifier=20-200}\n", first);
			Assert.Contains("HashesAreEqual: False\n", first);
			string hash = Line(first, "HashValue: ").Substring("HashValue: ".Length);
			// With no hash passed, the output, hash included, is the same on every call while the
			// data is unchanged.
			Assert.Equal(first, Cloud("GetJobs"));

			string again = Cloud("GetJobs", hash);
			Assert.Contains("Entities: 0\n", again);
			Assert.Contains("HashesAreEqual: True\nHashValue: " + hash + "\n", again);

			string missing = HostRun.Run("cloud", "-u", "sca", "-p", "secret", "GetJobs", Path.Combine(company, "none"));
			Assert.Contains("Errors: 1\n  Cannot find the company data folder '" + Path.Combine(company, "none") + "'.\n", missing);
			// A missing company folder gives one error and asks the caller to retry after five
			// minutes.
			Assert.Contains("RetryAfter: 00:05:00\n", missing);
		}

		[Fact]
		public void RetrievedIdsCarryTheirMasks()
		{
			// Ids are returned with their masks. The stored job 10100 comes out as 10-100, and the
			// same id is stored without the dash when posted.
			Assert.Contains("Entities: 1\n  {CostCodeUniqueIdentifier=01-100, JobUniqueIdentifier=10-100, Name=Labor, UniqueIdentifier=L}\n", Cloud("GetCategories"));
		}

		[Fact]
		public void ContactsAndEmployeesOfTheCompany()
		{
			string contacts = Cloud("GetContacts");
			Assert.Contains("Entities: 1\n  {Name=Acme Supply, UniqueIdentifier=C1}\n", contacts);
			Assert.Contains("Persons: 1\n  {CompanyUniqueIdentifier=C1, Email=dana@example.com, Name=Dana Ruiz, UniqueIdentifier=P1}\n", contacts);
			Assert.Contains("  {Name=Bob Diaz, UnionClassUniqueIdentifier=JRN, UnionLocalUniqueIdentifier=L12, UnionUniqueIdentifier=U1, UniqueIdentifier=E2}\n", Cloud("GetEmployeesV2"));
		}

		[Fact]
		public void AWrongPasswordGetsNoDataAndPostsNothing()
		{
			string jobs = HostRun.Run("cloud", "-u", "sca", "-p", "wrong", "GetJobs", company);
			Assert.Contains("Errors: 1\n  UnauthorizedAccessException: User 'sca' cannot sign in", jobs);
			string posted = HostRun.Run("cloud", "-u", "sca", "-p", "wrong", "PostTimeEntry", company, Input("time.xml"));
			Assert.Contains("AcceptedPostings: 0\n", posted);
			Assert.Contains("UnauthorizedAccessException", posted);
			// A refused sign-in writes no time rows at all.
			Assert.Empty(Rows("PRT_NEW_TIME"));
		}

		[Fact]
		public void TimeEntriesGoToANewPayrollBatch()
		{
			string output = Cloud("PostTimeEntry", Input("time.xml"));
			Assert.Contains("AcceptedPostings: 2\n", output);
			// Each rejected entry is echoed back with its own error, while the other entries are
			// still accepted.
			Assert.Contains("RejectedPostings: 1\n  {Entity={Certified=False, EmployeeUniqueIdentifier=E9,", output);
			Assert.Contains("Error=Employee 'E9' is not set up}", output);
			Assert.Contains("Work date 2024-03-10 is after the period end date 2024-03-08", output);

			XElement[] rows = Rows("PRT_NEW_TIME");
			// Both accepted entries share one new batch, and its number is saved as LastPRBatchId.
			// The next posting (below) takes 43.
			Assert.Equal(new[] { "42", "42" }, rows.Select(r => (string)r.Attribute("BATCH")));
			Assert.Equal(new[] { "10100", "10100" }, rows.Select(r => (string)r.Attribute("JOB")));
			Assert.Equal("01100", (string)rows[0].Attribute("COST_CODE"));
			Assert.Equal(new[] { "8", "9.5" }, rows.Select(r => (string)r.Attribute("UNITS")));
			Assert.Equal("31.5", (string)rows[1].Attribute("RATE"));
			// The note header is the entry's UTC time shown in the machine's local time zone, so
			// the expected text is built the same way rather than fixed.
			string noteDate = new DateTime(2024, 3, 4, 12, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("MMMM dd, yyyy h:mm tt");
			Assert.Equal(noteDate + ", boss" + Environment.NewLine + Environment.NewLine + "rain delay" + Environment.NewLine, (string)rows[1].Attribute("NOTES"));
			Assert.Equal("42", (string)Rows("SCA_SETTINGS").Single(r => (string)r.Attribute("NAME") == "LastPRBatchId").Attribute("VALUE"));

			Assert.Contains("AcceptedPostings: 1\n", Cloud("PostTimeEntryV2", Input("timev2.xml")));
			XElement v2 = Rows("PRT_NEW_TIME").Last();
			Assert.Equal(new[] { "43", "6", "True", "CARP", "U1", "L12", "JRN" }, new[] { "BATCH", "UNITS", "CERTIFIED", "CERTIFIED_CLASS", "UNION_ID", "UNION_LOCAL", "UNION_CLASS" }.Select(c => (string)v2.Attribute(c)));
		}

		[Fact]
		public void WithoutThePayrollMasterFileNoTimeIsTaken()
		{
			foreach (string file in Directory.GetFiles(company, "PRM_MASTER_*.xml"))
				File.Delete(file);
			string output = Cloud("PostTimeEntry", Input("time.xml"));
			Assert.Contains("AcceptedPostings: 0\n", output);
			// When the batch can't be started, every one of the three entries is rejected with the
			// same error.
			Assert.Equal(3, output.Split('\n').Count(l => l.Contains("Error=Unable to configure Payroll to accept time.")));
			Assert.Contains("  An exception was encountered beginning a batch:\n    Data file MASTER.PRM not found in " + company, output);
			Assert.Empty(Rows("PRT_NEW_TIME"));
		}

		[Fact]
		public void ProductionUnitsArePostedToCurrentJobCost()
		{
			string output = Cloud("PostProductionUnitEntry", Input("units.xml"));
			Assert.Contains("AcceptedPostings: 2\n", output);
			// A closed job is reported in the output, yet its units are still posted and counted
			// as accepted.
			Assert.Contains("ProcessTransaction for ProductionUnit job 20-200, cost code 01-100, units = 40\n      Job '20200' is closed\n", output);
			// Production units go straight to current transactions. No row is left in the
			// new-transaction table.
			Assert.Empty(Rows("JCT_NEW_TRANSACTION"));
			XElement[] posted = Rows("JCT_CURRENT_TRANSACTION");
			Assert.Equal(new[] { "8|10100|1|02200|120|9", "8|20200||01100|40|9" },
				posted.Select(r => string.Join("|", new[] { "BATCH", "JOB", "EXTRA", "COST_CODE", "UNITS", "TYPE" }.Select(c => (string)r.Attribute(c)))));
			Assert.Equal("Prod units in place", (string)posted[0].Attribute("DESCRIPTION"));
			Assert.EndsWith(", foreman" + Environment.NewLine + Environment.NewLine + "east wall poured" + Environment.NewLine, (string)posted[0].Attribute("NOTES"));
			// An entry without a note gets no NOTES attribute at all, not an empty one.
			Assert.Null(posted[1].Attribute("NOTES"));
		}

		[Fact]
		public void AnUnknownCostCodeIsRejectedAndTheRestPosted()
		{
			string output = Cloud("PostProductionUnitEntry", Input("badunits.xml"));
			Assert.Contains("AcceptedPostings: 1\n", output);
			Assert.Contains("Error=Cost code '09999' of job '10100' is not set up}", output);
			Assert.Equal(new[] { "01100" }, Rows("JCT_CURRENT_TRANSACTION").Select(r => (string)r.Attribute("COST_CODE")));
		}

		[Fact]
		public void AnEquipmentCostEntryReachesThePlugIn()
		{
			string file = Path.Combine(company, "equipment.xml");
			File.WriteAllText(file, "<Entries><EquipmentCost /></Entries>");
			// The host prints the exception and ends with exit 1.
			Assert.Equal("NotImplementedException: The method or operation is not implemented.\nexit 1\n", Cloud("PostEquipmentCostEntry", file));
		}

		[Fact]
		public void CredentialsAndVersions()
		{
			Func<string, string, string, string> check = (user, password, operation) => HostRun.Run("cloud", "-u", user, "-p", password, operation, company);
			Assert.Contains("IsValid: True\n", check("clerk", "clerk1", "ValidCredentials"));
			Assert.Contains("IsValid: False\n", check("clerk", "clerk1", "ValidApplicationAdministrator"));
			Assert.Contains("IsValid: True\n", check("sca", "secret", "ValidApplicationAdministrator"));
			Assert.Contains("IsValid: False\n", check("clerk", "wrong", "ValidateConnection"));
			// The company folder is listed as one indented line of the connections these
			// credentials can use.
			Assert.Contains("\n  " + company + "\n", check("clerk", "clerk1", "ValidConnectionsForCredentials"));
			Assert.Contains("Required: True\n", Cloud("ApplicationAdministratorCredentialsRequired"));
			Assert.Contains("InterfaceVersion: 2\n", Cloud("GetInterfaceVersion"));
			Assert.Contains("ProductVersion: 9.8.0.0\n", Cloud("GetProductVersion"));
		}

		[Fact]
		public void ReportsAreListedAndWritten()
		{
			Assert.Contains("Entities: 2\n  {Name=Job list, UniqueIdentifier=JOBS}\n", Cloud("ReportList"));
			string file = Path.Combine(company, "report.txt");
			// The extra argument narrows the rows: only the closed job 20200 is written.
			Assert.Contains("ReportFilepath: " + file + "\n", Cloud("RequestReport", "JOBS", file, "STATUS=Closed"));
			Assert.Equal(new[] { "Job list", "JOB\tDESCRIPTION\tSTATUS", "20200\tWarehouse\tClosed" }, File.ReadAllLines(file));
			// An unknown report id is an error, and no report path is returned.
			Assert.Contains("Errors: 1\n  No report NONE\n", Cloud("RequestReport", "NONE", file));
		}

		[Fact]
		public void ReportFiltersNarrowTheRows()
		{
			string file = Path.Combine(company, "report.txt");
			Cloud("RequestReport", "JOBS", file, "FILTER:JOB=10100");
			Assert.Equal(new[] { "Job list", "JOB\tDESCRIPTION\tSTATUS", "10100\tMain Street Office\tIn progress" }, File.ReadAllLines(file));
		}
	}
}
