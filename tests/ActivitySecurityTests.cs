/*
 * Runs the activity-security helper as a separate host process against a fresh copy of the
 * "security" data. Each test checks the three-line result the helper prints (security id,
 * description, roles) and the escalation log the run leaves in that store. The tests cover how new
 * activity names are built, reuse of an existing security id, refusal when the run is not
 * escalated, and that a global session for the admin user lets an unescalated run change roles.
 * The last test shows that a licence line written into the log grants nothing.
 */
using System.IO;
using System.Linq;
using Sage.AOF;
using Sage.Business.AOF;
using Stubs.SecurityService;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The activity-security upgrade helper (018) as the legacy upgrade program calls it, and its task list.</summary>
	public class ActivitySecurityTests
	{
		private const string Company = "Company ABC Holdings";
		private const string License = "4DBAF3C0-E5B8-4465-AC2D-14324AA99AB8";
		/// <summary>
		/// xUnit builds a new instance for each test, so every Fact gets its own copy of the store
		/// and no escalation log or role change carries over to another test.
		/// </summary>
		private readonly string store = HostRun.CopyData("security");

		/// <summary>
		/// The arguments go out in this order: security id (empty for none), data file under
		/// /data/, company, role, and the escalate flag as "True" or "False". The method returns
		/// everything the run printed.
		/// </summary>
		private string Activity(string securityId, string file, string role, bool escalate)
		{
			return HostRun.Run("activity", store, securityId, "/data/" + file, Company, role, escalate.ToString());
		}

		/// <summary>
		/// Gives an empty array when no run has written the log yet, so tests can assert that
		/// nothing was logged.
		/// </summary>
		private string[] EscalationLog()
		{
			string log = Path.Combine(store, "Escalation.log");
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		[Fact]
		public void CreateActivityForDataFile()
		{
			Assert.Equal("MASTER.JCMCompany AB\ndescription=Legacy data file MASTER.JCM of company Company ABC Holdings\n"
				+ "roles=Application Administrator,Estimators\n", Activity("", "ABC/MASTER.JCM", "Estimators", true));
			// The last tab field of each line is cut off before comparing, so only the action and
			// licence are checked: one invoke, then one expire.
			Assert.Equal(new[] { "invoke\t" + License, "expire\t" + License }, EscalationLog().Select(l => l.Substring(0, l.LastIndexOf('\t'))));
		}

		[Fact]
		public void TaskList()
		{
			// The trailing newline is trimmed so that Last() is the "count=25" line and not an
			// empty string.
			string[] lines = HostRun.Run("tasklist").TrimEnd('\n').Split('\n');
			Assert.Equal("count=25", lines.Last());
			Assert.Equal("0\tPJ\t7010\tPJ > Move Jobs\tMove [16IP]\tProject Management Move Jobs\tProject Management Tools", lines[0]);
			// Groups the 25 task lines by their first tab field and counts each group: 19 + 1 + 1
			// + 4 = 25.
			Assert.Equal("0:19 1:1 2:1 4:4", string.Join(" ", lines.Take(25).GroupBy(l => l.Split('\t')[0]).OrderBy(g => g.Key).Select(g => g.Key + ":" + g.Count())));
		}

		[Fact]
		public void NamesAreCutTo20AndUniqueAcrossFilesOfOneCompany()
		{
			// A new name is the data file name plus the start of the company name, cut to 20
			// characters: "MASTER.JCM" (10) plus the first 10 characters of the company gives
			// "MASTER.JCMCompany AB". The same file in other folders of that company gets a
			// different ending ("1A", then "21") so the names stay unique. Passing an existing
			// name back keeps it.
			Assert.StartsWith("MASTER.JCMCompany AB\n", Activity("", "ABC/MASTER.JCM", "Estimators", true));
			Assert.StartsWith("MASTER.JCMCompany 1A\n", Activity("", "Other/MASTER.JCM", "PMs", true));
			Assert.StartsWith("MASTER.JCMCompany 21\n", Activity("", "Third/MASTER.JCM", "PMs", true));
			Assert.StartsWith("MASTER.JCMCompany 1A\ndescription=Legacy data file MASTER.JCM of company Company ABC Holdings\nroles=Application Administrator,PMs\n",
				Activity("MASTER.JCMCompany 1A", "Other/MASTER.JCM", "PMs", true));
		}

		[Fact]
		public void ExistingSecurityIdKeepsOnlyApplicationAdministrator()
		{
			// For an existing id, the description is kept and the roles become Application
			// Administrator plus the given role. An id not in the store is treated as none and
			// gets a new name. A role not in the store makes the run print a KeyNotFoundException.
			Assert.Equal("OLDAPM\ndescription=AP master file\nroles=Application Administrator,PMs\n", Activity("OLDAPM", "ABC/MASTER.APM", "PMs", true));
			Assert.StartsWith("MASTER.APMCompany AB\n", Activity("NOSUCH", "ABC/MASTER.APM", "PMs", true));
			Assert.Contains("KeyNotFoundException: No role Nobody", Activity("OLDAPM", "ABC/MASTER.APM", "Nobody", true));
		}

		[Fact]
		public void ChangingSecurityTakesEscalationOrASecurityAdministrator()
		{
			// Without escalation, the run fails with exit 1 and logs nothing. With escalation it
			// succeeds, and Escalated() is false afterwards, so the escalation ends with the run.
			string refused = Activity("OLDAPM", "ABC/MASTER.APM", "PMs", false);
			Assert.Contains("UnauthorizedAccessException", refused);
			Assert.Contains("exit 1", refused);
			Assert.Empty(EscalationLog());
			Assert.StartsWith("OLDAPM\n", Activity("OLDAPM", "ABC/MASTER.APM", "PMs", true));
			Assert.False(new SecurityStore(store).Escalated());
			Assert.Contains("UnauthorizedAccessException", Activity("OLDAPM", "ABC/MASTER.APM", "Estimators", false));

			// A global session naming the store and the admin user lets the unescalated run change
			// roles. The log still holds only the two lines of the escalated run above, so this
			// run adds no escalation entry.
			Session admin = new Session();
			admin.AddObject("SystemConnection", store);
			admin.AddObject("UserName", "admin");
			new WorkingSet().AddValue(Constants.Session, admin, WorkingSetScope.Global);
			try
			{
				Assert.Equal("OLDAPM\ndescription=AP master file\nroles=Application Administrator,Estimators\n", Activity("OLDAPM", "ABC/MASTER.APM", "Estimators", false));
				Assert.Equal(2, EscalationLog().Length);
			}
			finally
			{
				// The session is global, so it is cleared in finally; a failed assert would
				// otherwise leave it set for later runs.
				new WorkingSet().AddValue(Constants.Session, null, WorkingSetScope.Global);
			}
		}

		[Fact]
		public void ALicenceInTheLogAloneGrantsNothing()
		{
			// The log line names the licence and a user, yet the unescalated run is still refused.
			File.WriteAllText(Path.Combine(store, "Escalation.log"), "invoke\t" + License + "\tadmin\n");
			Assert.Contains("UnauthorizedAccessException", Activity("OLDAPM", "ABC/MASTER.APM", "PMs", false));
		}
	}
}
