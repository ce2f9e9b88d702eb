/*
 * Payroll lookup queries are exposed as static methods, and each one returns a one-table DataSet
 * read through an IDataBridge. Every method follows the same path: reject a null connection, list
 * the columns to fetch in a StringCollection, put any caller values into a parameters Hashtable
 * under the tokens used in a filter string, call ExecuteScan on one table, wrap the DataTable in a
 * new DataSet and report its row count through recordsaffected. The attributes above each method
 * restate its query text, columns, table and call string. No state is shared between calls,
 * because each call builds its own collections and DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using Sage.Data.CRE.Interfaces;
using Sage.Data.CRE.Payroll;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		//CREATE PROCEDURE spGetPayByPayID (@payID System.String) AS SELECT PPAYID, PDESC, PTYPE, PIO, PSAL, PUNITS, PWAOT, PEIHRS, PORD, PSUP, PYTD, PPDESC, PDGL, PDJC, PDEQ, PDBL, PDRACCT, PCRACCT, PCAT, PCALC, PFACTOR, PREGID, PAMT, PFID, PEX11, PEX12, PEX13, PEX21, PEX22, PEX23, PEX31, PEX32, PEX33, PEX11E, PEX12E, PEX13E, PEX21E, PEX22E, PEX23E, PEX31E, PEX32E, PEX33E FROM PRS_SYSTEM_PAY WHERE PPAYID=@payID		
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetPayByPayID (@payID System.String) AS SELECT PPAYID, PDESC, PTYPE, PIO, PSAL, PUNITS, PWAOT, PEIHRS, PORD, PSUP, PYTD, PPDESC, PDGL, PDJC, PDEQ, PDBL, PDRACCT, PCRACCT, PCAT, PCALC, PFACTOR, PREGID, PAMT, PFID, PEX11, PEX12, PEX13, PEX21, PEX22, PEX23, PEX31, PEX32, PEX33, PEX11E, PEX12E, PEX13E, PEX21E, PEX22E, PEX23E, PEX31E, PEX32E, PEX33E FROM PRS_SYSTEM_PAY WHERE PPAYID=@payID")]
		[StoredProcedureColumnsAttribute(new string[] { "PPAYID", "PDESC", "PTYPE", "PIO", "PSAL", "PUNITS", "PWAOT", "PEIHRS", "PORD", "PSUP", "PYTD", "PPDESC", "PDGL", "PDJC", "PDEQ", "PDBL", "PDRACCT", "PCRACCT", "PCAT", "PCALC", "PFACTOR", "PREGID", "PAMT", "PFID", "PEX11", "PEX12", "PEX13", "PEX21", "PEX22", "PEX23", "PEX31", "PEX32", "PEX33", "PEX11E", "PEX12E", "PEX13E", "PEX21E", "PEX22E", "PEX23E", "PEX31E", "PEX32E", "PEX33E" })]
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_PAY")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetPayByPayID [!String:payID:Default:@payID]")]
		[StoredProcedureAliasInformationAttribute(new string[] { "PPAYID", "PDESC", "PTYPE", "PIO", "PSAL", "PUNITS", "PWAOT", "PEIHRS", "PORD", "PSUP", "PYTD", "PPDESC", "PDGL", "PDJC", "PDEQ", "PDBL", "PDRACCT", "PCRACCT", "PCAT", "PCALC", "PFACTOR", "PREGID", "PAMT", "PFID", "PEX11", "PEX12", "PEX13", "PEX21", "PEX22", "PEX23", "PEX31", "PEX32", "PEX33", "PEX11E", "PEX12E", "PEX13E", "PEX21E", "PEX22E", "PEX23E", "PEX31E", "PEX32E", "PEX33E" }, new string[] { "PPAYID", "PDESC", "PTYPE", "PIO", "PSAL", "PUNITS", "PWAOT", "PEIHRS", "PORD", "PSUP", "PYTD", "PPDESC", "PDGL", "PDJC", "PDEQ", "PDBL", "PDRACCT", "PCRACCT", "PCAT", "PCALC", "PFACTOR", "PREGID", "PAMT", "PFID", "PEX11", "PEX12", "PEX13", "PEX21", "PEX22", "PEX23", "PEX31", "PEX32", "PEX33", "PEX11E", "PEX12E", "PEX13E", "PEX21E", "PEX22E", "PEX23E", "PEX31E", "PEX32E", "PEX33E" }, new string[] { "PRS_SYSTEM_PAY" }, new string[] { "PRS_SYSTEM_PAY" })]
		public static DataSet spGetPayByPayID(
			System.String __parampayID, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			// The connection is checked before anything is allocated, so a missing bridge fails
			// with StoredProcedureException rather than a NullReferenceException at the
			// ExecuteScan call. Every method in this class opens with the same guard.
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			// A new DataSet is made on each call, so the table added below is always at index 0,
			// which the later Tables[0] lookups rely on.
			DataSet rtnvalue = new DataSet();
			// The 42 columns are added in the same order as in StoredProcedureColumnsAttribute and
			// the query text. Adding or dropping one here without changing those attributes leaves
			// them describing a different result from the one ExecuteScan is asked for.
			StringCollection cols = new StringCollection();
			cols.Add ("PPAYID");
			cols.Add ("PDESC");
			cols.Add ("PTYPE");
			cols.Add ("PIO");
			cols.Add ("PSAL");
			cols.Add ("PUNITS");
			cols.Add ("PWAOT");
			cols.Add ("PEIHRS");
			cols.Add ("PORD");
			cols.Add ("PSUP");
			cols.Add ("PYTD");
			cols.Add ("PPDESC");
			cols.Add ("PDGL");
			cols.Add ("PDJC");
			cols.Add ("PDEQ");
			cols.Add ("PDBL");
			cols.Add ("PDRACCT");
			cols.Add ("PCRACCT");
			cols.Add ("PCAT");
			cols.Add ("PCALC");
			cols.Add ("PFACTOR");
			cols.Add ("PREGID");
			cols.Add ("PAMT");
			cols.Add ("PFID");
			cols.Add ("PEX11");
			cols.Add ("PEX12");
			cols.Add ("PEX13");
			cols.Add ("PEX21");
			cols.Add ("PEX22");
			cols.Add ("PEX23");
			cols.Add ("PEX31");
			cols.Add ("PEX32");
			cols.Add ("PEX33");
			cols.Add ("PEX11E");
			cols.Add ("PEX12E");
			cols.Add ("PEX13E");
			cols.Add ("PEX21E");
			cols.Add ("PEX22E");
			cols.Add ("PEX23E");
			cols.Add ("PEX31E");
			cols.Add ("PEX32E");
			cols.Add ("PEX33E");

			// The key is written exactly as the token in the filter string passed to ExecuteScan,
			// so keep the two identical when editing either. Hashtable accepts a null value, so a
			// null pay ID is passed on unchanged and what it matches is left to ExecuteScan.
			Hashtable parameters = new Hashtable();
			parameters.Add("__parampayID", __parampayID);
			// identities and sorts stay empty in every method here. Any ordering comes only from
			// the last ExecuteScan argument and the DefaultView sort.
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			// recordsaffected starts at 0 and is only replaced by the row count once a non-null
			// table has come back.
			recordsaffected=0;
			DataTable table = null;
			// Arguments, in order: table name, filter string, its parameter values, the empty
			// identities, the column list, the empty sorts, the default lock action and the order
			// column, which is empty for this single-ID lookup. The returned object is cast to
			// DataTable, so a result of any other type throws InvalidCastException here.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_PAY", " PPAYID = __parampayID ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			// The scanned table becomes the DataSet's only table.
			rtnvalue.Tables.Add (table);
			if (table != null) {
				// An empty Sort leaves DefaultView in the row order the scan produced.
				rtnvalue.Tables[0].DefaultView.Sort = "";
				// Example: with ID "X", the filter is " PPAYID = __parampayID " and parameters
				// holds {__parampayID: "X"}. One matching row gives recordsaffected = 1, and no
				// match gives 0. Nothing here checks uniqueness, so duplicate IDs would be
				// reported as 2 or more.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			// Callers read the single result table at Tables[0].
			return rtnvalue;
		}
		//CREATE PROCEDURE spGetDeductionIDList() AS SELECT MDDEDID, MDDESC, MDTYPE FROM PRS_SYSTEM_DEDUCTION ORDER BY MDDEDID		
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetDeductionIDList() AS SELECT MDDEDID, MDDESC, MDTYPE FROM PRS_SYSTEM_DEDUCTION ORDER BY MDDEDID")]
		[StoredProcedureColumnsAttribute(new string[] { "MDDEDID", "MDDESC", "MDTYPE" })]
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_DEDUCTION")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetDeductionIDList ")]
		[StoredProcedureAliasInformationAttribute(new string[] { "MDDEDID", "MDDESC", "MDTYPE" }, new string[] { "MDDEDID", "MDDESC", "MDTYPE" }, new string[] { "PRS_SYSTEM_DEDUCTION" }, new string[] { "PRS_SYSTEM_DEDUCTION" })]
		public static DataSet spGetDeductionIDList(
		Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			// Only ID, description and type are fetched, which is far narrower than the 29-column
			// record read by spGetDeductionByDeductionID.
			StringCollection cols = new StringCollection();
			cols.Add ("MDDEDID");
			cols.Add ("MDDESC");
			cols.Add ("MDTYPE");

			// This method takes no parameters, and the filter passed below is an empty string, so
			// the whole PRS_SYSTEM_DEDUCTION table is scanned.
			Hashtable parameters = new Hashtable();
			
			Hashtable identities = new Hashtable();
			
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// The last argument names MDDEDID as the order column, which matches ORDER BY MDDEDID
			// in the query attribute.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_DEDUCTION", "", parameters, identities, cols, sorts, LockAction.SqlDefault, "MDDEDID");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				// Setting DefaultView.Sort to the same column means anything bound to the view
				// sees rows ordered by MDDEDID. Rows itself is not reordered, so code that walks
				// Tables[0].Rows directly gets the order ExecuteScan returned.
				rtnvalue.Tables[0].DefaultView.Sort = "MDDEDID";
				// For this list the count is the number of deductions in the table, for example 12
				// rows gives recordsaffected = 12.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetDeductionByDeductionID (@deductionID System.String) AS SELECT MDDEDID, MDDESC, MDINOUT, MDTYPE, MDYTD, MDPDESC, MDCRACT, MDCALC, MDAMT, MDFID, MDEX11, MDEX12, MDEX13, MDEX21, MDEX22, MDEX23, MDEX31, MDEX32, MDEX33, MDEX11E, MDEX12E, MDEX13E, MDEX21E, MDEX22E, MDEX23E, MDEX31E, MDEX32E, MDEX33E, MDEXWC FROM PRS_SYSTEM_DEDUCTION WHERE MDDEDID=@deductionID		
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_DEDUCTION")]
		[StoredProcedureColumnsAttribute(new string[] { "MDDEDID", "MDDESC", "MDINOUT", "MDTYPE", "MDYTD", "MDPDESC", "MDCRACT", "MDCALC", "MDAMT", "MDFID", "MDEX11", "MDEX12", "MDEX13", "MDEX21", "MDEX22", "MDEX23", "MDEX31", "MDEX32", "MDEX33", "MDEX11E", "MDEX12E", "MDEX13E", "MDEX21E", "MDEX22E", "MDEX23E", "MDEX31E", "MDEX32E", "MDEX33E", "MDEXWC" })]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetDeductionByDeductionID [!String:deductionID:Default:@deductionID]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetDeductionByDeductionID (@deductionID System.String) AS SELECT MDDEDID, MDDESC, MDINOUT, MDTYPE, MDYTD, MDPDESC, MDCRACT, MDCALC, MDAMT, MDFID, MDEX11, MDEX12, MDEX13, MDEX21, MDEX22, MDEX23, MDEX31, MDEX32, MDEX33, MDEX11E, MDEX12E, MDEX13E, MDEX21E, MDEX22E, MDEX23E, MDEX31E, MDEX32E, MDEX33E, MDEXWC FROM PRS_SYSTEM_DEDUCTION WHERE MDDEDID=@deductionID")]
		[StoredProcedureAliasInformationAttribute(new string[] { "MDDEDID", "MDDESC", "MDINOUT", "MDTYPE", "MDYTD", "MDPDESC", "MDCRACT", "MDCALC", "MDAMT", "MDFID", "MDEX11", "MDEX12", "MDEX13", "MDEX21", "MDEX22", "MDEX23", "MDEX31", "MDEX32", "MDEX33", "MDEX11E", "MDEX12E", "MDEX13E", "MDEX21E", "MDEX22E", "MDEX23E", "MDEX31E", "MDEX32E", "MDEX33E", "MDEXWC" }, new string[] { "MDDEDID", "MDDESC", "MDINOUT", "MDTYPE", "MDYTD", "MDPDESC", "MDCRACT", "MDCALC", "MDAMT", "MDFID", "MDEX11", "MDEX12", "MDEX13", "MDEX21", "MDEX22", "MDEX23", "MDEX31", "MDEX32", "MDEX33", "MDEX11E", "MDEX12E", "MDEX13E", "MDEX21E", "MDEX22E", "MDEX23E", "MDEX31E", "MDEX32E", "MDEX33E", "MDEXWC" }, new string[] { "PRS_SYSTEM_DEDUCTION" }, new string[] { "PRS_SYSTEM_DEDUCTION" })]
		public static DataSet spGetDeductionByDeductionID(
			System.String __paramdeductionID, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			// The 29 columns run from MDDEDID through the MDEX11–MDEX33 and MDEX11E–MDEX33E groups
			// to MDEXWC, one for one with the column attribute.
			StringCollection cols = new StringCollection();
			cols.Add ("MDDEDID");
			cols.Add ("MDDESC");
			cols.Add ("MDINOUT");
			cols.Add ("MDTYPE");
			cols.Add ("MDYTD");
			cols.Add ("MDPDESC");
			cols.Add ("MDCRACT");
			cols.Add ("MDCALC");
			cols.Add ("MDAMT");
			cols.Add ("MDFID");
			cols.Add ("MDEX11");
			cols.Add ("MDEX12");
			cols.Add ("MDEX13");
			cols.Add ("MDEX21");
			cols.Add ("MDEX22");
			cols.Add ("MDEX23");
			cols.Add ("MDEX31");
			cols.Add ("MDEX32");
			cols.Add ("MDEX33");
			cols.Add ("MDEX11E");
			cols.Add ("MDEX12E");
			cols.Add ("MDEX13E");
			cols.Add ("MDEX21E");
			cols.Add ("MDEX22E");
			cols.Add ("MDEX23E");
			cols.Add ("MDEX31E");
			cols.Add ("MDEX32E");
			cols.Add ("MDEX33E");
			cols.Add ("MDEXWC");

			Hashtable parameters = new Hashtable();
			// The deduction ID is stored under __paramdeductionID, the same token the filter below
			// compares MDDEDID against.
			parameters.Add("__paramdeductionID", __paramdeductionID);
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// The filter is " MDDEDID = __paramdeductionID " with no order column. The result
			// holds every row whose MDDEDID equals the given value, and recordsaffected reports
			// how many there are.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_DEDUCTION", " MDDEDID = __paramdeductionID ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				// No ordering is applied to a single-ID lookup.
				rtnvalue.Tables[0].DefaultView.Sort = "";
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetFringeIDList () AS SELECT FFRGID, FDESC FROM PRS_SYSTEM_FRINGE ORDER BY FFRGID		
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetFringeIDList () AS SELECT FFRGID, FDESC FROM PRS_SYSTEM_FRINGE ORDER BY FFRGID")]
		[StoredProcedureAliasInformationAttribute(new string[] { "FFRGID", "FDESC" }, new string[] { "FFRGID", "FDESC" }, new string[] { "PRS_SYSTEM_FRINGE" }, new string[] { "PRS_SYSTEM_FRINGE" })]
		[StoredProcedureColumnsAttribute(new string[] { "FFRGID", "FDESC" })]
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_FRINGE")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetFringeIDList ")]
		public static DataSet spGetFringeIDList(
		Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			// Only FFRGID and FDESC are fetched, compared with the 21 columns read by
			// spGetFringeByFringeID.
			cols.Add ("FFRGID");
			cols.Add ("FDESC");

			// With no parameters and an empty filter, every row of PRS_SYSTEM_FRINGE is read.
			Hashtable parameters = new Hashtable();
			
			Hashtable identities = new Hashtable();
			
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// The order column FFRGID matches the ORDER BY in the query attribute and the
			// DefaultView sort set below.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_FRINGE", "", parameters, identities, cols, sorts, LockAction.SqlDefault, "FFRGID");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				// The view is sorted by FFRGID, but the underlying Rows collection keeps the
				// scan's order.
				rtnvalue.Tables[0].DefaultView.Sort = "FFRGID";
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetFringeByFringeID (@fringeID System.String) AS SELECT FFRGID, FDESC, FPDESC, FDGL, FDJC, FDEQ, FDBL, FYTD, FAUTO, FCERT, FRATES, FTFB, FCRACCT, FDRACCT, FPHASE, FCAT, FCOST, FCALC, FAMT, FFID, FLIMIT FROM PRS_SYSTEM_FRINGE WHERE FFRGID=@fringeID		
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_FRINGE")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetFringeByFringeID [!String:fringeID:Default:@fringeID]")]
		[StoredProcedureColumnsAttribute(new string[] { "FFRGID", "FDESC", "FPDESC", "FDGL", "FDJC", "FDEQ", "FDBL", "FYTD", "FAUTO", "FCERT", "FRATES", "FTFB", "FCRACCT", "FDRACCT", "FPHASE", "FCAT", "FCOST", "FCALC", "FAMT", "FFID", "FLIMIT" })]
		[StoredProcedureAliasInformationAttribute(new string[] { "FFRGID", "FDESC", "FPDESC", "FDGL", "FDJC", "FDEQ", "FDBL", "FYTD", "FAUTO", "FCERT", "FRATES", "FTFB", "FCRACCT", "FDRACCT", "FPHASE", "FCAT", "FCOST", "FCALC", "FAMT", "FFID", "FLIMIT" }, new string[] { "FFRGID", "FDESC", "FPDESC", "FDGL", "FDJC", "FDEQ", "FDBL", "FYTD", "FAUTO", "FCERT", "FRATES", "FTFB", "FCRACCT", "FDRACCT", "FPHASE", "FCAT", "FCOST", "FCALC", "FAMT", "FFID", "FLIMIT" }, new string[] { "PRS_SYSTEM_FRINGE" }, new string[] { "PRS_SYSTEM_FRINGE" })]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetFringeByFringeID (@fringeID System.String) AS SELECT FFRGID, FDESC, FPDESC, FDGL, FDJC, FDEQ, FDBL, FYTD, FAUTO, FCERT, FRATES, FTFB, FCRACCT, FDRACCT, FPHASE, FCAT, FCOST, FCALC, FAMT, FFID, FLIMIT FROM PRS_SYSTEM_FRINGE WHERE FFRGID=@fringeID")]
		public static DataSet spGetFringeByFringeID(
			System.String __paramfringeID, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			// The 21 columns are in the same order as the column attribute and the query text.
			StringCollection cols = new StringCollection();
			cols.Add ("FFRGID");
			cols.Add ("FDESC");
			cols.Add ("FPDESC");
			cols.Add ("FDGL");
			cols.Add ("FDJC");
			cols.Add ("FDEQ");
			cols.Add ("FDBL");
			cols.Add ("FYTD");
			cols.Add ("FAUTO");
			cols.Add ("FCERT");
			cols.Add ("FRATES");
			cols.Add ("FTFB");
			cols.Add ("FCRACCT");
			cols.Add ("FDRACCT");
			cols.Add ("FPHASE");
			cols.Add ("FCAT");
			cols.Add ("FCOST");
			cols.Add ("FCALC");
			cols.Add ("FAMT");
			cols.Add ("FFID");
			cols.Add ("FLIMIT");

			Hashtable parameters = new Hashtable();
			// The fringe ID is stored under __paramfringeID, matching the token in the filter "
			// FFRGID = __paramfringeID ".
			parameters.Add("__paramfringeID", __paramfringeID);
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_FRINGE", " FFRGID = __paramfringeID ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				rtnvalue.Tables[0].DefaultView.Sort = "";
				// The count is 0 when no fringe has the given ID.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetPayGroupList() AS SELECT GROUP, GNAME FROM PRS_SYSTEM_PAY_GROUP ORDER BY GROUP		
		[StoredProcedureTableNameAttribute(@"PRS_SYSTEM_PAY_GROUP")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetPayGroupList() AS SELECT GROUP, GNAME FROM PRS_SYSTEM_PAY_GROUP ORDER BY GROUP")]
		[StoredProcedureColumnsAttribute(new string[] { "GROUP", "GNAME" })]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetPayGroupList ")]
		[StoredProcedureAliasInformationAttribute(new string[] { "GROUP", "GNAME" }, new string[] { "GROUP", "GNAME" }, new string[] { "PRS_SYSTEM_PAY_GROUP" }, new string[] { "PRS_SYSTEM_PAY_GROUP" })]
		public static DataSet spGetPayGroupList(
		Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			// The name GROUP is reused unchanged as the order argument to ExecuteScan and as the
			// DefaultView sort.
			cols.Add ("GROUP");
			cols.Add ("GNAME");

			// With no parameters and an empty filter, the whole of PRS_SYSTEM_PAY_GROUP is read.
			Hashtable parameters = new Hashtable();
			
			Hashtable identities = new Hashtable();
			
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRS_SYSTEM_PAY_GROUP", "", parameters, identities, cols, sorts, LockAction.SqlDefault, "GROUP");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				// The view is ordered by GROUP, in line with ORDER BY GROUP in the query
				// attribute.
				rtnvalue.Tables[0].DefaultView.Sort = "GROUP";
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetTaxStatusList(@TSID System.String) AS SELECT TSSTAT, TSDESC FROM PRX_TAX_STATUS WHERE TSID=@TSID		
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxStatusList [!String:TSID:Default:@TSID]")]
		[StoredProcedureTableNameAttribute(@"PRX_TAX_STATUS")]
		[StoredProcedureAliasInformationAttribute(new string[] { "TSSTAT", "TSDESC" }, new string[] { "TSSTAT", "TSDESC" }, new string[] { "PRX_TAX_STATUS" }, new string[] { "PRX_TAX_STATUS" })]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetTaxStatusList(@TSID System.String) AS SELECT TSSTAT, TSDESC FROM PRX_TAX_STATUS WHERE TSID=@TSID")]
		[StoredProcedureColumnsAttribute(new string[] { "TSSTAT", "TSDESC" })]
		public static DataSet spGetTaxStatusList(
			System.String __paramTSID, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			cols.Add ("TSSTAT");
			cols.Add ("TSDESC");

			Hashtable parameters = new Hashtable();
			// Unlike the other list methods, this one takes a value and filters on it, so only the
			// statuses whose TSID equals the argument are returned.
			parameters.Add("__paramTSID", __paramTSID);
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// The order argument is empty and the view sort below is blank, so status rows arrive
			// in whatever order ExecuteScan yields.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRX_TAX_STATUS", " TSID = __paramTSID ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				rtnvalue.Tables[0].DefaultView.Sort = "";
				// The count is the number of statuses stored for the given TSID.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			return rtnvalue;
		}
		//CREATE PROCEDURE spGetTaxStatusCount(@TSID System.String) AS SELECT COUNT(TSSTAT) FROM PRX_TAX_STATUS WHERE TSID=@TSID		
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetTaxStatusCount(@TSID System.String) AS SELECT COUNT(TSSTAT) FROM PRX_TAX_STATUS WHERE TSID=@TSID")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxStatusCount [!String:TSID:Default:@TSID]")]
		[StoredProcedureAliasInformationAttribute(new string[] { "TSSTAT" }, new string[] { "TSSTAT" }, new string[] { "PRX_TAX_STATUS" }, new string[] { "PRX_TAX_STATUS" })]
		[StoredProcedureColumnsAttribute(new string[] { "TSSTAT" })]
		[StoredProcedureTableNameAttribute(@"PRX_TAX_STATUS")]
		public static DataSet spGetTaxStatusCount(
			System.String __paramTSID, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			// The query attribute asks for COUNT(TSSTAT), but the scan fetches the TSSTAT rows
			// themselves, and the aggregation is handed to Aggregates.COUNT after the scan.
			cols.Add ("TSSTAT");

			Hashtable parameters = new Hashtable();
			// TSID is the only filter value here, keyed by the token used in " TSID = __paramTSID
			// ".
			parameters.Add("__paramTSID", __paramTSID);
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRX_TAX_STATUS", " TSID = __paramTSID ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				rtnvalue.Tables[0].DefaultView.Sort = "";
				// recordsaffected is the number of TSSTAT rows scanned for this TSID, so 4
				// matching rows gives 4. It is set before Aggregates.COUNT runs, so whatever that
				// call does to the DataSet does not change it.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			// This call comes after the table is added, so it receives the DataSet holding the
			// scanned rows. The caller gets back the same DataSet instance after it.
			Sage.LiveCode.CodeSpace.Aggregates.COUNT(rtnvalue);
			return rtnvalue;
		}
		//CREATE PROCEDURE spGetTaxStatusCountByIdAndStatus(@TSID System.String, @TSSTAT System.String) AS SELECT COUNT(TSSTAT) FROM PRX_TAX_STATUS WHERE TSID=@TSID AND TSSTAT=@TSSTAT		
		[StoredProcedureAliasInformationAttribute(new string[] { "TSSTAT" }, new string[] { "TSSTAT" }, new string[] { "PRX_TAX_STATUS" }, new string[] { "PRX_TAX_STATUS" })]
		[StoredProcedureTableNameAttribute(@"PRX_TAX_STATUS")]
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxStatusCountByIdAndStatus [!String:TSID:Default:@TSID], [!String:TSSTAT:Default:@TSSTAT]")]
		[StoredProcedureColumnsAttribute(new string[] { "TSSTAT" })]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetTaxStatusCountByIdAndStatus(@TSID System.String, @TSSTAT System.String) AS SELECT COUNT(TSSTAT) FROM PRX_TAX_STATUS WHERE TSID=@TSID AND TSSTAT=@TSSTAT")]
		public static DataSet spGetTaxStatusCountByIdAndStatus(
			System.String __paramTSID, System.String __paramTSSTAT, Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			// Each call builds its own DataSet, so the aggregate below only ever sees this call's
			// rows.
			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			cols.Add ("TSSTAT");

			Hashtable parameters = new Hashtable();
			// Two distinct keys are used. Hashtable.Add throws ArgumentException on a duplicate
			// key, which these fixed names never produce.
			parameters.Add("__paramTSID", __paramTSID);
			parameters.Add("__paramTSSTAT", __paramTSSTAT);
			Hashtable identities = new Hashtable();
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// The two conditions are joined with AND, so a row is scanned only when both TSID and
			// TSSTAT match. For example, if one ID has status values A, B, B, passing B scans two
			// rows and recordsaffected is 2.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRX_TAX_STATUS", " TSID = __paramTSID   AND   TSSTAT = __paramTSSTAT ", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				rtnvalue.Tables[0].DefaultView.Sort = "";
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			// As in spGetTaxStatusCount, the aggregate runs last, after recordsaffected already
			// holds the scanned row count.
			Sage.LiveCode.CodeSpace.Aggregates.COUNT(rtnvalue);
			return rtnvalue;
		}
		//CREATE PROCEDURE spEmployeePays () AS SELECT EPEMPID, EPPTYPE, EPPAYID, EPCALC, EPAMT, EPFID, EPAUTO, EPFREQ, EPLIMIT, EPPER, EPSEQ, EPPYUN, EPYUN, EPPYPAY, EPYPAY, EPPQUN, EPQUN, EPPQPAY, EPQPAY, EPPMUN, EPMUN, EPPMPAY, EPMPAY FROM PRM_MASTER_EMPLOYEE_PAY		
		[StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePays ")]
		[StoredProcedureTableNameAttribute(@"PRM_MASTER_EMPLOYEE_PAY")]
		[StoredProcedureColumnsAttribute(new string[] { "EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY" })]
		[StoredProcedureAliasInformationAttribute(new string[] { "EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY" }, new string[] { "EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY" }, new string[] { "PRM_MASTER_EMPLOYEE_PAY" }, new string[] { "PRM_MASTER_EMPLOYEE_PAY" })]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spEmployeePays () AS SELECT EPEMPID, EPPTYPE, EPPAYID, EPCALC, EPAMT, EPFID, EPAUTO, EPFREQ, EPLIMIT, EPPER, EPSEQ, EPPYUN, EPYUN, EPPYPAY, EPYPAY, EPPQUN, EPQUN, EPPQPAY, EPQPAY, EPPMUN, EPMUN, EPPMPAY, EPMPAY FROM PRM_MASTER_EMPLOYEE_PAY")]
		public static DataSet spEmployeePays(
		Sage.Data.CRE.Interfaces.IDataBridge dbconnection, out int recordsaffected
		)
		{
			if (dbconnection == null) {
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet rtnvalue = new DataSet();
			StringCollection cols = new StringCollection();
			// 23 columns are read for each employee pay row, in the same order as the column
			// attribute.
			cols.Add ("EPEMPID");
			cols.Add ("EPPTYPE");
			cols.Add ("EPPAYID");
			cols.Add ("EPCALC");
			cols.Add ("EPAMT");
			cols.Add ("EPFID");
			cols.Add ("EPAUTO");
			cols.Add ("EPFREQ");
			cols.Add ("EPLIMIT");
			cols.Add ("EPPER");
			cols.Add ("EPSEQ");
			cols.Add ("EPPYUN");
			cols.Add ("EPYUN");
			cols.Add ("EPPYPAY");
			cols.Add ("EPYPAY");
			cols.Add ("EPPQUN");
			cols.Add ("EPQUN");
			cols.Add ("EPPQPAY");
			cols.Add ("EPQPAY");
			cols.Add ("EPPMUN");
			cols.Add ("EPMUN");
			cols.Add ("EPPMPAY");
			cols.Add ("EPMPAY");

			// With no parameters and an empty filter, every row of PRM_MASTER_EMPLOYEE_PAY is
			// returned, so the size of the DataSet grows with the number of employee pay records.
			Hashtable parameters = new Hashtable();
			
			Hashtable identities = new Hashtable();
			
			Hashtable sorts = new Hashtable();
			
			recordsaffected=0;
			DataTable table = null;
			// Neither an order column nor a view sort is given, so row order is whatever
			// ExecuteScan returns.
			table = (DataTable)
				dbconnection.ExecuteScan
				("PRM_MASTER_EMPLOYEE_PAY", "", parameters, identities, cols, sorts, LockAction.SqlDefault, "");
			rtnvalue.Tables.Add (table);
			if (table != null) {
				rtnvalue.Tables[0].DefaultView.Sort = "";
				// recordsaffected here is the total row count of the table.
				recordsaffected = rtnvalue.Tables[0].Rows.Count;
			}

			// The DataSet holds one table covering all employees, and any filtering by employee is
			// left to the caller.
			return rtnvalue;
		}
	}
}
