/*
 * Reads, inserts and updates rows of the PRM_MASTER_EMPLOYEE_DEDUCT table through an IDataBridge,
 * with each operation as a static method of the partial StoredProcedures class. Each method first
 * rejects a null bridge with a StoredProcedureException. It then builds the column list or value
 * maps it needs and hands them to one bridge call: ExecuteScan for the two reads, ExecuteNonQuery
 * for the insert and the update. The attributes on each method hold the procedure's SQL text, its
 * table, its columns and a call string whose bracketed tokens follow the method's parameters in
 * order. Every method reports a row count through the out parameter recordsaffected, which starts
 * at zero, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Specialized;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures 
	{
		/// <summary>
		/// These attributes describe the plain read. Both alias arrays list the same 23 columns in
		/// the same order. The column attribute, the SELECT text and the columnnames collection
		/// built in the body use that same list, so a column added or dropped in one place should
		/// be changed in all of them. The call string carries no bracketed tokens because the
		/// method takes no column arguments.
		/// </summary>
		[StoredProcedureAliasInformation(
			 new string[] {			    
					"EDEMPID",			  		 
					"EDDEDID",			  		 
					"EDCALC",			  		 
					"EDAMT",			  		 
					"EDFID",			  		 
					"EDAUTO",			  		 
					"EDFREQ",			  		 
					"EDLIMIT",			  		 
					"EDPER",			  		 
					"EDSEQ",			  		 
					"EDPYDED",			  		 
					"EDYDED",			  		 
					"EDPQDED",			  		 
					"EDQDED",			  		 
					"EDPMDED",			  		 
					"EDMDED",			  		 
					"EDTDED",			  		 
					"EDBNKI",			  		 
					"EDBNKA",			  		 
					"EDATYPE",			  		 
					"EDPNOTE",			  		 
					"EDDATE",			  		 
					"EDTITLE"			  
			 },
			 new string[] {			    
					"EDEMPID",			  		 
					"EDDEDID",			  		 
					"EDCALC",			  		 
					"EDAMT",			  		 
					"EDFID",			  		 
					"EDAUTO",			  		 
					"EDFREQ",			  		 
					"EDLIMIT",			  		 
					"EDPER",			  		 
					"EDSEQ",			  		 
					"EDPYDED",			  		 
					"EDYDED",			  		 
					"EDPQDED",			  		 
					"EDQDED",			  		 
					"EDPMDED",			  		 
					"EDMDED",			  		 
					"EDTDED",			  		 
					"EDBNKI",			  		 
					"EDBNKA",			  		 
					"EDATYPE",			  		 
					"EDPNOTE",			  		 
					"EDDATE",			  		 
					"EDTITLE"			  
			 },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" })]
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_DEDUCT")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductions ")]
		[StoredProcedureColumns( new string[]{
			"EDEMPID",
			"EDDEDID",
			"EDCALC",
			"EDAMT",
			"EDFID",
			"EDAUTO",
			"EDFREQ",
			"EDLIMIT",
			"EDPER",
			"EDSEQ",
			"EDPYDED",
			"EDYDED",
			"EDPQDED",
			"EDQDED",
			"EDPMDED",
			"EDMDED",
			"EDTDED",
			"EDBNKI",
			"EDBNKA",
			"EDATYPE",
			"EDPNOTE",
			"EDDATE",
			"EDTITLE"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductions () AS SELECT EDEMPID, EDDEDID, EDCALC, EDAMT, EDFID, EDAUTO, EDFREQ, EDLIMIT, EDPER, EDSEQ, EDPYDED, EDYDED, EDPQDED, EDQDED, EDPMDED, EDMDED, EDTDED, EDBNKI, EDBNKA, EDATYPE, EDPNOTE, EDDATE, EDTITLE FROM PRM_MASTER_EMPLOYEE_DEDUCT")]
		public static DataSet spEmployeeDeductions(IDataBridge dbconnection,out int recordsaffected)
		{
			// A null bridge is rejected before anything is built, so callers get a
			// StoredProcedureException instead of a NullReferenceException from the scan call.
			if( dbconnection == null )
			{
				throw new StoredProcedureException("Bad Connection");
			}
			
			// The DataSet wraps the single scanned table for callers that expect a DataSet rather
			// than a DataTable.
			DataSet ds = new DataSet();
			// The order of names added here is the column list handed to ExecuteScan, and it
			// matches the order in the attributes and in the SELECT text.
			System.Collections.Specialized.StringCollection columnnames = new System.Collections.Specialized.StringCollection();
			columnnames.Add("EDEMPID");
			columnnames.Add("EDDEDID");
			columnnames.Add("EDCALC");
			columnnames.Add("EDAMT");
			columnnames.Add("EDFID");
			columnnames.Add("EDAUTO");
			columnnames.Add("EDFREQ");
			columnnames.Add("EDLIMIT");
			columnnames.Add("EDPER");
			columnnames.Add("EDSEQ");
			columnnames.Add("EDPYDED");
			columnnames.Add("EDYDED");
			columnnames.Add("EDPQDED");
			columnnames.Add("EDQDED");
			columnnames.Add("EDPMDED");
			columnnames.Add("EDMDED");
			columnnames.Add("EDTDED");
			columnnames.Add("EDBNKI");
			columnnames.Add("EDBNKA");
			columnnames.Add("EDATYPE");
			columnnames.Add("EDPNOTE");
			columnnames.Add("EDDATE");
			columnnames.Add("EDTITLE");

			// The sort, lock and limit maps are passed to the scan empty, and nothing in this
			// method fills them.
			Hashtable sortorder = new Hashtable();
			Hashtable lockinfo = new Hashtable();
			Hashtable limitspecs = new Hashtable();
			// recordsaffected is an out parameter, so it must be assigned on every path before
			// returning, and it stays zero unless a table comes back.
			recordsaffected=0;
			DataTable dt = null;
			// The second argument, the filter, is an empty string, so no condition from this
			// method narrows the rows. LockAction.None is passed as the lock mode.
			dt = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_DEDUCT","",sortorder,lockinfo, columnnames, limitspecs, LockAction.None,"");
			// The scan result becomes the DataSet's first table, which the lines below reach as
			// Tables[0].
			ds.Tables.Add(dt);
			if( dt != null )
			{
				// The default view's sort is set to an empty string, so the view keeps the row
				// order the scan returned.
				ds.Tables[0].DefaultView.Sort = "";
				// The row count of the scanned table is reported as recordsaffected; for example,
				// a scan returning 5 deduction rows gives recordsaffected = 5.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}
		
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductions_INSERT   (@EDEMPID System.String, @EDDEDID System.String, @EDCALC System.Int16, @EDAMT System.Double, @EDFID System.String, @EDAUTO System.Boolean, @EDFREQ System.Int16, @EDLIMIT System.Double, @EDPER System.Int16, @EDSEQ System.Byte, @EDPYDED System.Double, @EDYDED System.Double, @EDPQDED System.Double, @EDQDED System.Double, @EDPMDED System.Double, @EDMDED System.Double, @EDTDED System.Double, @EDBNKI System.UInt32, @EDBNKA System.String, @EDATYPE System.Int16, @EDPNOTE System.Boolean, @EDDATE System.DateTime, @EDTITLE System.String) AS INSERT INTO PRM_MASTER_EMPLOYEE_DEDUCT     (EDEMPID, EDDEDID, EDCALC, EDAMT, EDFID, EDAUTO, EDFREQ, EDLIMIT, EDPER, EDSEQ, EDPYDED, EDYDED, EDPQDED, EDQDED, EDPMDED, EDMDED, EDTDED, EDBNKI, EDBNKA, EDATYPE, EDPNOTE, EDDATE, EDTITLE) VALUES                                     (@EDEMPID, @EDDEDID, @EDCALC, @EDAMT, @EDFID, @EDAUTO, @EDFREQ, @EDLIMIT, @EDPER, @EDSEQ, @EDPYDED, @EDYDED, @EDPQDED, @EDQDED, @EDPMDED, @EDMDED, @EDTDED, @EDBNKI, @EDBNKA, @EDATYPE, @EDPNOTE, @EDDATE, @EDTITLE)")]
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_DEDUCT")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductions_INSERT [!String:EDEMPID:Default:@EDEMPID], [!String:EDDEDID:Default:@EDDEDID], [!Int16:EDCALC:Default:@EDCALC], [!Double:EDAMT:Default:@EDAMT], [!String:EDFID:Default:@EDFID], [!Boolean:EDAUTO:Default:@EDAUTO], [!Int16:EDFREQ:Default:@EDFREQ], [!Double:EDLIMIT:Default:@EDLIMIT], [!Int16:EDPER:Default:@EDPER], [!Byte:EDSEQ:Default:@EDSEQ], [!Double:EDPYDED:Default:@EDPYDED], [!Double:EDYDED:Default:@EDYDED], [!Double:EDPQDED:Default:@EDPQDED], [!Double:EDQDED:Default:@EDQDED], [!Double:EDPMDED:Default:@EDPMDED], [!Double:EDMDED:Default:@EDMDED], [!Double:EDTDED:Default:@EDTDED], [!UInt32:EDBNKI:Default:@EDBNKI], [!String:EDBNKA:Default:@EDBNKA], [!Int16:EDATYPE:Default:@EDATYPE], [!Boolean:EDPNOTE:Default:@EDPNOTE], [!DateTime:EDDATE:Default:@EDDATE], [!String:EDTITLE:Default:@EDTITLE]")]
		[StoredProcedureAliasInformation(
			 new string[] {},
			 new string[] {},
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" })]
		public static DataTable spEmployeeDeductions_INSERT(string __paramEDEMPID, string __paramEDDEDID, short  __paramEDCALC, double  __paramEDAMT, string __paramEDFID, bool  __paramEDAUTO, short  __paramEDFREQ, double  __paramEDLIMIT, short  __paramEDPER, byte  __paramEDSEQ, double  __paramEDPYDED, double  __paramEDYDED, double  __paramEDPQDED, double  __paramEDQDED, double  __paramEDPMDED, double  __paramEDMDED, double  __paramEDTDED, uint  __paramEDBNKI, string __paramEDBNKA, short  __paramEDATYPE, bool  __paramEDPNOTE, object __paramEDDATE, string __paramEDTITLE, IDataBridge dbconnection,out int recordsaffected)
		{

			// This is the same null guard as in the read, and it runs before either map is built.
			if( dbconnection == null )
			{
				throw new StoredProcedureException("Bad Connection");
			}
			
			// recordsaffected is zeroed first so the out parameter has a value; ExecuteNonQuery
			// then sets it through its own out argument.
			recordsaffected=0;

			// This map is keyed by column name and holds the values to write. Hashtable.Add throws
			// ArgumentException on a repeated key, so each column can appear only once.
			Hashtable colvalues = new Hashtable();
			colvalues.Add("EDEMPID",__paramEDEMPID);
			colvalues.Add("EDDEDID",__paramEDDEDID);
			colvalues.Add("EDCALC",__paramEDCALC);
			colvalues.Add("EDAMT",(double)__paramEDAMT);
			colvalues.Add("EDFID",__paramEDFID);
			colvalues.Add("EDAUTO",__paramEDAUTO);
			colvalues.Add("EDFREQ",__paramEDFREQ);
			colvalues.Add("EDLIMIT",(double)__paramEDLIMIT);
			colvalues.Add("EDPER",__paramEDPER);
			// EDSEQ arrives as a byte, so the sequence value written is limited to 0 through 255.
			colvalues.Add("EDSEQ",__paramEDSEQ);
			colvalues.Add("EDPYDED",(double)__paramEDPYDED);
			colvalues.Add("EDYDED",(double)__paramEDYDED);
			colvalues.Add("EDPQDED",(double)__paramEDPQDED);
			colvalues.Add("EDQDED",(double)__paramEDQDED);
			colvalues.Add("EDPMDED",(double)__paramEDPMDED);
			colvalues.Add("EDMDED",(double)__paramEDMDED);
			colvalues.Add("EDTDED",(double)__paramEDTDED);
			// EDBNKI arrives as a uint, so it can't be negative and tops out at 4294967295.
			colvalues.Add("EDBNKI",__paramEDBNKI);
			colvalues.Add("EDBNKA",__paramEDBNKA);
			colvalues.Add("EDATYPE",__paramEDATYPE);
			colvalues.Add("EDPNOTE",__paramEDPNOTE);
			// EDDATE is handled in two ways. Null and DBNull pass through unchanged, so a date can
			// be left empty. Any other value goes through Convert.ToDateTime: a boxed DateTime
			// comes out unchanged, a parsable date string is turned into a DateTime, and an
			// unparsable string throws FormatException before the bridge is ever called.
			colvalues.Add("EDDATE",(__paramEDDATE == null || __paramEDDATE is DBNull) ? __paramEDDATE : Convert.ToDateTime(__paramEDDATE));
			colvalues.Add("EDTITLE",__paramEDTITLE);

			// This second map is keyed by the __param names rather than column names and holds the
			// raw arguments. Unlike colvalues, its EDDATE entry is stored without the DateTime
			// conversion.
			Hashtable hashedsqlparams = new Hashtable();
			hashedsqlparams.Add("__paramEDEMPID",__paramEDEMPID);
			hashedsqlparams.Add("__paramEDDEDID",__paramEDDEDID);
			hashedsqlparams.Add("__paramEDCALC",__paramEDCALC);
			hashedsqlparams.Add("__paramEDAMT",__paramEDAMT);
			hashedsqlparams.Add("__paramEDFID",__paramEDFID);
			hashedsqlparams.Add("__paramEDAUTO",__paramEDAUTO);
			hashedsqlparams.Add("__paramEDFREQ",__paramEDFREQ);
			hashedsqlparams.Add("__paramEDLIMIT",__paramEDLIMIT);
			hashedsqlparams.Add("__paramEDPER",__paramEDPER);
			hashedsqlparams.Add("__paramEDSEQ",__paramEDSEQ);
			hashedsqlparams.Add("__paramEDPYDED",__paramEDPYDED);
			hashedsqlparams.Add("__paramEDYDED",__paramEDYDED);
			hashedsqlparams.Add("__paramEDPQDED",__paramEDPQDED);
			hashedsqlparams.Add("__paramEDQDED",__paramEDQDED);
			hashedsqlparams.Add("__paramEDPMDED",__paramEDPMDED);
			hashedsqlparams.Add("__paramEDMDED",__paramEDMDED);
			hashedsqlparams.Add("__paramEDTDED",__paramEDTDED);
			hashedsqlparams.Add("__paramEDBNKI",__paramEDBNKI);
			hashedsqlparams.Add("__paramEDBNKA",__paramEDBNKA);
			hashedsqlparams.Add("__paramEDATYPE",__paramEDATYPE);
			hashedsqlparams.Add("__paramEDPNOTE",__paramEDPNOTE);
			hashedsqlparams.Add("__paramEDDATE",__paramEDDATE);
			hashedsqlparams.Add("__paramEDTITLE",__paramEDTITLE);
			// This empty table is given to the bridge to fill with result columns, and its column
			// count decides what the method returns.
			DataTable resultdata = new DataTable();
			// The filter string is empty for the insert. QueryType.Insert selects the operation,
			// and the bridge writes the row count into recordsaffected.
			dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_DEDUCT", "",hashedsqlparams,colvalues ,QueryType.Insert, resultdata, out recordsaffected);
			// The table is returned only if the bridge gave it at least one column; a table left
			// with no columns yields null. Callers must therefore check for null rather than for
			// zero rows.
			if(resultdata.Columns.Count > 0)
			{
				return resultdata;
			}
			// Null here means the bridge added no result columns, even if recordsaffected shows a
			// row was written.
			return null;
		} 

		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductions_UPDATE   (@EDEMPID System.String, @Original_EDEMPID System.String, @EDDEDID System.String, @Original_EDDEDID System.String, @EDCALC System.Int16, @Original_EDCALC System.Int16, @EDAMT System.Double, @Original_EDAMT System.Double, @EDFID System.String, @Original_EDFID System.String, @EDAUTO System.Boolean, @Original_EDAUTO System.Boolean, @EDFREQ System.Int16, @Original_EDFREQ System.Int16, @EDLIMIT System.Double, @Original_EDLIMIT System.Double, @EDPER System.Int16, @Original_EDPER System.Int16, @EDSEQ System.Byte, @Original_EDSEQ System.Byte, @EDPYDED System.Double, @Original_EDPYDED System.Double, @EDYDED System.Double, @Original_EDYDED System.Double, @EDPQDED System.Double, @Original_EDPQDED System.Double, @EDQDED System.Double, @Original_EDQDED System.Double, @EDPMDED System.Double, @Original_EDPMDED System.Double, @EDMDED System.Double, @Original_EDMDED System.Double, @EDTDED System.Double, @Original_EDTDED System.Double, @EDBNKI System.UInt32, @Original_EDBNKI System.UInt32, @EDBNKA System.String, @Original_EDBNKA System.String, @EDATYPE System.Int16, @Original_EDATYPE System.Int16, @EDPNOTE System.Boolean, @Original_EDPNOTE System.Boolean, @EDDATE System.DateTime, @Original_EDDATE System.DateTime, @EDTITLE System.String, @Original_EDTITLE System.String) AS UPDATE PRM_MASTER_EMPLOYEE_DEDUCT SET                                         EDEMPID=@EDEMPID, EDDEDID=@EDDEDID, EDCALC=@EDCALC, EDAMT=@EDAMT, EDFID=@EDFID, EDAUTO=@EDAUTO, EDFREQ=@EDFREQ, EDLIMIT=@EDLIMIT, EDPER=@EDPER, EDSEQ=@EDSEQ, EDPYDED=@EDPYDED, EDYDED=@EDYDED, EDPQDED=@EDPQDED, EDQDED=@EDQDED, EDPMDED=@EDPMDED, EDMDED=@EDMDED, EDTDED=@EDTDED, EDBNKI=@EDBNKI, EDBNKA=@EDBNKA, EDATYPE=@EDATYPE, EDPNOTE=@EDPNOTE, EDDATE=@EDDATE, EDTITLE=@EDTITLE WHERE                                       EDEMPID=@Original_EDEMPID and EDDEDID=@Original_EDDEDID and EDCALC=@Original_EDCALC and EDAMT=@Original_EDAMT and EDFID=@Original_EDFID and EDAUTO=@Original_EDAUTO and EDFREQ=@Ori")]
		[StoredProcedureOriginalQuery("ginal_EDFREQ and EDLIMIT=@Original_EDLIMIT and EDPER=@Original_EDPER and EDSEQ=@Original_EDSEQ and EDPYDED=@Original_EDPYDED and EDYDED=@Original_EDYDED and EDPQDED=@Original_EDPQDED and EDQDED=@Original_EDQDED and EDPMDED=@Original_EDPMDED and EDMDED=@Original_EDMDED and EDTDED=@Original_EDTDED and EDBNKI=@Original_EDBNKI and EDBNKA=@Original_EDBNKA and EDATYPE=@Original_EDATYPE and EDPNOTE=@Original_EDPNOTE and EDDATE=@Original_EDDATE and EDTITLE=@Original_EDTITLE")]
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_DEDUCT")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductions_UPDATE [!String:EDEMPID:Default:@EDEMPID], [!String:EDEMPID:Original:@Original_EDEMPID], [!String:EDDEDID:Default:@EDDEDID], [!String:EDDEDID:Original:@Original_EDDEDID], [!Int16:EDCALC:Default:@EDCALC], [!Int16:EDCALC:Original:@Original_EDCALC], [!Double:EDAMT:Default:@EDAMT], [!Double:EDAMT:Original:@Original_EDAMT], [!String:EDFID:Default:@EDFID], [!String:EDFID:Original:@Original_EDFID], [!Boolean:EDAUTO:Default:@EDAUTO], [!Boolean:EDAUTO:Original:@Original_EDAUTO], [!Int16:EDFREQ:Default:@EDFREQ], [!Int16:EDFREQ:Original:@Original_EDFREQ], [!Double:EDLIMIT:Default:@EDLIMIT], [!Double:EDLIMIT:Original:@Original_EDLIMIT], [!Int16:EDPER:Default:@EDPER], [!Int16:EDPER:Original:@Original_EDPER], [!Byte:EDSEQ:Default:@EDSEQ], [!Byte:EDSEQ:Original:@Original_EDSEQ], [!Double:EDPYDED:Default:@EDPYDED], [!Double:EDPYDED:Original:@Original_EDPYDED], [!Double:EDYDED:Default:@EDYDED], [!Double:EDYDED:Original:@Original_EDYDED], [!Double:EDPQDED:Default:@EDPQDED], [!Double:EDPQDED:Original:@Original_EDPQDED], [!Double:EDQDED:Default:@EDQDED], [!Double:EDQDED:Original:@Original_EDQDED], [!Double:EDPMDED:Default:@EDPMDED], [!Double:EDPMDED:Original:@Original_EDPMDED], [!Double:EDMDED:Default:@EDMDED], [!Double:EDMDED:Original:@Original_EDMDED], [!Double:EDTDED:Default:@EDTDED], [!Double:EDTDED:Original:@Original_EDTDED], [!UInt32:EDBNKI:Default:@EDBNKI], [!UInt32:EDBNKI:Original:@Original_EDBNKI], [!String:EDBNKA:Default:@EDBNKA], [!String:EDBNKA:Original:@Original_EDBNKA], [!Int16:EDATYPE:Default:@EDATYPE], [!Int16:EDATYPE:Original:@Original_EDATYPE], [!Boolean:EDPNOTE:Default:@EDPNOTE], [!Boolean:EDPNOTE:Original:@Original_EDPNOTE], [!DateTime:EDDATE:Default:@EDDATE], [!DateTime:EDDATE:Original:@Original_EDDATE], [!String:EDTITLE:Default:@EDTITLE], [!String:EDTITLE:Original:@Original_EDTITLE]")]
		[StoredProcedureAliasInformation(
			 new string[] {},
			 new string[] {},
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" })]
		public static DataTable spEmployeeDeductions_UPDATE(string __paramEDEMPID, string __paramOriginal_EDEMPID, string __paramEDDEDID, string __paramOriginal_EDDEDID, short  __paramEDCALC, short  __paramOriginal_EDCALC, double  __paramEDAMT, double  __paramOriginal_EDAMT, string __paramEDFID, string __paramOriginal_EDFID, bool  __paramEDAUTO, bool  __paramOriginal_EDAUTO, short  __paramEDFREQ, short  __paramOriginal_EDFREQ, double  __paramEDLIMIT, double  __paramOriginal_EDLIMIT, short  __paramEDPER, short  __paramOriginal_EDPER, byte  __paramEDSEQ, byte  __paramOriginal_EDSEQ, double  __paramEDPYDED, double  __paramOriginal_EDPYDED, double  __paramEDYDED, double  __paramOriginal_EDYDED, double  __paramEDPQDED, double  __paramOriginal_EDPQDED, double  __paramEDQDED, double  __paramOriginal_EDQDED, double  __paramEDPMDED, double  __paramOriginal_EDPMDED, double  __paramEDMDED, double  __paramOriginal_EDMDED, double  __paramEDTDED, double  __paramOriginal_EDTDED, uint  __paramEDBNKI, uint  __paramOriginal_EDBNKI, string __paramEDBNKA, string __paramOriginal_EDBNKA, short  __paramEDATYPE, short  __paramOriginal_EDATYPE, bool  __paramEDPNOTE, bool  __paramOriginal_EDPNOTE, object __paramEDDATE, object __paramOriginal_EDDATE, string __paramEDTITLE, string __paramOriginal_EDTITLE, IDataBridge dbconnection,out int recordsaffected)
		{

			// This null guard matches the one in the read and insert.
			if( dbconnection == null )
			{
				throw new StoredProcedureException("Bad Connection");
			}
			
			// recordsaffected is zeroed before the bridge call sets it.
			recordsaffected=0;

			// This map holds new values only. The Original_ arguments never enter it, so the
			// values written come only from the non-Original parameters.
			Hashtable colvalues = new Hashtable();
			colvalues.Add("EDEMPID",__paramEDEMPID);
			colvalues.Add("EDDEDID",__paramEDDEDID);
			colvalues.Add("EDCALC",__paramEDCALC);
			colvalues.Add("EDAMT",(double)__paramEDAMT);
			colvalues.Add("EDFID",__paramEDFID);
			colvalues.Add("EDAUTO",__paramEDAUTO);
			colvalues.Add("EDFREQ",__paramEDFREQ);
			colvalues.Add("EDLIMIT",(double)__paramEDLIMIT);
			colvalues.Add("EDPER",__paramEDPER);
			colvalues.Add("EDSEQ",__paramEDSEQ);
			colvalues.Add("EDPYDED",(double)__paramEDPYDED);
			colvalues.Add("EDYDED",(double)__paramEDYDED);
			colvalues.Add("EDPQDED",(double)__paramEDPQDED);
			colvalues.Add("EDQDED",(double)__paramEDQDED);
			colvalues.Add("EDPMDED",(double)__paramEDPMDED);
			colvalues.Add("EDMDED",(double)__paramEDMDED);
			colvalues.Add("EDTDED",(double)__paramEDTDED);
			colvalues.Add("EDBNKI",__paramEDBNKI);
			colvalues.Add("EDBNKA",__paramEDBNKA);
			colvalues.Add("EDATYPE",__paramEDATYPE);
			colvalues.Add("EDPNOTE",__paramEDPNOTE);
			// The same null, DBNull and Convert.ToDateTime rule as in the insert applies to the
			// new EDDATE. Original_EDDATE is passed only in the second map, unconverted.
			colvalues.Add("EDDATE",(__paramEDDATE == null || __paramEDDATE is DBNull) ? __paramEDDATE : Convert.ToDateTime(__paramEDDATE));
			colvalues.Add("EDTITLE",__paramEDTITLE);

			// This map keys both the new and the Original_ arguments by their __param names. The
			// Original_ entries are the ones the filter text below names.
			Hashtable hashedsqlparams = new Hashtable();
			hashedsqlparams.Add("__paramEDEMPID",__paramEDEMPID);
			hashedsqlparams.Add("__paramOriginal_EDEMPID",__paramOriginal_EDEMPID);
			hashedsqlparams.Add("__paramEDDEDID",__paramEDDEDID);
			hashedsqlparams.Add("__paramOriginal_EDDEDID",__paramOriginal_EDDEDID);
			hashedsqlparams.Add("__paramEDCALC",__paramEDCALC);
			hashedsqlparams.Add("__paramOriginal_EDCALC",__paramOriginal_EDCALC);
			hashedsqlparams.Add("__paramEDAMT",__paramEDAMT);
			hashedsqlparams.Add("__paramOriginal_EDAMT",__paramOriginal_EDAMT);
			hashedsqlparams.Add("__paramEDFID",__paramEDFID);
			hashedsqlparams.Add("__paramOriginal_EDFID",__paramOriginal_EDFID);
			hashedsqlparams.Add("__paramEDAUTO",__paramEDAUTO);
			hashedsqlparams.Add("__paramOriginal_EDAUTO",__paramOriginal_EDAUTO);
			hashedsqlparams.Add("__paramEDFREQ",__paramEDFREQ);
			hashedsqlparams.Add("__paramOriginal_EDFREQ",__paramOriginal_EDFREQ);
			hashedsqlparams.Add("__paramEDLIMIT",__paramEDLIMIT);
			hashedsqlparams.Add("__paramOriginal_EDLIMIT",__paramOriginal_EDLIMIT);
			hashedsqlparams.Add("__paramEDPER",__paramEDPER);
			hashedsqlparams.Add("__paramOriginal_EDPER",__paramOriginal_EDPER);
			hashedsqlparams.Add("__paramEDSEQ",__paramEDSEQ);
			hashedsqlparams.Add("__paramOriginal_EDSEQ",__paramOriginal_EDSEQ);
			hashedsqlparams.Add("__paramEDPYDED",__paramEDPYDED);
			hashedsqlparams.Add("__paramOriginal_EDPYDED",__paramOriginal_EDPYDED);
			hashedsqlparams.Add("__paramEDYDED",__paramEDYDED);
			hashedsqlparams.Add("__paramOriginal_EDYDED",__paramOriginal_EDYDED);
			hashedsqlparams.Add("__paramEDPQDED",__paramEDPQDED);
			hashedsqlparams.Add("__paramOriginal_EDPQDED",__paramOriginal_EDPQDED);
			hashedsqlparams.Add("__paramEDQDED",__paramEDQDED);
			hashedsqlparams.Add("__paramOriginal_EDQDED",__paramOriginal_EDQDED);
			hashedsqlparams.Add("__paramEDPMDED",__paramEDPMDED);
			hashedsqlparams.Add("__paramOriginal_EDPMDED",__paramOriginal_EDPMDED);
			hashedsqlparams.Add("__paramEDMDED",__paramEDMDED);
			hashedsqlparams.Add("__paramOriginal_EDMDED",__paramOriginal_EDMDED);
			hashedsqlparams.Add("__paramEDTDED",__paramEDTDED);
			hashedsqlparams.Add("__paramOriginal_EDTDED",__paramOriginal_EDTDED);
			hashedsqlparams.Add("__paramEDBNKI",__paramEDBNKI);
			hashedsqlparams.Add("__paramOriginal_EDBNKI",__paramOriginal_EDBNKI);
			hashedsqlparams.Add("__paramEDBNKA",__paramEDBNKA);
			hashedsqlparams.Add("__paramOriginal_EDBNKA",__paramOriginal_EDBNKA);
			hashedsqlparams.Add("__paramEDATYPE",__paramEDATYPE);
			hashedsqlparams.Add("__paramOriginal_EDATYPE",__paramOriginal_EDATYPE);
			hashedsqlparams.Add("__paramEDPNOTE",__paramEDPNOTE);
			hashedsqlparams.Add("__paramOriginal_EDPNOTE",__paramOriginal_EDPNOTE);
			hashedsqlparams.Add("__paramEDDATE",__paramEDDATE);
			hashedsqlparams.Add("__paramOriginal_EDDATE",__paramOriginal_EDDATE);
			hashedsqlparams.Add("__paramEDTITLE",__paramEDTITLE);
			hashedsqlparams.Add("__paramOriginal_EDTITLE",__paramOriginal_EDTITLE);
			// As in the insert, this table is given to the bridge, and its column count decides
			// between returning it and returning null.
			DataTable resultdata = new DataTable();
			// The filter compares each column with its __paramOriginal_ key, joined with AND, in
			// the same order as the WHERE clause in the attribute text. Renaming a key in
			// hashedsqlparams without changing the matching name here breaks that link. Worked
			// case: a row read with EDAMT 50.0 and updated to 75.0 is matched through
			// __paramOriginal_EDAMT = 50.0 and gets 75.0 from colvalues. If the stored amount has
			// meanwhile become 60.0, that comparison fails and the filter selects no row.
			dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_DEDUCT", " EDEMPID = __paramOriginal_EDEMPID" +"   AND   EDDEDID = __paramOriginal_EDDEDID" +"   AND   EDCALC = __paramOriginal_EDCALC" +"   AND   EDAMT = __paramOriginal_EDAMT" +"   AND   EDFID = __paramOriginal_EDFID" +"   AND   EDAUTO = __paramOriginal_EDAUTO" +"   AND   EDFREQ = __paramOriginal_EDFREQ" +"   AND   EDLIMIT = __paramOriginal_EDLIMIT" +"   AND   EDPER = __paramOriginal_EDPER" +"   AND   EDSEQ = __paramOriginal_EDSEQ" +"   AND   EDPYDED = __paramOriginal_EDPYDED" +"   AND   EDYDED = __paramOriginal_EDYDED" +"   AND   EDPQDED = __paramOriginal_EDPQDED" +"   AND   EDQDED = __paramOriginal_EDQDED" +"   AND   EDPMDED = __paramOriginal_EDPMDED" +"   AND   EDMDED = __paramOriginal_EDMDED" +"   AND   EDTDED = __paramOriginal_EDTDED" +"   AND   EDBNKI = __paramOriginal_EDBNKI" +"   AND   EDBNKA = __paramOriginal_EDBNKA" +"   AND   EDATYPE = __paramOriginal_EDATYPE" +"   AND   EDPNOTE = __paramOriginal_EDPNOTE" +"   AND   EDDATE = __paramOriginal_EDDATE" +"   AND   EDTITLE = __paramOriginal_EDTITLE" +" ","",hashedsqlparams,colvalues ,QueryType.Update, resultdata, out recordsaffected);
			// The same return rule applies: the table if it has columns, otherwise null.
			if(resultdata.Columns.Count > 0)
			{
				return resultdata;
			}
			return null;
		} 

		/// <summary>
		/// This read has the same 23 columns, table and alias lists as spEmployeeDeductions. Its
		/// query text and body differ only in applying the filter _RNF_=-1,-1 instead of an empty
		/// one.
		/// </summary>
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductionsTableStructure () AS SELECT EDEMPID, EDDEDID, EDCALC, EDAMT, EDFID, EDAUTO, EDFREQ, EDLIMIT, EDPER, EDSEQ, EDPYDED, EDYDED, EDPQDED, EDQDED, EDPMDED, EDMDED, EDTDED, EDBNKI, EDBNKA, EDATYPE, EDPNOTE, EDDATE, EDTITLE FROM PRM_MASTER_EMPLOYEE_DEDUCT WHERE _RNF_=-1,-1")]
		[StoredProcedureAliasInformation(
			 new string[] {			    
					"EDEMPID",			  		 
					"EDDEDID",			  		 
					"EDCALC",			  		 
					"EDAMT",			  		 
					"EDFID",			  		 
					"EDAUTO",			  		 
					"EDFREQ",			  		 
					"EDLIMIT",			  		 
					"EDPER",			  		 
					"EDSEQ",			  		 
					"EDPYDED",			  		 
					"EDYDED",			  		 
					"EDPQDED",			  		 
					"EDQDED",			  		 
					"EDPMDED",			  		 
					"EDMDED",			  		 
					"EDTDED",			  		 
					"EDBNKI",			  		 
					"EDBNKA",			  		 
					"EDATYPE",			  		 
					"EDPNOTE",			  		 
					"EDDATE",			  		 
					"EDTITLE"			  
			 },
			 new string[] {			    
					"EDEMPID",			  		 
					"EDDEDID",			  		 
					"EDCALC",			  		 
					"EDAMT",			  		 
					"EDFID",			  		 
					"EDAUTO",			  		 
					"EDFREQ",			  		 
					"EDLIMIT",			  		 
					"EDPER",			  		 
					"EDSEQ",			  		 
					"EDPYDED",			  		 
					"EDYDED",			  		 
					"EDPQDED",			  		 
					"EDQDED",			  		 
					"EDPMDED",			  		 
					"EDMDED",			  		 
					"EDTDED",			  		 
					"EDBNKI",			  		 
					"EDBNKA",			  		 
					"EDATYPE",			  		 
					"EDPNOTE",			  		 
					"EDDATE",			  		 
					"EDTITLE"			  
			 },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" },
			 new string[] {  "PRM_MASTER_EMPLOYEE_DEDUCT" })]
		[StoredProcedureColumns( new string[]{
			"EDEMPID",
			"EDDEDID",
			"EDCALC",
			"EDAMT",
			"EDFID",
			"EDAUTO",
			"EDFREQ",
			"EDLIMIT",
			"EDPER",
			"EDSEQ",
			"EDPYDED",
			"EDYDED",
			"EDPQDED",
			"EDQDED",
			"EDPMDED",
			"EDMDED",
			"EDTDED",
			"EDBNKI",
			"EDBNKA",
			"EDATYPE",
			"EDPNOTE",
			"EDDATE",
			"EDTITLE"})]
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_DEDUCT")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductionsTableStructure ")]
		public static DataSet spEmployeeDeductionsTableStructure(IDataBridge dbconnection,out int recordsaffected)
		{
			// This is the same null guard as in the other three methods.
			if( dbconnection == null )
			{
				throw new StoredProcedureException("Bad Connection");
			}
			
			DataSet ds = new DataSet();
			// This is the same column list, in the same order, as in the plain read.
			System.Collections.Specialized.StringCollection columnnames = new System.Collections.Specialized.StringCollection();
			columnnames.Add("EDEMPID");
			columnnames.Add("EDDEDID");
			columnnames.Add("EDCALC");
			columnnames.Add("EDAMT");
			columnnames.Add("EDFID");
			columnnames.Add("EDAUTO");
			columnnames.Add("EDFREQ");
			columnnames.Add("EDLIMIT");
			columnnames.Add("EDPER");
			columnnames.Add("EDSEQ");
			columnnames.Add("EDPYDED");
			columnnames.Add("EDYDED");
			columnnames.Add("EDPQDED");
			columnnames.Add("EDQDED");
			columnnames.Add("EDPMDED");
			columnnames.Add("EDMDED");
			columnnames.Add("EDTDED");
			columnnames.Add("EDBNKI");
			columnnames.Add("EDBNKA");
			columnnames.Add("EDATYPE");
			columnnames.Add("EDPNOTE");
			columnnames.Add("EDDATE");
			columnnames.Add("EDTITLE");

			// The sort, lock and limit maps are passed empty, exactly as in the plain read.
			Hashtable sortorder = new Hashtable();
			Hashtable lockinfo = new Hashtable();
			Hashtable limitspecs = new Hashtable();
			// recordsaffected is zeroed before the scan so the out parameter is set on every path.
			recordsaffected=0;
			DataTable dt = null;
			// This is the only difference from the plain read: the filter argument carries _RNF_ =
			// -1,-1, matching the WHERE text in the attribute, so the bridge selects rows by that
			// condition rather than returning the whole table.
			dt = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_DEDUCT"," _RNF_ = -1,-1 ",sortorder,lockinfo, columnnames, limitspecs, LockAction.None,"");
			// The filtered result is stored as the DataSet's first table.
			ds.Tables.Add(dt);
			if( dt != null )
			{
				// The sort is cleared just as in the plain read.
				ds.Tables[0].DefaultView.Sort = "";
				// recordsaffected reports the row count of the filtered scan, so it is 0 when the
				// table comes back with no rows.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}
		

    }
}
