/*
 * Wraps a set of read-only payroll queries as static methods. Each method takes an IDataBridge,
 * plus a table name or filter value where its query needs one, and returns the scanned rows in a
 * new DataSet. Every method follows the same path: reject a null connection, list the wanted
 * columns, and put the caller's values into a parameter Hashtable keyed by "__param" names. It
 * then calls ExecuteScan with a where string and empty sort and where-parameter tables, adds the
 * result as the DataSet's only table, and reports its row count through recordsaffected. The
 * methods share no state, so they can be called in any order, and the attributes on each one
 * record the SQL and call text it stands for without being read by the method bodies.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;

namespace Sage.Data.CRE.Payroll
{

	public partial class StoredProcedures
	{
		/// <summary>
		/// Reads four columns from whichever check-deduct table the caller names, with no where
		/// text and no sort, so the row order is whatever ExecuteScan produces.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentCheckDeductTable(@PRT_CUR_CheckDeductTableName String) AS SELECT CDEMPID, CDDEDID, CDPEDT, CDAMT FROM @PRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"CDEMPID","CDDEDID","CDPEDT","CDAMT"}, new string[] {"CDEMPID","CDDEDID","CDPEDT","CDAMT"}, new string[] {"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"}, new string[] {"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckDeductTable [!String:PRT_CUR_CheckDeductTableName:Default:@PRT_CUR_CheckDeductTableName]")]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		[StoredProcedureColumnsAttribute(new string[] {"CDEMPID","CDDEDID","CDPEDT","CDAMT"})]
		public static System.Data.DataSet spGetCurrentCheckDeductTable (
			System.String __paramPRT_CUR_CheckDeductTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// A null bridge is the only input checked up front; a null or empty table name goes
			// through to ExecuteScan unchanged.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// These names repeat the StoredProcedureColumnsAttribute list above; the attribute is
			// not read here, so a column added to one has to be added to the other by hand.
			StringCollection procColumns = new StringCollection();
			procColumns.Add("CDEMPID");
			procColumns.Add("CDDEDID");
			procColumns.Add("CDPEDT");
			procColumns.Add("CDAMT");
			Hashtable procParms = new Hashtable();
			// The key is the parameter name with a "__param" prefix, and the same string is passed
			// as the table argument of ExecuteScan below; renaming one without the other breaks
			// that match. Hashtable.Add throws on a duplicate key, so each key is added only once.
			procParms.Add("__paramPRT_CUR_CheckDeductTableName", __paramPRT_CUR_CheckDeductTableName);
			// Both tables stay empty because this query has no ORDER BY and no bound where values.
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			// Assigned before the scan so the out parameter has a value on every return path; it
			// is overwritten with the row count after the scan.
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Empty where text, the four-column list and LockAction.ReadOnly together describe a
			// plain unfiltered read of the named table.
			resulttable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckDeductTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			// The scanned table becomes Tables[0] of the new DataSet, which the lines below index
			// directly.
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				// An empty sort string leaves DefaultView in the table's own row order, in line
				// with the empty sortOrder passed to the scan.
				dataset.Tables[0].DefaultView.Sort = "";
				// Counts rows read, not rows changed; for example, a scan returning 37 deduction
				// rows sets recordsaffected to 37.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			// The caller owns the returned DataSet and its single table; nothing is cached between
			// calls.
			return dataset;
		}
		/// <summary>
		/// Same pattern as the deduct reader, but for the check-fringe table, with five columns
		/// including the CFCSEQ sequence column.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentCheckFringeTable(@PRT_CUR_CheckFringeTableName String) AS SELECT CFEMPID, CFPEDT, CFCSEQ, CFFRGID, CFAMT FROM @PRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"}, new string[] {"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"}, new string[] {"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"}, new string[] {"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckFringeTable [!String:PRT_CUR_CheckFringeTableName:Default:@PRT_CUR_CheckFringeTableName]")]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		[StoredProcedureColumnsAttribute(new string[] {"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"})]
		public static System.Data.DataSet spGetCurrentCheckFringeTable (
			System.String __paramPRT_CUR_CheckFringeTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// Throws StoredProcedureException before any DataSet is built, so a failed call
			// allocates nothing.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// Five column names, in the same order as the SELECT list in the query attribute.
			StringCollection procColumns = new StringCollection();
			procColumns.Add("CFEMPID");
			procColumns.Add("CFPEDT");
			procColumns.Add("CFCSEQ");
			procColumns.Add("CFFRGID");
			procColumns.Add("CFAMT");
			Hashtable procParms = new Hashtable();
			// The caller's table name is stored under the key that the scan call below also uses
			// as its table argument.
			procParms.Add("__paramPRT_CUR_CheckFringeTableName", __paramPRT_CUR_CheckFringeTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Unfiltered read-only scan of the named fringe table; no sort is requested.
			resulttable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckFringeTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// For example, a fringe table holding 12 rows gives recordsaffected = 12.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads employee, pay ID, period-end and amount columns from the named current check-pay
		/// table, with no filter.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentCheckPayTable(@PRT_CUR_CheckPayTableName String) AS SELECT CPEMPID, CPPAYID, CPPEDT, CPAMT FROM @PRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"CPEMPID","CPPAYID","CPPEDT","CPAMT"}, new string[] {"CPEMPID","CPPAYID","CPPEDT","CPAMT"}, new string[] {"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"}, new string[] {"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckPayTable [!String:PRT_CUR_CheckPayTableName:Default:@PRT_CUR_CheckPayTableName]")]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		[StoredProcedureColumnsAttribute(new string[] {"CPEMPID","CPPAYID","CPPEDT","CPAMT"})]
		public static System.Data.DataSet spGetCurrentCheckPayTable (
			System.String __paramPRT_CUR_CheckPayTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// Only the connection is validated; the table name string is not checked.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			// The four requested columns; anything else in the pay table is not asked for.
			procColumns.Add("CPEMPID");
			procColumns.Add("CPPAYID");
			procColumns.Add("CPPEDT");
			procColumns.Add("CPAMT");
			Hashtable procParms = new Hashtable();
			// Single parameter: the table name, keyed with the "__param" prefix that the scan's
			// table argument repeats.
			procParms.Add("__paramPRT_CUR_CheckPayTableName", __paramPRT_CUR_CheckPayTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// No where text, so the full contents of the named table are requested.
			resulttable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckPayTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Row count of the scanned table, reported back through the out parameter.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Unlike the other per-table readers, this one filters: it returns all columns of the
		/// named daily-distribution table, but only the rows whose DDPEDT equals the end-date
		/// string the caller passes.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentDailyDistTableDOL(@PRT_CUR_DailyDistTableName String, @endDate String) AS SELECT * FROM @PRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST> WHERE DDPEDT = @endDate")]
		[StoredProcedureAliasInformationAttribute(new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"}, new string[] {"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentDailyDistTableDOL [!String:PRT_CUR_DailyDistTableName:Default:@PRT_CUR_DailyDistTableName], [!String:endDate:Default:@endDate]")]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>")]
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		public static System.Data.DataSet spGetCurrentDailyDistTableDOL (
			System.String __paramPRT_CUR_DailyDistTableName,
			System.String __paramendDate,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// Throws on a null bridge before the end date or table name are looked at.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// Left empty, matching the "*" column list in the attributes.
			StringCollection procColumns = new StringCollection();
			Hashtable procParms = new Hashtable();
			procParms.Add("__paramPRT_CUR_DailyDistTableName", __paramPRT_CUR_DailyDistTableName);
			// The end date is stored as a string with no parsing or format check; its key
			// __paramendDate is the same token that appears inside the where text of the scan
			// call.
			procParms.Add("__paramendDate", __paramendDate);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// The where text compares DDPEDT with the parameter key, not with a literal. A row
			// matches only when its DDPEDT equals the supplied string, so an end date in a
			// different format from the stored column returns zero rows rather than failing.
			resulttable = dbconnection.ExecuteScan("__paramPRT_CUR_DailyDistTableName", " DDPEDT = __paramendDate " , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Counts only rows that passed the DDPEDT filter.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads every column of the named current time table, without filtering.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentTimeTableDOL(@PRT_CUR_TimeTableName String) AS SELECT * FROM @PRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentTimeTableDOL [!String:PRT_CUR_TimeTableName:Default:@PRT_CUR_TimeTableName]")]
		[StoredProcedureAliasInformationAttribute(new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"}, new string[] {"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"})]
		public static System.Data.DataSet spGetCurrentTimeTableDOL (
			System.String __paramPRT_CUR_TimeTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// No columns are listed; the empty collection stands for the "*" select.
			StringCollection procColumns = new StringCollection();
			Hashtable procParms = new Hashtable();
			procParms.Add("__paramPRT_CUR_TimeTableName", __paramPRT_CUR_TimeTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Plain read-only scan; the single table-name parameter is the only value sent.
			resulttable = dbconnection.ExecuteScan("__paramPRT_CUR_TimeTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Row count of the whole time table, since no filter was applied.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads every column of the named history check table, in the same shape as the time-table
		/// reader.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetHistoryCheckTable(@PRT_HIST_CheckTableName String) AS SELECT * FROM @PRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTable [!String:PRT_HIST_CheckTableName:Default:@PRT_HIST_CheckTableName]")]
		[StoredProcedureAliasInformationAttribute(new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"}, new string[] {"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"})]
		public static System.Data.DataSet spGetHistoryCheckTable (
			System.String __paramPRT_HIST_CheckTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// Null bridge is rejected with the same "Bad Connection" message used throughout.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			Hashtable procParms = new Hashtable();
			// The history table name travels under its own "__param" key, repeated as the scan's
			// table argument.
			procParms.Add("__paramPRT_HIST_CheckTableName", __paramPRT_HIST_CheckTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Unfiltered read-only scan of the history check table.
			resulttable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Number of history check rows returned.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads every column of the named history check-tax table, with no filter or sort.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetHistoryCheckTaxTable(@PRT_HIST_CheckTaxTableName String) AS SELECT * FROM @PRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"}, new string[] {"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTaxTable [!String:PRT_HIST_CheckTaxTableName:Default:@PRT_HIST_CheckTaxTableName]")]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		public static System.Data.DataSet spGetHistoryCheckTaxTable (
			System.String __paramPRT_HIST_CheckTaxTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// Empty column list, paired with SELECT * in the query attribute.
			StringCollection procColumns = new StringCollection();
			Hashtable procParms = new Hashtable();
			procParms.Add("__paramPRT_HIST_CheckTaxTableName", __paramPRT_HIST_CheckTaxTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// The key string passed as the table argument matches the one added to procParms just
			// above.
			resulttable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTaxTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// For example, an empty history check-tax table gives a DataSet with one table of
				// zero rows, and recordsaffected stays 0.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads every column of the named history check-pay table, mirroring the history check and
		/// check-tax readers.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetHistoryCheckPayTable(@PRT_HIST_CheckPayTableName String) AS SELECT * FROM @PRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckPayTable [!String:PRT_HIST_CheckPayTableName:Default:@PRT_HIST_CheckPayTableName]")]
		[StoredProcedureAliasInformationAttribute(new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"}, new string[] {"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"})]
		public static System.Data.DataSet spGetHistoryCheckPayTable (
			System.String __paramPRT_HIST_CheckPayTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			// No columns requested individually; all are wanted.
			StringCollection procColumns = new StringCollection();
			Hashtable procParms = new Hashtable();
			procParms.Add("__paramPRT_HIST_CheckPayTableName", __paramPRT_HIST_CheckPayTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Unfiltered, unsorted read-only scan.
			resulttable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckPayTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Rows read from the history check-pay table.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Takes no table-name parameter: it reads the fixed table PRX_TAX_TAX and keeps only rows
		/// whose TXLEV is 2 or 3, returning ID, description and level.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetStateAndLocalTaxes() AS SELECT TXID, TXDESC, TXLEV FROM PRX_TAX_TAX WHERE TXLEV = 2 OR TXLEV = 3")]
		[StoredProcedureColumnsAttribute(new string[] {"TXID","TXDESC","TXLEV"})]
		[StoredProcedureTableNameAttribute("PRX_TAX_TAX")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetStateAndLocalTaxes ")]
		[StoredProcedureAliasInformationAttribute(new string[] {"TXID","TXDESC","TXLEV"}, new string[] {"TXID","TXDESC","TXLEV"}, new string[] {"PRX_TAX_TAX"}, new string[] {"PRX_TAX_TAX"})]
		public static System.Data.DataSet spGetStateAndLocalTaxes (
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// The connection is the only input this method has, and it must not be null.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			// The three columns named in the query attribute, and no others.
			procColumns.Add("TXID");
			procColumns.Add("TXDESC");
			procColumns.Add("TXLEV");
			// Stays empty because the table name is fixed and the filter values are literals in
			// the where text.
			Hashtable procParms = new Hashtable();
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Here the table argument is the fixed name PRX_TAX_TAX, not a __param key. The
			// literal filter keeps a row with TXLEV 2 or 3 and drops one with TXLEV 1 or 4.
			resulttable = dbconnection.ExecuteScan("PRX_TAX_TAX", " TXLEV = 2   OR   TXLEV = 3 " , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Counts only the level 2 and level 3 rows that passed the filter.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads eight group columns from whichever table the caller names, with no filter.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetAatrixGroupTable(@PRS_AatrixGroupTableName String) AS SELECT AXGRPID, AXGDESC, AXSTATE, AXTYPE, AXEMPID, AXW2DES, AXSUBJ, AXACTIV FROM @PRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>")]
		[StoredProcedureColumnsAttribute(new string[] {"AXGRPID","AXGDESC","AXSTATE","AXTYPE","AXEMPID","AXW2DES","AXSUBJ","AXACTIV"})]
		[StoredProcedureTableNameAttribute("__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAatrixGroupTable [!String:PRS_AatrixGroupTableName:Default:@PRS_AatrixGroupTableName]")]
		[StoredProcedureAliasInformationAttribute(new string[] {"AXGRPID","AXGDESC","AXSTATE","AXTYPE","AXEMPID","AXW2DES","AXSUBJ","AXACTIV"}, new string[] {"AXGRPID","AXGDESC","AXSTATE","AXTYPE","AXEMPID","AXW2DES","AXSUBJ","AXACTIV"}, new string[] {"__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>"}, new string[] {"__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>"})]
		public static System.Data.DataSet spGetAatrixGroupTable (
			System.String __paramPRS_AatrixGroupTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			// Null connection check, as in every other method here.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			// Eight columns, in the same order as the SELECT list; the attribute copy is not read
			// at run time.
			procColumns.Add("AXGRPID");
			procColumns.Add("AXGDESC");
			procColumns.Add("AXSTATE");
			procColumns.Add("AXTYPE");
			procColumns.Add("AXEMPID");
			procColumns.Add("AXW2DES");
			procColumns.Add("AXSUBJ");
			procColumns.Add("AXACTIV");
			Hashtable procParms = new Hashtable();
			// Table name under its "__param" key, which the scan call repeats as its table
			// argument.
			procParms.Add("__paramPRS_AatrixGroupTableName", __paramPRS_AatrixGroupTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Unfiltered read-only scan of the named group table.
			resulttable = dbconnection.ExecuteScan("__paramPRS_AatrixGroupTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Number of group rows returned.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads three item columns from the caller-named group-item table, with no filter.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetAatrixGroupItemTable(@PRS_AatrixGroupItemTableName String) AS SELECT AIGRPID, AIPRID, AILEVEL FROM @PRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"AIGRPID","AIPRID","AILEVEL"}, new string[] {"AIGRPID","AIPRID","AILEVEL"}, new string[] {"__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>"}, new string[] {"__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>"})]
		[StoredProcedureTableNameAttribute("__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAatrixGroupItemTable [!String:PRS_AatrixGroupItemTableName:Default:@PRS_AatrixGroupItemTableName]")]
		[StoredProcedureColumnsAttribute(new string[] {"AIGRPID","AIPRID","AILEVEL"})]
		public static System.Data.DataSet spGetAatrixGroupItemTable (
			System.String __paramPRS_AatrixGroupItemTableName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			// Column names follow the query attribute's SELECT list.
			procColumns.Add("AIGRPID");
			procColumns.Add("AIPRID");
			procColumns.Add("AILEVEL");
			Hashtable procParms = new Hashtable();
			// The only parameter is the table name, keyed as the scan's table argument expects.
			procParms.Add("__paramPRS_AatrixGroupItemTableName", __paramPRS_AatrixGroupItemTableName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// Read-only scan with no where text, so every item row is requested.
			resulttable = dbconnection.ExecuteScan("__paramPRS_AatrixGroupItemTableName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// Row count of the item table.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
		/// <summary>
		/// Reads the state code and two employer ID columns from the caller-named state employer ID
		/// table.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetStateEmployerIds(@PRM_StateEmployerIdsName String) AS SELECT TGST, TGSEID1, TGSEID2 FROM @PRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>")]
		[StoredProcedureAliasInformationAttribute(new string[] {"TGST","TGSEID1","TGSEID2"}, new string[] {"TGST","TGSEID1","TGSEID2"}, new string[] {"__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>"}, new string[] {"__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetStateEmployerIds [!String:PRM_StateEmployerIdsName:Default:@PRM_StateEmployerIdsName]")]
		[StoredProcedureTableNameAttribute("__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>")]
		[StoredProcedureColumnsAttribute(new string[] {"TGST","TGSEID1","TGSEID2"})]
		public static System.Data.DataSet spGetStateEmployerIds (
			System.String __paramPRM_StateEmployerIdsName,
			IDataBridge dbconnection,
			out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			System.Data.DataSet dataset  = new System.Data.DataSet();
			StringCollection procColumns = new StringCollection();
			// The three columns asked of the scan, in the query's order.
			procColumns.Add("TGST");
			procColumns.Add("TGSEID1");
			procColumns.Add("TGSEID2");
			Hashtable procParms = new Hashtable();
			// The caller's table name is stored under the key that the scan call below uses as its
			// table argument.
			procParms.Add("__paramPRM_StateEmployerIdsName", __paramPRM_StateEmployerIdsName);
			Hashtable sortOrder = new Hashtable();
			Hashtable whereClauseParameters = new Hashtable();
			recordsaffected=0;
			System.Data.DataTable resulttable = null;
			// No filter is applied, so every state row is requested.
			resulttable = dbconnection.ExecuteScan("__paramPRM_StateEmployerIdsName", "" , procParms, sortOrder, procColumns, whereClauseParameters, LockAction.ReadOnly, "");
			dataset.Tables.Add(resulttable);
			if (resulttable != null)
			{

				dataset.Tables[0].DefaultView.Sort = "";
				// For example, a table with entries for 3 states gives recordsaffected = 3.
				recordsaffected=dataset.Tables[0].Rows.Count;


			}
			return dataset;
		}
	}
};
