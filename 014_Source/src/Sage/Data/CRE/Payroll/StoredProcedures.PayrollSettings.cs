/*
 * Reads and writes payroll control and general-ledger entry settings through an IDataBridge rather
 * than by running SQL text. Each read method builds a column list and empty parameter, default and
 * condition tables, then asks ExecuteScan for one table. It wraps that table in a DataSet and
 * reports its row count through recordsaffected. Each _UPDATE method fills a Fields table (column
 * name to typed value) and a Parameters table (raw arguments), then hands both to ExecuteNonQuery
 * as an update with no condition, so every row of the target table gets the values. The methods
 * share no state: each call builds its own tables, and a non-null bridge is the only precondition.
 */
namespace Sage.Data.CRE.Payroll
{
	using Sage.Data.CRE.Interfaces;
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Data;
	using System.Data.SqlClient;

public partial class StoredProcedures
{
	/// <summary>
	/// Reads the CCURMTH and CURYR columns of PRM_MASTER_PAYROLL_CONTROLS. The attributes record
	/// the SQL this method stands in for, its table and its column list. The body reproduces that
	/// query through ExecuteScan and does not execute the SQL text.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRAccountingPeriods() AS SELECT CCURMTH, CURYR FROM   PRM_MASTER_PAYROLL_CONTROLS")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRAccountingPeriods ")]
	[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{"CCURMTH","CURYR"}, columnNames:new string[]{"CCURMTH","CURYR"}, aliasTables:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, tableNames:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
	[StoredProcedureColumns("CCURMTH", "CURYR")]
	public static DataSet spPRAccountingPeriods(IDataBridge dbconnection, out int recordsaffected)
	{
			// Every method here fails fast with StoredProcedureException on a null bridge, before
			// any table is built or any out value is assigned.
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
		// Only the two named columns are requested here. The methods that select every column pass
		// an empty collection instead.
		StringCollection Columns = new System.Collections.Specialized.StringCollection() {"CCURMTH","CURYR"};
		// Parameters, Defaults and Conditions stay empty because the query takes no arguments and
		// has no WHERE clause, so the scan covers the whole table.
		Hashtable Parameters = new Hashtable();
		Hashtable Defaults = new Hashtable();
		Hashtable Conditions = new Hashtable();
		// Assigned before the scan so the out value is defined on every path that returns
		// normally.
		recordsaffected = 0;
		DataTable table0 = null;
             // An empty alias and an empty order/paging clause mean rows come back in whatever
             // order the bridge yields them. A fresh LockAction is created for this single read.
             table0 = dbconnection.ExecuteScan(table:"PRM_MASTER_PAYROLL_CONTROLS",
                       alias:                   "",
                       defaultValues:           Defaults,
                       parameterValues:         Parameters,
                       columnNames:             Columns,
                       conditionValues:         Conditions,
                       lockAction:              new LockAction(),
                       orderAndPagingClause:    "");
        // Callers receive a DataSet rather than the bare table. The scanned table becomes
        // Tables[0], which the lines below and callers index.
        DataSet ds = new DataSet();
     	ds.Tables.Add(table0);
		if(table0 != null)
		{
			// Clears any sort expression on the default view, so code bound to DefaultView sees
			// rows in scan order.
			ds.Tables[0].DefaultView.Sort  = "";
			// Here recordsaffected means rows read, not rows changed: a control table holding one
			// row yields 1.
			recordsaffected = ds.Tables[0].Rows.Count;
		}
		return ds;
	}
        
	
	/// <summary>
	/// Writes CCURMTH and CURYR into PRM_MASTER_PAYROLL_CONTROLS. Neither the SQL in the attribute
	/// nor the bridge call carries a condition, so every row in the table receives the same two
	/// values. Returns the bridge-filled table when it has columns, otherwise null.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRAccountingPeriods_UPDATE(@CCURMTH UInt16, @CURYR DateTime) AS UPDATE PRM_MASTER_PAYROLL_CONTROLS SET CCURMTH=@CCURMTH, CURYR=@CURYR")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRAccountingPeriods_UPDATE [!UInt16:CCURMTH:Default:@CCURMTH], [!DateTime:CURYR:Default:@CURYR]")]
	[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{}, columnNames:new string[]{}, aliasTables:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, tableNames:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
        public static DataTable spPRAccountingPeriods_UPDATE(UInt16 __paramCCURMTH, Object __paramCURYR, IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
        		recordsaffected = 0;
    		// Fields maps bare column names, matching the SET list in the attribute, to the values
    		// to store.
    		Hashtable Fields = new Hashtable();
            // The UInt16 argument is narrowed to Int16 for storage. Values up to 32767 pass
            // unchanged. Unless overflow checking is enabled for the build, larger ones wrap:
            // 40000 becomes 40000 - 65536 = -25536.
            Fields.Add("CCURMTH", (Int16)__paramCCURMTH);
            // CURYR is typed Object so that a null or DBNull can be passed through untouched. Any
            // other value goes through Convert.ToDateTime, so a DateTime or a parsable date string
            // is accepted, and anything else throws before the bridge is called.
            Fields.Add("CURYR",(__paramCURYR == null || __paramCURYR is DBNull ? __paramCURYR : Convert.ToDateTime(__paramCURYR)));
    		// Parameters keeps the raw, unconverted arguments keyed by their C# parameter names.
    		// CCURMTH is still a UInt16 here and CURYR still the caller's object, alongside the
    		// converted Fields.
    		Hashtable Parameters = new Hashtable();
            Parameters.Add("__paramCCURMTH", __paramCCURMTH);
            Parameters.Add("__paramCURYR", __paramCURYR);
			// An empty table is handed to the bridge's unused argument; it gains columns only if
			// the bridge fills it.
			DataTable returntable = new DataTable();
            // Runs as QueryType.Update with no condition table. The bridge sets recordsaffected
            // through its own out argument, replacing the zero assigned above.
            dbconnection.ExecuteNonQuery(
                                    table: "PRM_MASTER_PAYROLL_CONTROLS",
                                    alias: "",
                                     parameters: Parameters,
                                     values: Fields,
                                     nonQueryType:  QueryType.Update,
                                     unused:                returntable,
                                     recordsAffected:         out recordsaffected);
			// A table with no columns counts as no result, so callers get null instead of an empty
			// DataTable and must check for it.
			if(returntable.Columns.Count > 0)
			{
				return returntable;
			}
			return null;
	}
        
	
	/// <summary>
	/// Reads every column of PRM_MASTER_PAYROLL_CONTROLS. It is the read partner of
	/// spPRControls_UPDATE, whose full-row update needs the current values.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRControls() AS SELECT * FROM PRM_MASTER_PAYROLL_CONTROLS")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRControls ")]
	[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{"*"}, columnNames:new string[]{"*"}, aliasTables:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, tableNames:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
	[StoredProcedureColumns("*")]
	public static DataSet spPRControls(IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
		// An empty collection stands for all columns, matching the "*" in the attributes. Adding a
		// name here would narrow the read to that column.
		StringCollection Columns = new System.Collections.Specialized.StringCollection();
		Hashtable Parameters = new Hashtable();
		Hashtable Defaults = new Hashtable();
		Hashtable Conditions = new Hashtable();
		recordsaffected = 0;
		DataTable table0 = null;
             // Same unconditioned, unordered full-table scan as spPRAccountingPeriods, only
             // without a column restriction.
             table0 = dbconnection.ExecuteScan(table:"PRM_MASTER_PAYROLL_CONTROLS",
                       alias:                   "",
                       defaultValues:           Defaults,
                       parameterValues:         Parameters,
                       columnNames:             Columns,
                       conditionValues:         Conditions,
                       lockAction:              new LockAction(),
                       orderAndPagingClause:    "");
        DataSet ds = new DataSet();
     	ds.Tables.Add(table0);
		if(table0 != null)
		{
			ds.Tables[0].DefaultView.Sort  = "";
			// Row count of the scanned table, reported as recordsaffected.
			recordsaffected = ds.Tables[0].Rows.Count;
		}
		return ds;
	}
        
	
	/// <summary>
	/// Overwrites all thirty-seven settable columns of PRM_MASTER_PAYROLL_CONTROLS in one update
	/// with no WHERE clause. To change a single setting, a caller must first read the current row,
	/// for example through spPRControls, and pass every other value back unchanged; otherwise those
	/// columns take whatever was passed.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRControls_UPDATE (@CCURMTH System.Int16,@CURYR System.DateTime,@ACTGDT System.Int16,@RETVOID System.Boolean,@RETDIST System.Boolean,@TJDSGN System.String,@CJDSGN System.String,@EQDSGN System.String,@BDPAY System.Boolean,@BDWC System.Boolean,@BDDEPT System.Boolean,@BDPROP System.Boolean,@APJOB System.Boolean,@APDEPT System.Boolean,@APWC System.Boolean,@APPROP System.Boolean,@APWORK System.Boolean,@APDATE System.Boolean,@APSHFT System.Boolean,@LASTBAT System.String,@LASTDEP System.Double,@LASTDAT System.DateTime,@LASTMOD System.String,@DESTNAM System.String,@DESTRTG System.UInt32,@ORIGTYP System.Int16,@ORIGNAM System.String,@ORIGRTG System.UInt32,@DDUNBAL System.Boolean,@TFRTYPE System.Int16,@DDANET System.Boolean,@DDACR System.Boolean,@DDADR System.Boolean,@TRMEMPW System.Int16,@TRANTYP System.String,@PRTCPT System.Boolean,@CPDSGN System.String) AS UPDATE PRM_MASTER_PAYROLL_CONTROLS SET  CCURMTH=@CCURMTH, CURYR=@CURYR, ACTGDT=@ACTGDT, RETVOID=@RETVOID, RETDIST=@RETDIST, TJDSGN=@TJDSGN, CJDSGN=@CJDSGN, EQDSGN=@EQDSGN, BDPAY=@BDPAY, BDWC=@BDWC, BDDEPT=@BDDEPT, BDPROP=@BDPROP, APJOB=@APJOB, APDEPT=@APDEPT, APWC=@APWC, APPROP=@APPROP, APWORK=@APWORK, APDATE=@APDATE, APSHFT=@APSHFT, LASTBAT=@LASTBAT, LASTDEP=@LASTDEP, LASTDAT=@LASTDAT, LASTMOD=@LASTMOD, DESTNAM=@DESTNAM, DESTRTG=@DESTRTG, ORIGTYP=@ORIGTYP, ORIGNAM=@ORIGNAM, ORIGRTG=@ORIGRTG, DDUNBAL=@DDUNBAL, TFRTYPE=@TFRTYPE, DDANET=@DDANET, DDACR=@DDACR, DDADR=@DDADR, TRMEMPW=@TRMEMPW, TRANTYP=@TRANTYP, PRTCPT=@PRTCPT, CPDSGN=@CPDSGN")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRControls_UPDATE [!Int16:CCURMTH:Default:@CCURMTH], [!DateTime:CURYR:Default:@CURYR], [!Int16:ACTGDT:Default:@ACTGDT], [!Boolean:RETVOID:Default:@RETVOID], [!Boolean:RETDIST:Default:@RETDIST], [!String:TJDSGN:Default:@TJDSGN], [!String:CJDSGN:Default:@CJDSGN], [!String:EQDSGN:Default:@EQDSGN], [!Boolean:BDPAY:Default:@BDPAY], [!Boolean:BDWC:Default:@BDWC], [!Boolean:BDDEPT:Default:@BDDEPT], [!Boolean:BDPROP:Default:@BDPROP], [!Boolean:APJOB:Default:@APJOB], [!Boolean:APDEPT:Default:@APDEPT], [!Boolean:APWC:Default:@APWC], [!Boolean:APPROP:Default:@APPROP], [!Boolean:APWORK:Default:@APWORK], [!Boolean:APDATE:Default:@APDATE], [!Boolean:APSHFT:Default:@APSHFT], [!String:LASTBAT:Default:@LASTBAT], [!Double:LASTDEP:Default:@LASTDEP], [!DateTime:LASTDAT:Default:@LASTDAT], [!String:LASTMOD:Default:@LASTMOD], [!String:DESTNAM:Default:@DESTNAM], [!UInt32:DESTRTG:Default:@DESTRTG], [!Int16:ORIGTYP:Default:@ORIGTYP], [!String:ORIGNAM:Default:@ORIGNAM], [!UInt32:ORIGRTG:Default:@ORIGRTG], [!Boolean:DDUNBAL:Default:@DDUNBAL], [!Int16:TFRTYPE:Default:@TFRTYPE], [!Boolean:DDANET:Default:@DDANET], [!Boolean:DDACR:Default:@DDACR], [!Boolean:DDADR:Default:@DDADR], [!Int16:TRMEMPW:Default:@TRMEMPW], [!String:TRANTYP:Default:@TRANTYP], [!Boolean:PRTCPT:Default:@PRTCPT], [!String:CPDSGN:Default:@CPDSGN]")]
	[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{}, columnNames:new string[]{}, aliasTables:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, tableNames:new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
        public static DataTable spPRControls_UPDATE(Int16 __paramCCURMTH, Object __paramCURYR, Int16 __paramACTGDT, Boolean __paramRETVOID, Boolean __paramRETDIST, String __paramTJDSGN, String __paramCJDSGN, String __paramEQDSGN, Boolean __paramBDPAY, Boolean __paramBDWC, Boolean __paramBDDEPT, Boolean __paramBDPROP, Boolean __paramAPJOB, Boolean __paramAPDEPT, Boolean __paramAPWC, Boolean __paramAPPROP, Boolean __paramAPWORK, Boolean __paramAPDATE, Boolean __paramAPSHFT, String __paramLASTBAT, Double __paramLASTDEP, Object __paramLASTDAT, String __paramLASTMOD, String __paramDESTNAM, UInt32 __paramDESTRTG, Int16 __paramORIGTYP, String __paramORIGNAM, UInt32 __paramORIGRTG, Boolean __paramDDUNBAL, Int16 __paramTFRTYPE, Boolean __paramDDANET, Boolean __paramDDACR, Boolean __paramDDADR, Int16 __paramTRMEMPW, String __paramTRANTYP, Boolean __paramPRTCPT, String __paramCPDSGN, IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
        		recordsaffected = 0;
    		Hashtable Fields = new Hashtable();
            // Fields follows the parameter list one to one, and most casts only restate the
            // parameter's own type. Only the two date columns get conversion logic. A Hashtable
            // keeps no insertion order, so the listing order here carries no meaning once stored.
            Fields.Add("CCURMTH", (Int16)__paramCCURMTH);
            // Same null/DBNull pass-through and Convert.ToDateTime rule as in
            // spPRAccountingPeriods_UPDATE. An unconvertible value throws here, before anything is
            // written.
            Fields.Add("CURYR",(__paramCURYR == null || __paramCURYR is DBNull ? __paramCURYR : Convert.ToDateTime(__paramCURYR)));
            Fields.Add("ACTGDT", (Int16)__paramACTGDT);
            Fields.Add("RETVOID", (Boolean)__paramRETVOID);
            Fields.Add("RETDIST", (Boolean)__paramRETDIST);
            // String fields are stored as given, so a null string reaches the bridge as null, not
            // as an empty string.
            Fields.Add("TJDSGN", (String)__paramTJDSGN);
            Fields.Add("CJDSGN", (String)__paramCJDSGN);
            Fields.Add("EQDSGN", (String)__paramEQDSGN);
            Fields.Add("BDPAY", (Boolean)__paramBDPAY);
            Fields.Add("BDWC", (Boolean)__paramBDWC);
            Fields.Add("BDDEPT", (Boolean)__paramBDDEPT);
            Fields.Add("BDPROP", (Boolean)__paramBDPROP);
            Fields.Add("APJOB", (Boolean)__paramAPJOB);
            Fields.Add("APDEPT", (Boolean)__paramAPDEPT);
            Fields.Add("APWC", (Boolean)__paramAPWC);
            Fields.Add("APPROP", (Boolean)__paramAPPROP);
            Fields.Add("APWORK", (Boolean)__paramAPWORK);
            Fields.Add("APDATE", (Boolean)__paramAPDATE);
            Fields.Add("APSHFT", (Boolean)__paramAPSHFT);
            Fields.Add("LASTBAT", (String)__paramLASTBAT);
            // LASTDEP is stored as a Double with no rounding applied here.
            Fields.Add("LASTDEP", (Double)__paramLASTDEP);
            // LASTDAT follows the same rule as CURYR: null or DBNull pass through, and anything
            // else must convert to a DateTime or the method throws.
            Fields.Add("LASTDAT",(__paramLASTDAT == null || __paramLASTDAT is DBNull ? __paramLASTDAT : Convert.ToDateTime(__paramLASTDAT)));
            Fields.Add("LASTMOD", (String)__paramLASTMOD);
            Fields.Add("DESTNAM", (String)__paramDESTNAM);
            // DESTRTG and ORIGRTG keep their UInt32 type in both tables. Unlike CCURMTH in
            // spPRAccountingPeriods_UPDATE, no narrowing happens, so the full unsigned range
            // reaches the bridge.
            Fields.Add("DESTRTG", (UInt32)__paramDESTRTG);
            Fields.Add("ORIGTYP", (Int16)__paramORIGTYP);
            Fields.Add("ORIGNAM", (String)__paramORIGNAM);
            Fields.Add("ORIGRTG", (UInt32)__paramORIGRTG);
            Fields.Add("DDUNBAL", (Boolean)__paramDDUNBAL);
            Fields.Add("TFRTYPE", (Int16)__paramTFRTYPE);
            Fields.Add("DDANET", (Boolean)__paramDDANET);
            Fields.Add("DDACR", (Boolean)__paramDDACR);
            Fields.Add("DDADR", (Boolean)__paramDDADR);
            Fields.Add("TRMEMPW", (Int16)__paramTRMEMPW);
            Fields.Add("TRANTYP", (String)__paramTRANTYP);
            Fields.Add("PRTCPT", (Boolean)__paramPRTCPT);
            Fields.Add("CPDSGN", (String)__paramCPDSGN);
    		// Parameters mirrors all thirty-seven arguments with their raw values, so the two date
    		// arguments appear here unconverted.
    		Hashtable Parameters = new Hashtable();
            Parameters.Add("__paramCCURMTH", __paramCCURMTH);
            Parameters.Add("__paramCURYR", __paramCURYR);
            Parameters.Add("__paramACTGDT", __paramACTGDT);
            Parameters.Add("__paramRETVOID", __paramRETVOID);
            Parameters.Add("__paramRETDIST", __paramRETDIST);
            Parameters.Add("__paramTJDSGN", __paramTJDSGN);
            Parameters.Add("__paramCJDSGN", __paramCJDSGN);
            Parameters.Add("__paramEQDSGN", __paramEQDSGN);
            Parameters.Add("__paramBDPAY", __paramBDPAY);
            Parameters.Add("__paramBDWC", __paramBDWC);
            Parameters.Add("__paramBDDEPT", __paramBDDEPT);
            Parameters.Add("__paramBDPROP", __paramBDPROP);
            Parameters.Add("__paramAPJOB", __paramAPJOB);
            Parameters.Add("__paramAPDEPT", __paramAPDEPT);
            Parameters.Add("__paramAPWC", __paramAPWC);
            Parameters.Add("__paramAPPROP", __paramAPPROP);
            Parameters.Add("__paramAPWORK", __paramAPWORK);
            Parameters.Add("__paramAPDATE", __paramAPDATE);
            Parameters.Add("__paramAPSHFT", __paramAPSHFT);
            Parameters.Add("__paramLASTBAT", __paramLASTBAT);
            Parameters.Add("__paramLASTDEP", __paramLASTDEP);
            Parameters.Add("__paramLASTDAT", __paramLASTDAT);
            Parameters.Add("__paramLASTMOD", __paramLASTMOD);
            Parameters.Add("__paramDESTNAM", __paramDESTNAM);
            Parameters.Add("__paramDESTRTG", __paramDESTRTG);
            Parameters.Add("__paramORIGTYP", __paramORIGTYP);
            Parameters.Add("__paramORIGNAM", __paramORIGNAM);
            Parameters.Add("__paramORIGRTG", __paramORIGRTG);
            Parameters.Add("__paramDDUNBAL", __paramDDUNBAL);
            Parameters.Add("__paramTFRTYPE", __paramTFRTYPE);
            Parameters.Add("__paramDDANET", __paramDDANET);
            Parameters.Add("__paramDDACR", __paramDDACR);
            Parameters.Add("__paramDDADR", __paramDDADR);
            Parameters.Add("__paramTRMEMPW", __paramTRMEMPW);
            Parameters.Add("__paramTRANTYP", __paramTRANTYP);
            Parameters.Add("__paramPRTCPT", __paramPRTCPT);
            Parameters.Add("__paramCPDSGN", __paramCPDSGN);
			// Empty table for the bridge's unused argument; it is returned only if the bridge
			// gives it columns.
			DataTable returntable = new DataTable();
            // Unconditioned update of PRM_MASTER_PAYROLL_CONTROLS. The bridge reports the affected
            // row count through recordsaffected.
            dbconnection.ExecuteNonQuery(
                                    table: "PRM_MASTER_PAYROLL_CONTROLS",
                                    alias: "",
                                     parameters: Parameters,
                                     values: Fields,
                                     nonQueryType:  QueryType.Update,
                                     unused:                returntable,
                                     recordsAffected:         out recordsaffected);
			// Null when the bridge added no columns, which is the result callers should expect to
			// handle.
			if(returntable.Columns.Count > 0)
			{
				return returntable;
			}
			return null;
	}
        
	
	/// <summary>
	/// Reads five columns of PRS_SYSTEM_GL_ENTRY_SETTINGS. The same table is read in full by
	/// spPRGLEntrySettings and for HDUETO and HDFROM only by spPRIntercompanyAccounts.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRGLAccounts() AS SELECT HDME,HEARN,HDED,HFRINGE,HACRUL FROM PRS_SYSTEM_GL_ENTRY_SETTINGS")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRGLAccounts ")]
	[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{"HDME","HEARN","HDED","HFRINGE","HACRUL"}, columnNames:new string[]{"HDME","HEARN","HDED","HFRINGE","HACRUL"}, aliasTables:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, tableNames:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
	[StoredProcedureColumns("HDME", "HEARN", "HDED", "HFRINGE", "HACRUL")]
	public static DataSet spPRGLAccounts(IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
		// Only these five columns are requested, matching the column attributes above.
		StringCollection Columns = new System.Collections.Specialized.StringCollection() {"HDME","HEARN","HDED","HFRINGE","HACRUL"};
		Hashtable Parameters = new Hashtable();
		Hashtable Defaults = new Hashtable();
		Hashtable Conditions = new Hashtable();
		recordsaffected = 0;
		DataTable table0 = null;
             // Unconditioned scan: empty parameter, default and condition tables, no alias, no
             // ordering.
             table0 = dbconnection.ExecuteScan(table:"PRS_SYSTEM_GL_ENTRY_SETTINGS",
                       alias:                   "",
                       defaultValues:           Defaults,
                       parameterValues:         Parameters,
                       columnNames:             Columns,
                       conditionValues:         Conditions,
                       lockAction:              new LockAction(),
                       orderAndPagingClause:    "");
        DataSet ds = new DataSet();
     	ds.Tables.Add(table0);
		if(table0 != null)
		{
			ds.Tables[0].DefaultView.Sort  = "";
			// Number of rows read from the settings table.
			recordsaffected = ds.Tables[0].Rows.Count;
		}
		return ds;
	}
        
	
	/// <summary>
	/// Updates only these five columns of PRS_SYSTEM_GL_ENTRY_SETTINGS and leaves the others, such
	/// as HDUETO and HDFROM, as they are. There is still no WHERE clause, so every row gets these
	/// values.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRGLAccounts_UPDATE(@HDME Boolean, @HEARN String, @HDED String, @HFRINGE String, @HACRUL String) AS UPDATE PRS_SYSTEM_GL_ENTRY_SETTINGS SET    HDME=@HDME, HEARN=@HEARN, HDED=@HDED, HFRINGE=@HFRINGE, HACRUL=@HACRUL")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRGLAccounts_UPDATE [!Boolean:HDME:Default:@HDME], [!String:HEARN:Default:@HEARN], [!String:HDED:Default:@HDED], [!String:HFRINGE:Default:@HFRINGE], [!String:HACRUL:Default:@HACRUL]")]
	[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{}, columnNames:new string[]{}, aliasTables:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, tableNames:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
        public static DataTable spPRGLAccounts_UPDATE(Boolean __paramHDME, String __paramHEARN, String __paramHDED, String __paramHFRINGE, String __paramHACRUL, IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
        		recordsaffected = 0;
    		// No conversion logic here: each cast matches the parameter type, so null strings pass
    		// straight through to the bridge.
    		Hashtable Fields = new Hashtable();
            Fields.Add("HDME", (Boolean)__paramHDME);
            Fields.Add("HEARN", (String)__paramHEARN);
            Fields.Add("HDED", (String)__paramHDED);
            Fields.Add("HFRINGE", (String)__paramHFRINGE);
            Fields.Add("HACRUL", (String)__paramHACRUL);
    		// Raw arguments keyed by C# parameter name, identical in value to Fields because no
    		// argument is converted.
    		Hashtable Parameters = new Hashtable();
            Parameters.Add("__paramHDME", __paramHDME);
            Parameters.Add("__paramHEARN", __paramHEARN);
            Parameters.Add("__paramHDED", __paramHDED);
            Parameters.Add("__paramHFRINGE", __paramHFRINGE);
            Parameters.Add("__paramHACRUL", __paramHACRUL);
			DataTable returntable = new DataTable();
            // Unconditioned update; recordsaffected comes back from the bridge.
            dbconnection.ExecuteNonQuery(
                                    table: "PRS_SYSTEM_GL_ENTRY_SETTINGS",
                                    alias: "",
                                     parameters: Parameters,
                                     values: Fields,
                                     nonQueryType:  QueryType.Update,
                                     unused:                returntable,
                                     recordsAffected:         out recordsaffected);
			// Returns null unless the bridge put columns into the table.
			if(returntable.Columns.Count > 0)
			{
				return returntable;
			}
			return null;
	}
        
	
	/// <summary>
	/// Reads every column of PRS_SYSTEM_GL_ENTRY_SETTINGS. It is the read partner of
	/// spPRGLEntrySettings_UPDATE, which replaces all thirteen settable columns at once.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRGLEntrySettings () AS SELECT * FROM PRS_SYSTEM_GL_ENTRY_SETTINGS")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRGLEntrySettings ")]
	[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{"*"}, columnNames:new string[]{"*"}, aliasTables:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, tableNames:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
	[StoredProcedureColumns("*")]
	public static DataSet spPRGLEntrySettings(IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
		// Empty collection means all columns, as the "*" in the attributes states.
		StringCollection Columns = new System.Collections.Specialized.StringCollection();
		Hashtable Parameters = new Hashtable();
		Hashtable Defaults = new Hashtable();
		Hashtable Conditions = new Hashtable();
		recordsaffected = 0;
		DataTable table0 = null;
             // Same unconditioned full-table scan as the other readers.
             table0 = dbconnection.ExecuteScan(table:"PRS_SYSTEM_GL_ENTRY_SETTINGS",
                       alias:                   "",
                       defaultValues:           Defaults,
                       parameterValues:         Parameters,
                       columnNames:             Columns,
                       conditionValues:         Conditions,
                       lockAction:              new LockAction(),
                       orderAndPagingClause:    "");
        DataSet ds = new DataSet();
     	ds.Tables.Add(table0);
		if(table0 != null)
		{
			ds.Tables[0].DefaultView.Sort  = "";
			// Rows read from the settings table, reported as recordsaffected.
			recordsaffected = ds.Tables[0].Rows.Count;
		}
		return ds;
	}
        
	
	/// <summary>
	/// Writes all thirteen settable columns of PRS_SYSTEM_GL_ENTRY_SETTINGS at once. This overlaps
	/// the five written by spPRGLAccounts_UPDATE and the two read by spPRIntercompanyAccounts.
	/// Values passed here replace those columns in every row, so unchanged settings must be read
	/// first and passed back.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRGLEntrySettings_UPDATE (@HDME System.Boolean,@HRP System.Boolean,@HSUME System.Int16,@HSUML System.Int16,@HSUMC System.Int16,@HEARN System.String,@HDED System.String,@HFRINGE System.String,@HACRUL System.String,@HDUETO System.String,@HDFROM System.String,@HACJ System.Byte,@HMCJ System.Byte) AS UPDATE PRS_SYSTEM_GL_ENTRY_SETTINGS SET  HDME=@HDME, HRP=@HRP, HSUME=@HSUME, HSUML=@HSUML, HSUMC=@HSUMC, HEARN=@HEARN, HDED=@HDED, HFRINGE=@HFRINGE, HACRUL=@HACRUL, HDUETO=@HDUETO, HDFROM=@HDFROM, HACJ=@HACJ, HMCJ=@HMCJ")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRGLEntrySettings_UPDATE [!Boolean:HDME:Default:@HDME], [!Boolean:HRP:Default:@HRP], [!Int16:HSUME:Default:@HSUME], [!Int16:HSUML:Default:@HSUML], [!Int16:HSUMC:Default:@HSUMC], [!String:HEARN:Default:@HEARN], [!String:HDED:Default:@HDED], [!String:HFRINGE:Default:@HFRINGE], [!String:HACRUL:Default:@HACRUL], [!String:HDUETO:Default:@HDUETO], [!String:HDFROM:Default:@HDFROM], [!Byte:HACJ:Default:@HACJ], [!Byte:HMCJ:Default:@HMCJ]")]
	[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{}, columnNames:new string[]{}, aliasTables:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, tableNames:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
        public static DataTable spPRGLEntrySettings_UPDATE(Boolean __paramHDME, Boolean __paramHRP, Int16 __paramHSUME, Int16 __paramHSUML, Int16 __paramHSUMC, String __paramHEARN, String __paramHDED, String __paramHFRINGE, String __paramHACRUL, String __paramHDUETO, String __paramHDFROM, Byte __paramHACJ, Byte __paramHMCJ, IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
        		recordsaffected = 0;
    		// Straight copies of the typed arguments; HSUME, HSUML and HSUMC stay Int16 and are
    		// not narrowed or widened.
    		Hashtable Fields = new Hashtable();
            Fields.Add("HDME", (Boolean)__paramHDME);
            Fields.Add("HRP", (Boolean)__paramHRP);
            Fields.Add("HSUME", (Int16)__paramHSUME);
            Fields.Add("HSUML", (Int16)__paramHSUML);
            Fields.Add("HSUMC", (Int16)__paramHSUMC);
            Fields.Add("HEARN", (String)__paramHEARN);
            Fields.Add("HDED", (String)__paramHDED);
            Fields.Add("HFRINGE", (String)__paramHFRINGE);
            Fields.Add("HACRUL", (String)__paramHACRUL);
            Fields.Add("HDUETO", (String)__paramHDUETO);
            Fields.Add("HDFROM", (String)__paramHDFROM);
            // HACJ and HMCJ are Byte, so the parameter type alone limits them to 0 through 255
            // before this method runs.
            Fields.Add("HACJ", (Byte)__paramHACJ);
            Fields.Add("HMCJ", (Byte)__paramHMCJ);
    		// Raw arguments keyed by their C# parameter names, matching the thirteen Fields
    		// entries.
    		Hashtable Parameters = new Hashtable();
            Parameters.Add("__paramHDME", __paramHDME);
            Parameters.Add("__paramHRP", __paramHRP);
            Parameters.Add("__paramHSUME", __paramHSUME);
            Parameters.Add("__paramHSUML", __paramHSUML);
            Parameters.Add("__paramHSUMC", __paramHSUMC);
            Parameters.Add("__paramHEARN", __paramHEARN);
            Parameters.Add("__paramHDED", __paramHDED);
            Parameters.Add("__paramHFRINGE", __paramHFRINGE);
            Parameters.Add("__paramHACRUL", __paramHACRUL);
            Parameters.Add("__paramHDUETO", __paramHDUETO);
            Parameters.Add("__paramHDFROM", __paramHDFROM);
            Parameters.Add("__paramHACJ", __paramHACJ);
            Parameters.Add("__paramHMCJ", __paramHMCJ);
			DataTable returntable = new DataTable();
            // Unconditioned update of the whole settings table through the bridge.
            dbconnection.ExecuteNonQuery(
                                    table: "PRS_SYSTEM_GL_ENTRY_SETTINGS",
                                    alias: "",
                                     parameters: Parameters,
                                     values: Fields,
                                     nonQueryType:  QueryType.Update,
                                     unused:                returntable,
                                     recordsAffected:         out recordsaffected);
			// Null unless the bridge filled the table with columns.
			if(returntable.Columns.Count > 0)
			{
				return returntable;
			}
			return null;
	}
        
	
	/// <summary>
	/// Reads only HDUETO and HDFROM from PRS_SYSTEM_GL_ENTRY_SETTINGS. Among the update methods
	/// here, only spPRGLEntrySettings_UPDATE writes these two, together with eleven other columns.
	/// </summary>
	[StoredProcedureOriginalQuery("CREATE PROCEDURE spPRIntercompanyAccounts() AS SELECT HDUETO,HDFROM FROM   PRS_SYSTEM_GL_ENTRY_SETTINGS")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRIntercompanyAccounts ")]
	[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
    [StoredProcedureAliasInformation(columnAliases:new string[]{"HDUETO","HDFROM"}, columnNames:new string[]{"HDUETO","HDFROM"}, aliasTables:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, tableNames:new string[]{"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
	[StoredProcedureColumns("HDUETO", "HDFROM")]
	public static DataSet spPRIntercompanyAccounts(IDataBridge dbconnection, out int recordsaffected)
	{
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
		// The two requested columns, matching the column attributes above.
		StringCollection Columns = new System.Collections.Specialized.StringCollection() {"HDUETO","HDFROM"};
		Hashtable Parameters = new Hashtable();
		Hashtable Defaults = new Hashtable();
		Hashtable Conditions = new Hashtable();
		recordsaffected = 0;
		DataTable table0 = null;
             // Unconditioned scan of the settings table, with no alias and no ordering.
             table0 = dbconnection.ExecuteScan(table:"PRS_SYSTEM_GL_ENTRY_SETTINGS",
                       alias:                   "",
                       defaultValues:           Defaults,
                       parameterValues:         Parameters,
                       columnNames:             Columns,
                       conditionValues:         Conditions,
                       lockAction:              new LockAction(),
                       orderAndPagingClause:    "");
        DataSet ds = new DataSet();
     	ds.Tables.Add(table0);
		if(table0 != null)
		{
			// Clears any sort on the default view so bound consumers see scan order.
			ds.Tables[0].DefaultView.Sort  = "";
			// Rows read, reported through recordsaffected.
			recordsaffected = ds.Tables[0].Rows.Count;
		}
		return ds;
	}
}
}
