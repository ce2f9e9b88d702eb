/*
 * Fetches employee rows for payroll reporting through an IDataBridge rather than through SQL text.
 * Each static method rejects a null connection, lists the columns to return, puts its string
 * arguments into a Hashtable, and calls ExecuteScan once. The Hashtable keys are the same names
 * its filter string uses. The DataTable that comes back becomes the only table of a new DataSet,
 * and the out parameter reports that table's row count. The attributes on each method describe the
 * query, call path, aliases, columns and table name in declarative form, while each method body
 * passes ExecuteScan its own filter string.
 */
#pragma warning disable 1591

using Sage.Data.CRE.Payroll;
using Sage.LiveCode.CodeSpace;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using Sage.Data.CRE.Interfaces;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Returns every row of the employee table named by the caller, with the 43 listed columns
		/// and no filter.
		/// </summary>
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeTable(@PRM_EmployeeTableName String) AS SELECT EMPID, ENAME, EOCCUP, EADDR1, EADDR2, ECITY, ESTATE, EZIP, EFSTATE, EFZIP, EEMAIL, EPHONE, ESSN, ESIN, EPGID, EGEND, EBORN, ERACE, ERES2, EWORK2, EFSTAT, EPEX, EUNION, ELOCAL, ECLASS, EPEN, ETPSICK, EHIRE, EHIREQL, EREHIRE, ETERM, ETRMRES, ELROEDT, EPYGRSS, EYGROSS, EPYDED, EYDED, EPYNET, EYNET, EPYREGH, EYREGH, EPYOTH, EYOTH FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeTable [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName]")]
		[StoredProcedureAliasInformation(new string[] { "EMPID", "ENAME", "EOCCUP", "EADDR1", "EADDR2", "ECITY", "ESTATE", "EZIP", "EFSTATE", "EFZIP", "EEMAIL", "EPHONE", "ESSN", "ESIN", "EPGID", "EGEND", "EBORN", "ERACE", "ERES2", "EWORK2", "EFSTAT", "EPEX", "EUNION", "ELOCAL", "ECLASS", "EPEN", "ETPSICK", "EHIRE", "EHIREQL", "EREHIRE", "ETERM", "ETRMRES", "ELROEDT", "EPYGRSS", "EYGROSS", "EPYDED", "EYDED", "EPYNET", "EYNET", "EPYREGH", "EYREGH", "EPYOTH", "EYOTH" }, new string[] { "EMPID", "ENAME", "EOCCUP", "EADDR1", "EADDR2", "ECITY", "ESTATE", "EZIP", "EFSTATE", "EFZIP", "EEMAIL", "EPHONE", "ESSN", "ESIN", "EPGID", "EGEND", "EBORN", "ERACE", "ERES2", "EWORK2", "EFSTAT", "EPEX", "EUNION", "ELOCAL", "ECLASS", "EPEN", "ETPSICK", "EHIRE", "EHIREQL", "EREHIRE", "ETERM", "ETRMRES", "ELROEDT", "EPYGRSS", "EYGROSS", "EPYDED", "EYDED", "EPYNET", "EYNET", "EPYREGH", "EYREGH", "EPYOTH", "EYOTH" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
		[StoredProcedureColumns(new string[] { "EMPID", "ENAME", "EOCCUP", "EADDR1", "EADDR2", "ECITY", "ESTATE", "EZIP", "EFSTATE", "EFZIP", "EEMAIL", "EPHONE", "ESSN", "ESIN", "EPGID", "EGEND", "EBORN", "ERACE", "ERES2", "EWORK2", "EFSTAT", "EPEX", "EUNION", "ELOCAL", "ECLASS", "EPEN", "ETPSICK", "EHIRE", "EHIREQL", "EREHIRE", "ETERM", "ETRMRES", "ELROEDT", "EPYGRSS", "EYGROSS", "EPYDED", "EYDED", "EPYNET", "EYNET", "EPYREGH", "EYREGH", "EPYOTH", "EYOTH" })]
		[StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
		public static DataSet spGetEmployeeTable( string __paramPRM_EmployeeTableName , IDataBridge dbconnection , out int recordsaffected)
		{
			// Checked before anything is built, so a missing connection surfaces as a
			// StoredProcedureException rather than failing later inside the scan.
			if (dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}


			DataSet returnValue = new DataSet();
			// This list sets which columns ExecuteScan returns and in what order. It mirrors the
			// StoredProcedureColumns attribute, so a column added or removed here should be
			// changed in the attribute lists too.
			StringCollection columns = new StringCollection();
			columns.Add("EMPID");
			columns.Add("ENAME");
			columns.Add("EOCCUP");
			columns.Add("EADDR1");
			columns.Add("EADDR2");
			columns.Add("ECITY");
			columns.Add("ESTATE");
			columns.Add("EZIP");
			columns.Add("EFSTATE");
			columns.Add("EFZIP");
			columns.Add("EEMAIL");
			columns.Add("EPHONE");
			columns.Add("ESSN");
			columns.Add("ESIN");
			columns.Add("EPGID");
			columns.Add("EGEND");
			columns.Add("EBORN");
			columns.Add("ERACE");
			columns.Add("ERES2");
			columns.Add("EWORK2");
			columns.Add("EFSTAT");
			columns.Add("EPEX");
			columns.Add("EUNION");
			columns.Add("ELOCAL");
			columns.Add("ECLASS");
			columns.Add("EPEN");
			columns.Add("ETPSICK");
			columns.Add("EHIRE");
			columns.Add("EHIREQL");
			columns.Add("EREHIRE");
			columns.Add("ETERM");
			columns.Add("ETRMRES");
			columns.Add("ELROEDT");
			columns.Add("EPYGRSS");
			columns.Add("EYGROSS");
			columns.Add("EPYDED");
			columns.Add("EYDED");
			columns.Add("EPYNET");
			columns.Add("EYNET");
			columns.Add("EPYREGH");
			columns.Add("EYREGH");
			columns.Add("EPYOTH");
			columns.Add("EYOTH");
			Hashtable vbTextVariableList = new Hashtable();
			// ExecuteScan gets this key, not the caller's table name, as its table argument; the
			// real name travels only as this Hashtable entry, so the key and the first ExecuteScan
			// argument must stay the same string.
			vbTextVariableList.Add("__paramPRM_EmployeeTableName" , __paramPRM_EmployeeTableName );
			Hashtable sortKeys = new Hashtable();
			Hashtable columnsAndTypes = new Hashtable();

			// Set before the scan so the out parameter holds 0 unless a table comes back.
			recordsaffected = 0;

			DataTable result = null;
			// An empty filter string requests no row filter, and sortKeys and columnsAndTypes are
			// passed empty.
			result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", "", vbTextVariableList, sortKeys, columns, columnsAndTypes, 0, "");
			returnValue.Tables.Add(result);
			if (result != null)
			{
				// An empty sort string leaves the default view in the order the rows were
				// returned, matching the empty sortKeys.
				returnValue.Tables[0].DefaultView.Sort = "";
				// Row count of the returned table, for example 12 rows gives recordsaffected = 12.
				recordsaffected = returnValue.Tables[0].Rows.Count;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns only EMPID for employees whose hire date or rehire date lies from startDate to
		/// endDate, inclusive at both ends.
		/// </summary>
		[StoredProcedureAliasInformation(new string[] { "EMPID" }, new string[] { "EMPID" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
		[StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeNewHires [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
		[StoredProcedureColumns(new string[] { "EMPID" })]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeNewHires(@PRM_EmployeeTableName String, @startDate String, @endDate String) AS SELECT EMPID FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE> WHERE EHIRE >= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate AND EREHIRE <= @endDate")]
		public static DataSet spGetEmployeeNewHires( string __paramPRM_EmployeeTableName , string __paramstartDate , string __paramendDate , IDataBridge dbconnection , out int recordsaffected)
		{
			if (dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}


			DataSet returnValue = new DataSet();
			StringCollection columns = new StringCollection();
			columns.Add("EMPID");
			Hashtable vbTextVariableList = new Hashtable();
			vbTextVariableList.Add("__paramPRM_EmployeeTableName" , __paramPRM_EmployeeTableName );
			vbTextVariableList.Add("__paramstartDate" , __paramstartDate );
			vbTextVariableList.Add("__paramendDate" , __paramendDate );
			Hashtable sortKeys = new Hashtable();
			Hashtable columnsAndTypes = new Hashtable();

			recordsaffected = 0;

			DataTable result = null;
			// The filter names each bound by its Hashtable key, such as __paramstartDate, so
			// renaming a key means editing this string as well. The four comparisons here carry no
			// parentheses.
			result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", " EHIRE >= __paramstartDate   AND   EHIRE <= __paramendDate   OR   EREHIRE >= __paramstartDate   AND   EREHIRE <= __paramendDate ", vbTextVariableList, sortKeys, columns, columnsAndTypes, 0, "");
			returnValue.Tables.Add(result);
			if (result != null)
			{
				returnValue.Tables[0].DefaultView.Sort = "";
				recordsaffected = returnValue.Tables[0].Rows.Count;
			}
			return returnValue;
		}

		/// <summary>
		/// Like spGetEmployeeNewHires, but also restricted to employees whose EWORK2 equals
		/// reportingState.
		/// </summary>
		[StoredProcedureColumns(new string[] { "EMPID" })]
		[StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeNewHiresForState [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName], [!String:reportingState:Default:@reportingState], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
		[StoredProcedureAliasInformation(new string[] { "EMPID" }, new string[] { "EMPID" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeNewHiresForState(@PRM_EmployeeTableName String, @reportingState String, @startDate String, @endDate String) AS SELECT EMPID FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE> WHERE EWORK2 = @reportingState AND EHIRE >= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate AND EREHIRE <= @endDate")]
		public static DataSet spGetEmployeeNewHiresForState( string __paramPRM_EmployeeTableName , string __paramreportingState , string __paramstartDate , string __paramendDate , IDataBridge dbconnection , out int recordsaffected)
		{
			if (dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}


			DataSet returnValue = new DataSet();
			StringCollection columns = new StringCollection();
			columns.Add("EMPID");
			Hashtable vbTextVariableList = new Hashtable();
			vbTextVariableList.Add("__paramPRM_EmployeeTableName" , __paramPRM_EmployeeTableName );
			// The key __paramreportingState is what the filter below refers to; the value is
			// compared against EWORK2.
			vbTextVariableList.Add("__paramreportingState" , __paramreportingState );
			vbTextVariableList.Add("__paramstartDate" , __paramstartDate );
			vbTextVariableList.Add("__paramendDate" , __paramendDate );
			Hashtable sortKeys = new Hashtable();
			Hashtable columnsAndTypes = new Hashtable();

			recordsaffected = 0;

			DataTable result = null;
			// The parentheses apply the state test to both ranges. An employee with EWORK2 equal
			// to reportingState is returned when either EHIRE or EREHIRE falls in range. An
			// employee in another state is left out even if the rehire date is in range.
			result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", " EWORK2 = __paramreportingState   AND   ( ( EHIRE >= __paramstartDate   AND   EHIRE <= __paramendDate )   OR   ( EREHIRE >= __paramstartDate   AND   EREHIRE <= __paramendDate ) ) ", vbTextVariableList, sortKeys, columns, columnsAndTypes, 0, "");
			returnValue.Tables.Add(result);
			if (result != null)
			{
				returnValue.Tables[0].DefaultView.Sort = "";
				recordsaffected = returnValue.Tables[0].Rows.Count;
			}
			return returnValue;
		}
	}
} // namespace
