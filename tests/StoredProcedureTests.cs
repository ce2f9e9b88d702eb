/*
 * Calls stored procedures through HostRun's storedproc mode and compares the tab-separated text it
 * prints: a header row, data rows, then recordsaffected=N. Each test instance gets its own copy of
 * the company data from HostRun.CopyData, because xUnit creates a new instance per test, so writes
 * in one test never reach another. LockedRecordsWaitForTheirUnlock instead calls the payroll
 * procedures directly through two DataFolderBridge clients on one folder. Column turns printed
 * output into its first column for row checks.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Sage.Data.CRE;
using Stubs.DataServer;
using Xunit;
using Payroll = Sage.Data.CRE.Payroll.StoredProcedures;

namespace BackEnd.Tests
{
	/// <summary>Stored procedures as the data server runs them: BackEndHost storedproc over a data folder.</summary>
	public class StoredProcedureTests
	{
		/// <summary>
		/// Prefixes to which Call appends the procedure name, naming the assembly and class that
		/// hold it.
		/// </summary>
		private const string PR = "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;";
		private const string EQ = "call tspath://shared/Sage.Data.CRE.EquipmentCost.StoredProcedures.dll;Sage.Data.CRE.EquipmentCost.StoredProcedures;";
		/// <summary>
		/// Copied per test instance, so inserts and updates in one test do not change another's
		/// data.
		/// </summary>
		private readonly string data = HostRun.CopyData("company");

		private string Call(string procedure, params string[] arguments)
		{
			// Layout: storedproc, the data folder, the call string, then the procedure's own
			// arguments.
			string[] args = new string[arguments.Length + 3];
			args[0] = "storedproc";
			args[1] = data;
			// Names starting with EQ or spEQ, such as EQCostCodeList_Select and spEQEquipmentList,
			// go to the equipment class; all others go to payroll.
			args[2] = (procedure.StartsWith("EQ") || procedure.StartsWith("spEQ") ? EQ : PR) + procedure;
			arguments.CopyTo(args, 3);
			return HostRun.Run(args);
		}

		[Fact]
		public void EquipmentLookups()
		{
			Assert.Equal("SCCODE\tSCDESC\n100\tLabor\n200\tFuel\nrecordsaffected=2\n", Call("EQCostCodeList_Select"));
			Assert.Equal("EQUIP\tEDESC\nEX-1\tExcavator\nTR-2\tTruck\nrecordsaffected=2\n", Call("spEQEquipmentList"));
		}

		[Fact]
		public void PayrollLookups()
		{
			string tax = Call("spGetTaxByTaxID", "CA");
			// The tax table has more columns than these, so only the start, one row and the end
			// are checked.
			Assert.StartsWith("TXID\tTXDESC\tTXLEV\t", tax);
			Assert.Contains("\nCA\tCalifornia\t2\t", tax);
			Assert.EndsWith("recordsaffected=1\n", tax);
			Assert.Equal("TXID\tTXDESC\tTXLEV\nCA\tCalifornia\t2\nSF\tSan Francisco\t3\nrecordsaffected=2\n", Call("spGetStateAndLocalTaxes"));
			// each tax id once, in the order the table first holds it
			Assert.Equal("ETTXID\nFED\nCA\nSF\nrecordsaffected=3\n", Call("spGetDistinctEmployeeTaxIds", "PRM_MASTER_EMPLOYEE_TAX"));
			// The count row reads 2, and recordsaffected also reports 2.
			Assert.Equal("COUNT_RESULTS\n2\nrecordsaffected=2\n", Call("spGetTaxStatusCount", "FED"));
			Assert.Equal("COUNT_RESULTS\n1\nrecordsaffected=1\n", Call("spEmployeeFringeCountForEmployeeAndFringeId", "E1", "HLTH"));
		}

		[Fact]
		public void EmployeeRecordMaintenance()
		{
			// The last argument, "null", leaves the hire date empty.
			Assert.Equal("recordsaffected=1\n", Call("spEmployees_INSERT", "E3", "Cy Dee", "111223333", "G1", "S1", "PG1", "1", "CA", "CA", "CA", "CA", "true", "WC", "CC", "S", "N", "2", "P", "false", "null"));
			Assert.Equal("COUNT_RESULTS\n1\nrecordsaffected=1\n", Call("spEmployeesCountForId", "E3"));
			// new value, original value: the original hire date is null
			Assert.Equal("recordsaffected=1\n", Call("spEmployees_UPDATE", "E3", "E3", "Cy D2", "Cy Dee", "111223333", "111223333", "G1", "G1", "S1", "S1", "PG1", "PG1", "1", "1", "CA", "CA", "CA", "CA", "CA", "CA", "CA", "CA", "true", "true", "WC", "WC", "CC", "CC", "S", "S", "N", "N", "2", "2", "P", "P", "false", "false", "2024-05-01", "null"));
			// Booleans print as True and False.
			Assert.Contains("\nE3\tCy D2\t111223333\tG1\tS1\tPG1\t1\tCA\tCA\tCA\tCA\tTrue\tWC\tCC\tS\tN\t2\tP\tFalse\t2024-05-01\n", Call("spEmployees"));
			// an original that no longer matches changes nothing
			Assert.Equal("recordsaffected=0\n", Call("spEmployees_UPDATE", "E3", "E3", "Cy D3", "Cy Dee", "111223333", "111223333", "G1", "G1", "S1", "S1", "PG1", "PG1", "1", "1", "CA", "CA", "CA", "CA", "CA", "CA", "CA", "CA", "true", "true", "WC", "WC", "CC", "CC", "S", "S", "N", "N", "2", "2", "P", "P", "false", "false", "2024-05-01", "2024-05-01"));
			Assert.EndsWith("\nrecordsaffected=0\n", Call("spEmployees_UNLOCK"));
			string structure = Call("spEmployeeDeductionsTableStructure");
			Assert.StartsWith("EDEMPID\tEDDEDID\tEDCALC\tEDAMT\t", structure);
			// Split leaves an empty tail, so lines minus one is 2: the header and recordsaffected
			// with no data rows, for example "H\nrecordsaffected=0\n" splits into 3 parts.
			Assert.Equal(2, structure.Split('\n').Length - 1);
		}

		[Fact]
		public void LockedRecordsWaitForTheirUnlock()
		{
			// Two bridges on one folder behave as separate clients holding separate locks.
			using (DataFolderBridge first = new DataFolderBridge(data))
			using (DataFolderBridge second = new DataFolderBridge(data))
			{
				int affected;
				// The lock returns the 5 rows it locked. While they are held, the other client's
				// update of the same table throws.
				Assert.Equal(5, Payroll.spEmployeeTax_LOCK(first, out affected).Tables[0].Rows.Count);
				Assert.Throws<StoredProcedureException>(() => second.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_TAX", "", new Hashtable(), new Hashtable { { "ETTXID", "NY" } }, QueryType.Update, null, out affected));
				// Unlocking from the second client returns no rows and frees nothing, so its own
				// lock still throws.
				Assert.Equal(0, Payroll.spEmployeeTax_UNLOCK(second, out affected).Tables[0].Rows.Count);
				Assert.Throws<StoredProcedureException>(() => Payroll.spEmployeeTax_LOCK(second, out affected));
				Payroll.spEmployeeTax_UNLOCK(first, out affected);
				// Once the first client unlocks, this lock succeeds; passing means it did not
				// throw.
				Payroll.spEmployeeTax_LOCK(second, out affected);
			}
		}

		[Fact]
		public void PayrollControlsAndSettingsUpdate()
		{
			Assert.Equal("recordsaffected=1\n", Call("spPRAccountingPeriods_UPDATE", "7", "2025-01-01"));
			Assert.Equal("CCURMTH\tCURYR\n7\t2025-01-01\nrecordsaffected=1\n", Call("spPRAccountingPeriods"));
			Assert.Equal("recordsaffected=1\n", Call("spPRIntercompanyAccounts_UPDATE", "1100", "2200"));
			Assert.Equal("HDUETO\tHDFROM\n1100\t2200\nrecordsaffected=1\n", Call("spPRIntercompanyAccounts"));
			Assert.Equal("COUNT_RESULTS\n1\nrecordsaffected=1\n", Call("spMissingRequiredFieldsCount"));
			Assert.Equal("recordsaffected=1\n", Call("spLastPRBatch_UPDATE", "B18"));
			Assert.Equal("LASTBAT\nB18\nrecordsaffected=1\n", Call("spLastPRBatch"));
		}

		[Fact]
		public void CreatingThePayrollFiles()
		{
			// Each create reports one record. The PRM file is written as a PRM dictionary.
			Assert.Equal("recordsaffected=1\n", Call("spCreatePRM"));
			Assert.Equal("recordsaffected=1\n", Call("spCreatePRS"));
			Assert.Contains("Dictionary=\"PRM\"", File.ReadAllText(Path.Combine(data, "MASTER.PRM")));
			Assert.True(File.Exists(Path.Combine(data, "SYSTEM.PRS")));
			// Creating again reports "already exists" in the output rather than failing the call.
			Assert.Contains("already exists", Call("spCreatePRM"));
		}

		[Fact]
		public void WhereClauseGroupsConditionsAndComparesDates()
		{
			// hired or rehired in range, in the reporting state only
			Assert.Equal(new[] { "E1", "recordsaffected=1" }, Column(Call("spGetEmployeeNewHiresForState", "PRM_MASTER_EMPLOYEE", "CA", "2024-01-01", "2024-12-31")));
			Assert.Equal(new[] { "E2", "recordsaffected=1" }, Column(Call("spGetEmployeeNewHiresForState", "PRM_MASTER_EMPLOYEE", "NY", "2024-03-01", "2024-12-31")));
			// date range on strings, sorted by CKDATE
			string checks = Call("spGetCurrentCheckTable", "PRT_CURRENT_CHECK", "2024-02-01", "2024-12-31");
			Assert.Contains("\nE1\t2024-02-15\t2024-02-10\t1\t", checks);
			// CKDATE order puts the February check before the March one.
			Assert.True(checks.IndexOf("2024-02-15") < checks.IndexOf("2024-03-15"));
			Assert.DoesNotContain("2024-01-15", checks);
		}

		[Fact]
		public void JoinNamesItsColumnsByTheirAliases()
		{
			// The header shows the join's aliases, EMPID2 and E2WORK2, not the underlying column
			// names.
			string[] lines = Call("spGetEmployeeStatesWithEmployeeInfo_LOCK").Split('\n');
			Assert.StartsWith("EMPID2\tENAME\tE2WORK2\tE2FSTAT\t", lines[0]);
			Assert.StartsWith("E1\tAnn Lee\tCA\tS\t", lines[1]);
			Assert.StartsWith("E2\tBob Ray\tNY\tM\t", lines[2]);
		}

		private static string[] Column(string output)
		{
			// TrimEnd drops the final newline so no empty entry is left; the header is skipped,
			// and the recordsaffected line is kept. For example, "EMPID\nE1\nrecordsaffected=1\n"
			// gives ["E1", "recordsaffected=1"].
			string[] lines = output.TrimEnd('\n').Split('\n');
			string[] first = new string[lines.Length - 1];
			for (int i = 1; i < lines.Length; i++)
				first[i - 1] = lines[i].Split('\t')[0];
			return first;
		}
	}
}
