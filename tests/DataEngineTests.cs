/*
 * Drives the host's datafile command in this process through HostRun and compares what it prints
 * with expected text, many checks on both access paths, tsio and xio. Read-only tests share the
 * Data folder, while tests that write first take a fresh copy from HostRun.CopyData and then
 * inspect MASTER.PRM's raw pipe-separated rows. Run puts the access path, folder and MASTER.PRM
 * before every subcommand. Ids reduces a tab-separated listing to its first-column values. Names
 * and E1 to E4 are record 1's expected output, with the rows in key 0 order.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The data engine wrapper (013_source) as a caller runs it: BackEndHost datafile over the stand-in engine.</summary>
	public class DataEngineTests
	{
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dataengine");
		private const string Names = "EMPID\tENAME\tRATE\tHIRED\tSHIFT\tACTIVE\tEXEMPT\tREVIEW\tBIRTHD\tUSER1\n";
		/// <summary>
		/// Expected rows as printed: "(null)" marks a null value, SHIFT carries only a time on the
		/// zero date, and ACTIVE prints as True or False.
		/// </summary>
		private const string E1 = "E1\tAnn Lee\t25.5\t2019-03-15\t0001-01-01 07:30:00\tTrue\t2\t2024-06-01\t1900-07-04\tnight\n";
		private const string E2 = "E2\tBob Ray\t31\t2021-03-02\t0001-01-01 08:00:00\tFalse\t0\t(null)\t(null)\t\n";
		private const string E3 = "E3\tCy Dee\t19.75\t(null)\t(null)\tTrue\t1\t2023-01-01\t1900-12-25\t\n";
		private const string E4 = "E4\tAl Bo\t40\t2020-11-01\t0001-01-01 06:15:30\tTrue\t-1\t(null)\t1900-03-01\t\n";

		private static string Run(string path, string folder, params string[] args)
		{
			return HostRun.Run(new[] { "datafile", path, folder, "MASTER.PRM" }.Concat(args).ToArray());
		}

		private static string Ids(string output)
		{
			// Skip(1) drops the header line and the length test drops the empty piece after the
			// final newline, so Names + E1 + E4 gives "E1 E4" and a header alone gives an empty
			// string.
			return string.Join(" ", output.Split('\n').Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t')[0]));
		}

		[Fact]
		public void DictionaryOnBothPaths()
		{
			string dict = Run("tsio", Data, "dict");
			Assert.Equal(dict, Run("xio", Data, "dict"));
			// The counts on the summary line agree with the lines after it: header fields 1-2,
			// record fields 3-12 and 13-16, sixteen fields in all.
			Assert.StartsWith("file MASTER.PRM \"Master\" app=PR type=M version=9.8 headers=1 records=2 keys=2 fields=16\nheader 1 \"Company\" fields 1-2\n"
				+ "record 1 \"Employee\" fields 3-12 key \"Employee\" 1 fields\nrecord 2 \"Employee tax\" fields 13-16 key \"Employee, tax\" 2 fields\n"
				+ "key 1 \"Name\" record 1: ENAME\nkey 2 \"Tax\" record 2: TXID,TXEMP\n", dict);
			Assert.Contains("\nfield 2 CURPER \"Current period\" X_NUMERIC(2) Byte\nfield 3 EMPID \"Employee ID\" X_ALPHA(11) String key\n", dict);
			Assert.Contains("\nfield 5 RATE \"Pay rate\" X_NUMERIC(7.2) Double\nfield 6 HIRED \"Hire date\" X_DATE(8) DateTime\n", dict);
			Assert.Contains("\nfield 8 ACTIVE \"Active\" X_CHECKBOX(1) Boolean\nfield 9 EXEMPT \"Exemptions\" X_NUMERIC(2) Int16\n", dict);
			Assert.Contains("\nfield 12 USER1 \"User field\" X_ALPHA(10) String custom\n", dict);
			Assert.EndsWith("\nfield 15 TXSTAT \"Filing status\" X_LIST(1) Int16\nfield 16 TXAMT \"Extra withholding\" X_NUMERIC(9.2) Double\n", dict);
		}

		[Fact]
		public void ReadInKeyOrderAndConvertValues()
		{
			// decimals, an invalid February date rolled into March, all-zero dates and times as nulls,
			// month/year dates on the 1st, month/day dates in 1900 (29 February 1900 rolls into March)
			Assert.Equal(Names + E1 + E2 + E3 + E4, Run("tsio", Data, "read", "1", "0"));
			// Key 1 is the Name key on ENAME, so E4, whose name sorts first, comes before E1, E2
			// and E3.
			Assert.Equal(Names + E4 + E1 + E2 + E3, Run("xio", Data, "read", "1", "1"));
			Assert.Equal("CONAME\tCURPER\nAcme Builders\t7\n", Run("xio", Data, "read", "H1"));
			string ops = Run("tsio", Data, "read", "1", "1", "first", "next", "eq", "gt", "ge", "previous", "last", "next", "current");
			// Traced in key 1 order E4, E1, E2, E3: first E4, next E1, eq on E1's key E1, gt E2,
			// ge E2, previous E1, last E3, next past the end finds nothing, and current still
			// returns E3. Each line after the header reads "op: row", so splitting on space or tab
			// leaves the ID at index 1.
			Assert.Equal(new[] { "E4", "E1", "E1", "E2", "E2", "E1", "E3", "(none)", "E3" },
				ops.Split('\n').Skip(1).Where(l => l.Length > 0).Select(l => l.Split(' ', '\t')[1]));
			// Key 2 orders by TXID then TXEMP, so CA precedes FED and E1 precedes E2 within FED:
			// last is E2 FED, previous E1 FED, first E1 CA.
			Assert.Equal("TXEMP\tTXID\tTXSTAT\tTXAMT\nlast: E2\tFED\t1\t0\nprevious: E1\tFED\t1\t0\nfirst: E1\tCA\t2\t12.5\n",
				Run("xio", Data, "read", "2", "2", "last", "previous", "first"));
			// an absent key value: FetchEQ is a plain false, FetchCurrent with nothing read throws
			Assert.Equal("defaults: (none)\neq: (none)\nge: " + E1, Run("tsio", Data, "read", "1", "0", "defaults", "eq", "ge").Substring(Names.Length));
			Assert.EndsWith("defaults: (none)\nTSMarshalDataException: no such Employee tax record\nexit 1\n", Run("tsio", Data, "read", "2", "0", "defaults", "current"));
			Assert.EndsWith("TSMarshalDataException: key 2 is not a key of Employee\nexit 1\n", Run("xio", Data, "read", "1", "2", "first"));
			Assert.Equal("TSMarshalDataException: NOPE.PRM is not in the dictionary of " + Data + "\nexit 1\n",
				HostRun.Run("datafile", "tsio", Data, "NOPE.PRM", "read", "1", "0"));
		}

		[Fact]
		public void FilterWhileFetching()
		{
			// Only E1 (25.5) and E4 (40) are both above 20 and active: E3 is active at 19.75 and
			// E2 is inactive. The value Y matches the True check boxes.
			Assert.Equal("E1 E4", Ids(Run("tsio", Data, "filter", "1", "0", "RATE", ">", "20", "and", "ACTIVE", "=", "Y")));
			Assert.Equal("E4 E1 E2 E3", Ids(Run("xio", Data, "filter", "1", "1", "RATE", ">", "20", "or", "ACTIVE", "=", "Y")));
			// E4 and E1 match A%, E3 passes the HIRED test although its date is null, and E2 fails
			// both.
			Assert.Equal("E4 E1 E3", Ids(Run("xio", Data, "filter", "1", "1", "ENAME", "like", "A%", "or", "HIRED", "<", "2020-01-01")));
			// Names starting with A or B pass notlike, leaving E1, E2 and E4; E4's shift of
			// 06:15:30 then fails >= 07:00.
			Assert.Equal("E1 E2", Ids(Run("tsio", Data, "filter", "1", "0", "ENAME", "notlike", "[^AB]%", "and", "SHIFT", ">=", "07:00")));
			// (A and B) or C
			Assert.Equal("E2 E3 E4", Ids(Run("tsio", Data, "filter", "1", "0", "RATE", ">=", "31", "and", "EXEMPT", "<=", "0", "or", "ENAME", "=", "Cy Dee")));
			Assert.Equal("E2 E3 E4", Ids(Run("tsio", Data, "filter", "1", "0", "HIRED", "<>", "2019-03-15")));
			Assert.Equal("E3", Ids(Run("tsio", Data, "filter", "1", "0", "RATE", "<", "25.5", "and", "ACTIVE", "=", "Y")));
			// A leading @ names another field of the same row, so TXID = @TXID holds on every tax
			// row. TXAMT > 5 then leaves the CA row at 12.5, and Ids prints its first column,
			// TXEMP.
			Assert.Equal("E1", Ids(Run("tsio", Data, "filter", "2", "0", "TXID", "=", "@TXID", "and", "TXAMT", ">", "5")));
		}

		[Fact]
		public void FilterOnAFieldOfOtherDecimalPlaces()
		{
			// RATE has two decimal places, EXEMPT none: Ann Lee's 25.50 is less than 30
			string folder = HostRun.CopyData("dataengine");
			string file = Path.Combine(folder, "MASTER.PRM");
			// Rewrites the stored row holding ACTIVE Y and EXEMPT 2, which is E1's, to EXEMPT 30.
			// The others still pass: E2 31 > 0, E3 19.75 > 1, E4 40 > -1.
			File.WriteAllText(file, File.ReadAllText(file).Replace("|Y|2|", "|Y|30|"));
			Assert.Equal("E2 E3 E4", Ids(Run("tsio", folder, "filter", "1", "0", "RATE", ">", "@EXEMPT")));
		}

		/// <summary>
		/// % matches any run of characters, _ exactly one, [..] a set or range and [^..] its
		/// complement. "Al_" needs exactly three characters, so the five-character name fails; no
		/// name ends in a character outside a-z.
		/// </summary>
		[Theory]
		[InlineData("A%", "E1 E4")]
		[InlineData("%e", "E1 E3")]
		[InlineData("Cy%Dee", "E3")]
		[InlineData("_l%", "E4")]
		[InlineData("A__ L%", "E1")]
		[InlineData("%y _ee", "E3")]
		[InlineData("%e_", "E1 E3")]
		[InlineData("Al_", "")]
		[InlineData("%_", "E1 E2 E3 E4")]
		[InlineData("[A-B]%", "E1 E2 E4")]
		[InlineData("[^A]%", "E2 E3")]
		[InlineData("%[ae]_", "E1 E2 E3")]
		[InlineData("%[^a-z]", "")]
		public void LikePatternsOnEveryRecord(string pattern, string ids)
		{
			Assert.Equal(ids, Ids(Run("tsio", Data, "filter", "1", "0", "ENAME", "like", pattern)));
		}

		[Fact]
		public void Transactions()
		{
			string folder = HostRun.CopyData("dataengine");
			string rows = File.ReadAllText(Path.Combine(folder, "MASTER.PRM"));
			// Deletes record 1 at position 2, which is E2, inside a rollback; the listing
			// afterwards still holds all four.
			Assert.Equal("started: Full\nrollback: Rolled\nEMPID\nE1\nE2\nE3\nE4\n", Run("tsio", folder, "transaction", "tsio", "rollback", "1", "2"));
			Assert.Equal(rows, File.ReadAllText(Path.Combine(folder, "MASTER.PRM")));
			Assert.Equal("started: Full\ncommit: Committed\nEMPID\nE1\nE3\nE4\n", Run("xio", folder, "transaction", "xio", "commit", "1", "2"));
			Assert.DoesNotContain("1|E2|", File.ReadAllText(Path.Combine(folder, "MASTER.PRM")));
			// no engine transaction: the delete stands
			Assert.Equal("started: Full\nrollback: Rolled\nEMPID\nE3\nE4\n", Run("tsio", folder, "transaction", "noop", "rollback", "1", "1"));
			// The empty kind reports Empty when started and when committed, yet deleting record 2
			// at position 3 stands, leaving two tax rows.
			Assert.Equal("started: Empty\ncommit: Empty\nTXEMP\tTXID\nE1\tCA\nE1\tFED\n", Run("tsio", folder, "transaction", "empty", "commit", "2", "3"));
			// Two record 1 rows remain: E2 went in the commit and E1 in the noop run.
			Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "MASTER.PRM")).Count(l => l.StartsWith("1|")));
		}

		[Fact]
		public void TransactionPastTheLastRecordDeletesNothing()
		{
			string folder = HostRun.CopyData("dataengine");
			string rows = File.ReadAllText(Path.Combine(folder, "MASTER.PRM"));
			// Only four records exist, so position 5 deletes nothing and says so, and the commit
			// still succeeds.
			Assert.Equal("started: Full\ndelete: no record at position 5\ncommit: Committed\nEMPID\nE1\nE2\nE3\nE4\n", Run("xio", folder, "transaction", "xio", "commit", "1", "5"));
			Assert.Equal(rows, File.ReadAllText(Path.Combine(folder, "MASTER.PRM")));
		}

		[Fact]
		public void LockRefusedToASecondHandle()
		{
			string folder = HostRun.CopyData("dataengine");
			const string Refused = "TSMarshalDataException: the Employee record is locked\n";
			// Key 0 position 2 is E2. Handle 1 fetches and so locks it, and handle 2 is refused
			// both a fetch and an explicit lock until handle 1 unlocks; then its lock succeeds.
			Assert.Equal("1 fetch: E2\n2 fetch: " + Refused + "2 lock: " + Refused + "1 unlock: E2\n2 lock: E2\n", Run("tsio", folder, "lock", "1", "0", "2"));
			Assert.Equal("1 fetch: E4\n2 fetch: " + Refused + "2 lock: " + Refused + "1 unlock: E4\n2 lock: E4\n", Run("xio", folder, "lock", "1", "1", "1"));
		}

		[Fact]
		public void HeaderUpdatedOnDisk()
		{
			string folder = HostRun.CopyData("dataengine");
			Assert.Equal("CONAME\tCURPER\nread: Acme Builders\t7\nCURPER=8: Acme Builders\t8\nupdate: Acme Builders\t8\nrelease: \t0\n",
				Run("tsio", folder, "header", "1", "CURPER=8", "update", "release"));
			Run("xio", folder, "header", "1", "CONAME=Acme Co", "update", "release");
			// The H1 line stays first in the file and carries both runs' changes: CURPER from the
			// tsio run and CONAME from the xio run.
			Assert.StartsWith("H1|Acme Co|8\n1|E2|", File.ReadAllText(Path.Combine(folder, "MASTER.PRM")));
		}

		[Fact]
		public void ItemsAndDefinitionsRead()
		{
			string items = Run("tsio", Data, "items", "TXSTAT");
			Assert.Equal("item 1 S \"Single\"\nitem 2 M \"Married\"\nitem 3 H \"Head of household\"\n"
				+ "secure 1 \"Employee security\" record 1 id 3 description 4 enabled 0.0 indirect none\n"
				+ "auth 1 \"Tax rows by employee\" record 2 type 1 by PR 1 fields 13 multiple True all False\n", items);
			Assert.Equal(items, Run("xio", Data, "items", "TXSTAT"));
		}

		[Fact]
		public void OptionSetAndCleared()
		{
			// With key 1 turned off a fetch on it fails; turned back on, the first record in that
			// key is E4.
			Assert.Equal("off: TSMarshalDataException: key 1 of MASTER.PRM is not active\non: E4\n", Run("xio", Data, "key", "1", "1", "off", "on"));
			Assert.Equal("on: authorization 1\noff: authorization 1\n", Run("xio", Data, "rls", "2", "on", "1", "off", "1"));
			using (XioDataFile file = new XioDataFile(new DataFolder(Data, CursorMode.Shared, "", "")))
			{
				file.Open("MASTER.PRM", 1, CursorMode.Shared, true);
				IVirtualRecord record = file.Data.GetRecord(1);
				// With row-level security turned off for this file's authorization 1, FetchNext on
				// key 1 still returns a record.
				record.DisableRLS(new ArrayList { file.FileNum, 1 });
				Assert.True(record.FetchNext(1, false));
			}
		}
	}
}
