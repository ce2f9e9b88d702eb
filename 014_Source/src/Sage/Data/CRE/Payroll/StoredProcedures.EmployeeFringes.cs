/*
 * Wraps four operations on payroll employee deduction and fringe tables as static methods on the
 * shared StoredProcedures partial class. Each method takes an IDataBridge connection and reports a
 * row count through an out parameter. Each one rejects a null connection with a
 * StoredProcedureException, packs column names and parameter values into name-keyed collections,
 * and hands them to the bridge: ExecuteScan for the two reads, and ExecuteNonQuery with an INSERT
 * or UPDATE QueryType for the two writes. Reads return a DataSet whose first table holds the
 * scanned rows; writes return the DataTable the bridge filled, or null when it has no columns. The
 * attributes on each method describe the same table, columns and query text that the body builds
 * by hand, and no state is shared between calls.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;

using Sage.LiveCode.CodeSpace;
using Sage.Data.CRE.Interfaces;

namespace Sage.Data.CRE.Payroll
{
 public partial class StoredProcedures
 {
    /// <summary>
    /// Counts the deduction rows one employee holds for one deduction id. The attributes name the
    /// table, the single EDDEDID column and the SELECT COUNT text that the body rebuilds by hand,
    /// so a change on one side belongs on the other too.
    /// </summary>
    [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_DEDUCT")]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductionCountForEmployeeAndDeductionId [!String:employeeID:Default:@employeeID], [!String:deductionID:Default:@deductionID]")]
    [StoredProcedureColumnsAttribute(new string[]{"EDDEDID"})]
    [StoredProcedureAliasInformationAttribute(new string[]{"EDDEDID"},new string[]{"EDDEDID"},new string[]{"PRM_MASTER_EMPLOYEE_DEDUCT"},new string[]{"PRM_MASTER_EMPLOYEE_DEDUCT"})]
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeDeductionCountForEmployeeAndDeductionId (@employeeID System.String, @deductionID System.String) AS SELECT COUNT(EDDEDID) FROM PRM_MASTER_EMPLOYEE_DEDUCT WHERE EDEMPID=@employeeID and EDDEDID=@deductionID")]
    public static DataSet spEmployeeDeductionCountForEmployeeAndDeductionId(string __paramemployeeID, string __paramdeductionID, IDataBridge dbconnection, out int recordsaffected) {
      // A null bridge fails at once with StoredProcedureException, before any collection is built
      // and before the out value is assigned.
      if(dbconnection==null){throw new StoredProcedureException("Bad Connection");}
    	DataSet storedProceduresDataSet = new DataSet();
      // Only EDDEDID is requested from the scan, the same column the attribute's COUNT runs over.
      StringCollection cols = new StringCollection();
cols.Add("EDDEDID");

      // The keys here are the same __param names written into the condition text passed to
      // ExecuteScan, so renaming a key without editing that text breaks the match between them.
      // Hashtable.Add throws on a duplicate key, so each name may appear once.
      Hashtable inputparams =  new Hashtable();
      inputparams.Add("__paramemployeeID", __paramemployeeID);
      inputparams.Add("__paramdeductionID", __paramdeductionID);

      // Both tables stay empty, so no ordering and no filtering is added beyond the condition
      // string.
      Hashtable orderby =  new Hashtable();
      Hashtable filter =  new Hashtable();

      // An out parameter must be assigned on every path that returns; zero stands unless the scan
      // yields a table.
      recordsaffected = 0;
      DataTable dt = null;
        // Scans PRM_MASTER_EMPLOYEE_DEDUCT with LockAction.NoLock, requiring both the employee id
        // and the deduction id to match, and adds the returned table as the DataSet's first table.
        dt = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_DEDUCT"," EDEMPID = __paramemployeeID   AND   EDDEDID = __paramdeductionID ",inputparams,orderby,cols,filter,LockAction.NoLock,"");      storedProceduresDataSet.Tables.Add(dt);
      // Rows are counted only when the scan produced a table; for an employee who holds that
      // deduction on two rows, recordsaffected becomes 2.
      if(dt!=null)
      {
        // An empty Sort string leaves the default view unsorted, so rows keep the order the scan
        // returned them in.
        storedProceduresDataSet.Tables[0].DefaultView.Sort = "" ;
        recordsaffected = storedProceduresDataSet.Tables[0].Rows.Count;
      }

      // Aggregates.COUNT is applied to the whole DataSet after recordsaffected has been taken, so
      // the out value reflects the scanned rows rather than anything this step produces.
      Aggregates.COUNT(storedProceduresDataSet);

      // The caller receives the DataSet as the aggregate step left it.
      return storedProceduresDataSet;
    }

    /// <summary>
    /// Reads every row of PRM_MASTER_EMPLOYEE_FRINGE, all 23 columns, with no parameters. The
    /// column attribute, the alias attribute and the body below list the same names in the same
    /// order.
    /// </summary>
    [StoredProcedureColumnsAttribute(new string[]{"EFEMPID", "EFFRGID", "EFCALC", "EFAMT", "EFFID", "EFAUTO", "EFFREQ", "EFLIMIT", "EFPER", "EFPYFRG", "EFYFRG", "EFPQFRG", "EFQFRG", "EFPMFRG", "EFMFRG", "EFTFRG", "EFPYBAS", "EFYBAS", "EFPQBAS", "EFQBAS", "EFPMBAS", "EFMBAS", "EFTBAS"})]
    [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_FRINGE")]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringes ")]
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringes () AS SELECT EFEMPID, EFFRGID, EFCALC, EFAMT, EFFID, EFAUTO, EFFREQ, EFLIMIT, EFPER, EFPYFRG, EFYFRG, EFPQFRG, EFQFRG, EFPMFRG, EFMFRG, EFTFRG, EFPYBAS, EFYBAS, EFPQBAS, EFQBAS, EFPMBAS, EFMBAS, EFTBAS FROM PRM_MASTER_EMPLOYEE_FRINGE")]
    [StoredProcedureAliasInformationAttribute(new string[]{"EFEMPID","EFFRGID","EFCALC","EFAMT","EFFID","EFAUTO","EFFREQ","EFLIMIT","EFPER","EFPYFRG","EFYFRG","EFPQFRG","EFQFRG","EFPMFRG","EFMFRG","EFTFRG","EFPYBAS","EFYBAS","EFPQBAS","EFQBAS","EFPMBAS","EFMBAS","EFTBAS"},new string[]{"EFEMPID","EFFRGID","EFCALC","EFAMT","EFFID","EFAUTO","EFFREQ","EFLIMIT","EFPER","EFPYFRG","EFYFRG","EFPQFRG","EFQFRG","EFPMFRG","EFMFRG","EFTFRG","EFPYBAS","EFYBAS","EFPQBAS","EFQBAS","EFPMBAS","EFMBAS","EFTBAS"},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"})]
    public static DataSet spEmployeeFringes(IDataBridge dbconnection, out int recordsaffected) {
      // Same null-connection guard as the deduction count.
      if(dbconnection==null){throw new StoredProcedureException("Bad Connection");}
    	DataSet storedProceduresDataSet = new DataSet();
      // The 23 requested columns, added in the order of the SELECT list in the query attribute.
      StringCollection cols = new StringCollection();
cols.Add("EFEMPID");
cols.Add("EFFRGID");
cols.Add("EFCALC");
cols.Add("EFAMT");
cols.Add("EFFID");
cols.Add("EFAUTO");
cols.Add("EFFREQ");
cols.Add("EFLIMIT");
cols.Add("EFPER");
cols.Add("EFPYFRG");
cols.Add("EFYFRG");
cols.Add("EFPQFRG");
cols.Add("EFQFRG");
cols.Add("EFPMFRG");
cols.Add("EFMFRG");
cols.Add("EFTFRG");
cols.Add("EFPYBAS");
cols.Add("EFYBAS");
cols.Add("EFPQBAS");
cols.Add("EFQBAS");
cols.Add("EFPMBAS");
cols.Add("EFMBAS");
cols.Add("EFTBAS");

      // No parameters are bound, matching the SQL text, which has no WHERE clause.
      Hashtable inputparams =  new Hashtable();

      Hashtable orderby =  new Hashtable();
      Hashtable filter =  new Hashtable();

      // Zero until a table comes back from the scan.
      recordsaffected = 0;
      DataTable dt = null;
        // An empty condition string scans the whole table with LockAction.NoLock; the result
        // becomes the DataSet's first table.
        dt = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_FRINGE","",inputparams,orderby,cols,filter,LockAction.NoLock,"");      storedProceduresDataSet.Tables.Add(dt);
      // recordsaffected becomes the total row count across all employees; for example, 150 fringe
      // rows gives 150.
      if(dt!=null)
      {
        storedProceduresDataSet.Tables[0].DefaultView.Sort = "" ;
        recordsaffected = storedProceduresDataSet.Tables[0].Rows.Count;
      }

      // Unlike the count method, no aggregate step runs, so the DataSet holds the raw rows.
      return storedProceduresDataSet;
    }

    /// <summary>
    /// Inserts one fringe row from 23 typed values. The alias attribute lists no columns, only the
    /// table name.
    /// </summary>
    [StoredProcedureAliasInformationAttribute(new string[]{},new string[]{},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"})]
    [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_FRINGE")]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringes_INSERT [!String:EFEMPID:Default:@EFEMPID], [!String:EFFRGID:Default:@EFFRGID], [!Int16:EFCALC:Default:@EFCALC], [!Double:EFAMT:Default:@EFAMT], [!String:EFFID:Default:@EFFID], [!Boolean:EFAUTO:Default:@EFAUTO], [!Int16:EFFREQ:Default:@EFFREQ], [!Double:EFLIMIT:Default:@EFLIMIT], [!Int16:EFPER:Default:@EFPER], [!Double:EFPYFRG:Default:@EFPYFRG], [!Double:EFYFRG:Default:@EFYFRG], [!Double:EFPQFRG:Default:@EFPQFRG], [!Double:EFQFRG:Default:@EFQFRG], [!Double:EFPMFRG:Default:@EFPMFRG], [!Double:EFMFRG:Default:@EFMFRG], [!Double:EFTFRG:Default:@EFTFRG], [!Double:EFPYBAS:Default:@EFPYBAS], [!Double:EFYBAS:Default:@EFYBAS], [!Double:EFPQBAS:Default:@EFPQBAS], [!Double:EFQBAS:Default:@EFQBAS], [!Double:EFPMBAS:Default:@EFPMBAS], [!Double:EFMBAS:Default:@EFMBAS], [!Double:EFTBAS:Default:@EFTBAS]")]
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringes_INSERT  (@EFEMPID System.String, @EFFRGID System.String, @EFCALC System.Int16, @EFAMT System.Double, @EFFID System.String, @EFAUTO System.Boolean, @EFFREQ System.Int16, @EFLIMIT System.Double, @EFPER System.Int16, @EFPYFRG System.Double, @EFYFRG System.Double, @EFPQFRG System.Double, @EFQFRG System.Double, @EFPMFRG System.Double, @EFMFRG System.Double, @EFTFRG System.Double, @EFPYBAS System.Double, @EFYBAS System.Double, @EFPQBAS System.Double, @EFQBAS System.Double, @EFPMBAS System.Double, @EFMBAS System.Double, @EFTBAS System.Double) AS INSERT INTO PRM_MASTER_EMPLOYEE_FRINGE (EFEMPID, EFFRGID, EFCALC, EFAMT, EFFID, EFAUTO, EFFREQ, EFLIMIT, EFPER, EFPYFRG, EFYFRG, EFPQFRG, EFQFRG, EFPMFRG, EFMFRG, EFTFRG, EFPYBAS, EFYBAS, EFPQBAS, EFQBAS, EFPMBAS, EFMBAS, EFTBAS) VALUES                                 (@EFEMPID, @EFFRGID, @EFCALC, @EFAMT, @EFFID, @EFAUTO, @EFFREQ, @EFLIMIT, @EFPER, @EFPYFRG, @EFYFRG, @EFPQFRG, @EFQFRG, @EFPMFRG, @EFMFRG, @EFTFRG, @EFPYBAS, @EFYBAS, @EFPQBAS, @EFQBAS, @EFPMBAS, @EFMBAS, @EFTBAS)")]
    public static DataTable spEmployeeFringes_INSERT(string __paramEFEMPID, string __paramEFFRGID, short __paramEFCALC, double __paramEFAMT, string __paramEFFID, bool __paramEFAUTO, short __paramEFFREQ, double __paramEFLIMIT, short __paramEFPER, double __paramEFPYFRG, double __paramEFYFRG, double __paramEFPQFRG, double __paramEFQFRG, double __paramEFPMFRG, double __paramEFMFRG, double __paramEFTFRG, double __paramEFPYBAS, double __paramEFYBAS, double __paramEFPQBAS, double __paramEFQBAS, double __paramEFPMBAS, double __paramEFMBAS, double __paramEFTBAS, IDataBridge dbconnection, out int recordsaffected) {
      // Same null-connection guard; nothing reaches the bridge without a connection.
      if(dbconnection==null){throw new StoredProcedureException("Bad Connection");}
    	// Assigned first so the out parameter is set; ExecuteNonQuery then writes it again through
    	// its own out parameter.
    	recordsaffected = 0;

      // Maps column name to value for the new row. Values are boxed as object, so each keeps its
      // C# type: shorts as Int16, the flag as Boolean and amounts as Double, matching the types in
      // the call attribute. The (double) casts change nothing, because those parameters are
      // already double.
      Hashtable cols =  new Hashtable();
cols.Add("EFEMPID", __paramEFEMPID);
cols.Add("EFFRGID", __paramEFFRGID);
cols.Add("EFCALC", __paramEFCALC);
cols.Add("EFAMT", (double) __paramEFAMT);
cols.Add("EFFID", __paramEFFID);
cols.Add("EFAUTO", __paramEFAUTO);
cols.Add("EFFREQ", __paramEFFREQ);
cols.Add("EFLIMIT", (double) __paramEFLIMIT);
cols.Add("EFPER", __paramEFPER);
cols.Add("EFPYFRG", (double) __paramEFPYFRG);
cols.Add("EFYFRG", (double) __paramEFYFRG);
cols.Add("EFPQFRG", (double) __paramEFPQFRG);
cols.Add("EFQFRG", (double) __paramEFQFRG);
cols.Add("EFPMFRG", (double) __paramEFPMFRG);
cols.Add("EFMFRG", (double) __paramEFMFRG);
cols.Add("EFTFRG", (double) __paramEFTFRG);
cols.Add("EFPYBAS", (double) __paramEFPYBAS);
cols.Add("EFYBAS", (double) __paramEFYBAS);
cols.Add("EFPQBAS", (double) __paramEFPQBAS);
cols.Add("EFQBAS", (double) __paramEFQBAS);
cols.Add("EFPMBAS", (double) __paramEFPMBAS);
cols.Add("EFMBAS", (double) __paramEFMBAS);
cols.Add("EFTBAS", (double) __paramEFTBAS);

      // The same 23 values again under __param names. The insert passes an empty condition, so no
      // condition text refers to them, but the bridge receives them alongside cols.
      Hashtable inputparams =  new Hashtable();
      inputparams.Add("__paramEFEMPID", __paramEFEMPID);
      inputparams.Add("__paramEFFRGID", __paramEFFRGID);
      inputparams.Add("__paramEFCALC", __paramEFCALC);
      inputparams.Add("__paramEFAMT", __paramEFAMT);
      inputparams.Add("__paramEFFID", __paramEFFID);
      inputparams.Add("__paramEFAUTO", __paramEFAUTO);
      inputparams.Add("__paramEFFREQ", __paramEFFREQ);
      inputparams.Add("__paramEFLIMIT", __paramEFLIMIT);
      inputparams.Add("__paramEFPER", __paramEFPER);
      inputparams.Add("__paramEFPYFRG", __paramEFPYFRG);
      inputparams.Add("__paramEFYFRG", __paramEFYFRG);
      inputparams.Add("__paramEFPQFRG", __paramEFPQFRG);
      inputparams.Add("__paramEFQFRG", __paramEFQFRG);
      inputparams.Add("__paramEFPMFRG", __paramEFPMFRG);
      inputparams.Add("__paramEFMFRG", __paramEFMFRG);
      inputparams.Add("__paramEFTFRG", __paramEFTFRG);
      inputparams.Add("__paramEFPYBAS", __paramEFPYBAS);
      inputparams.Add("__paramEFYBAS", __paramEFYBAS);
      inputparams.Add("__paramEFPQBAS", __paramEFPQBAS);
      inputparams.Add("__paramEFQBAS", __paramEFQBAS);
      inputparams.Add("__paramEFPMBAS", __paramEFPMBAS);
      inputparams.Add("__paramEFMBAS", __paramEFMBAS);
      inputparams.Add("__paramEFTBAS", __paramEFTBAS);

      // A fresh table with no columns is handed to the bridge, and its column count afterwards
      // decides the return value.
      DataTable dt = new DataTable();
      // recordsaffected is taken from the bridge's out parameter and replaces the zero set above.
      dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_FRINGE","",inputparams,cols,QueryType.INSERT,dt,out recordsaffected);
			// Returns the table only if the bridge gave it at least one column; otherwise the
			// caller gets null and must check for it before reading the result.
			if(dt.Columns.Count > 0)
			{
				return dt;
			}
			else
			{
				return null;
			}
    }
    /// <summary>
    /// Updates one fringe row, taking every column twice: the new value and the value the row held
    /// when it was read. The second query attribute continues the first one's text, which breaks
    /// inside a parameter name, so the two read as one statement and should be edited together.
    /// </summary>
    [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_FRINGE")]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringes_UPDATE [!String:EFEMPID:Default:@EFEMPID], [!String:EFEMPID:Original:@Original_EFEMPID], [!String:EFFRGID:Default:@EFFRGID], [!String:EFFRGID:Original:@Original_EFFRGID], [!Int16:EFCALC:Default:@EFCALC], [!Int16:EFCALC:Original:@Original_EFCALC], [!Double:EFAMT:Default:@EFAMT], [!Double:EFAMT:Original:@Original_EFAMT], [!String:EFFID:Default:@EFFID], [!String:EFFID:Original:@Original_EFFID], [!Boolean:EFAUTO:Default:@EFAUTO], [!Boolean:EFAUTO:Original:@Original_EFAUTO], [!Int16:EFFREQ:Default:@EFFREQ], [!Int16:EFFREQ:Original:@Original_EFFREQ], [!Double:EFLIMIT:Default:@EFLIMIT], [!Double:EFLIMIT:Original:@Original_EFLIMIT], [!Int16:EFPER:Default:@EFPER], [!Int16:EFPER:Original:@Original_EFPER], [!Double:EFPYFRG:Default:@EFPYFRG], [!Double:EFPYFRG:Original:@Original_EFPYFRG], [!Double:EFYFRG:Default:@EFYFRG], [!Double:EFYFRG:Original:@Original_EFYFRG], [!Double:EFPQFRG:Default:@EFPQFRG], [!Double:EFPQFRG:Original:@Original_EFPQFRG], [!Double:EFQFRG:Default:@EFQFRG], [!Double:EFQFRG:Original:@Original_EFQFRG], [!Double:EFPMFRG:Default:@EFPMFRG], [!Double:EFPMFRG:Original:@Original_EFPMFRG], [!Double:EFMFRG:Default:@EFMFRG], [!Double:EFMFRG:Original:@Original_EFMFRG], [!Double:EFTFRG:Default:@EFTFRG], [!Double:EFTFRG:Original:@Original_EFTFRG], [!Double:EFPYBAS:Default:@EFPYBAS], [!Double:EFPYBAS:Original:@Original_EFPYBAS], [!Double:EFYBAS:Default:@EFYBAS], [!Double:EFYBAS:Original:@Original_EFYBAS], [!Double:EFPQBAS:Default:@EFPQBAS], [!Double:EFPQBAS:Original:@Original_EFPQBAS], [!Double:EFQBAS:Default:@EFQBAS], [!Double:EFQBAS:Original:@Original_EFQBAS], [!Double:EFPMBAS:Default:@EFPMBAS], [!Double:EFPMBAS:Original:@Original_EFPMBAS], [!Double:EFMBAS:Default:@EFMBAS], [!Double:EFMBAS:Original:@Original_EFMBAS], [!Double:EFTBAS:Default:@EFTBAS], [!Double:EFTBAS:Original:@Original_EFTBAS]")]
    [StoredProcedureAliasInformationAttribute(new string[]{},new string[]{},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"},new string[]{"PRM_MASTER_EMPLOYEE_FRINGE"})]
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringes_UPDATE  (@EFEMPID System.String, @Original_EFEMPID System.String, @EFFRGID System.String, @Original_EFFRGID System.String, @EFCALC System.Int16, @Original_EFCALC System.Int16, @EFAMT System.Double, @Original_EFAMT System.Double, @EFFID System.String, @Original_EFFID System.String, @EFAUTO System.Boolean, @Original_EFAUTO System.Boolean, @EFFREQ System.Int16, @Original_EFFREQ System.Int16, @EFLIMIT System.Double, @Original_EFLIMIT System.Double, @EFPER System.Int16, @Original_EFPER System.Int16, @EFPYFRG System.Double, @Original_EFPYFRG System.Double, @EFYFRG System.Double, @Original_EFYFRG System.Double, @EFPQFRG System.Double, @Original_EFPQFRG System.Double, @EFQFRG System.Double, @Original_EFQFRG System.Double, @EFPMFRG System.Double, @Original_EFPMFRG System.Double, @EFMFRG System.Double, @Original_EFMFRG System.Double, @EFTFRG System.Double, @Original_EFTFRG System.Double, @EFPYBAS System.Double, @Original_EFPYBAS System.Double, @EFYBAS System.Double, @Original_EFYBAS System.Double, @EFPQBAS System.Double, @Original_EFPQBAS System.Double, @EFQBAS System.Double, @Original_EFQBAS System.Double, @EFPMBAS System.Double, @Original_EFPMBAS System.Double, @EFMBAS System.Double, @Original_EFMBAS System.Double, @EFTBAS System.Double, @Original_EFTBAS System.Double) AS UPDATE PRM_MASTER_EMPLOYEE_FRINGE SET                                     EFEMPID=@EFEMPID, EFFRGID=@EFFRGID, EFCALC=@EFCALC, EFAMT=@EFAMT, EFFID=@EFFID, EFAUTO=@EFAUTO, EFFREQ=@EFFREQ, EFLIMIT=@EFLIMIT, EFPER=@EFPER, EFPYFRG=@EFPYFRG, EFYFRG=@EFYFRG, EFPQFRG=@EFPQFRG, EFQFRG=@EFQFRG, EFPMFRG=@EFPMFRG, EFMFRG=@EFMFRG, EFTFRG=@EFTFRG, EFPYBAS=@EFPYBAS, EFYBAS=@EFYBAS, EFPQBAS=@EFPQBAS, EFQBAS=@EFQBAS, EFPMBAS=@EFPMBAS, EFMBAS=@EFMBAS, EFTBAS=@EFTBAS WHERE                                   EFEMPID=@Original_EFEMPID and EFFRGID=@Original_EFFRGID and EFCALC=@Original_EFCALC and EFAMT=@Original_EFAMT and EFFID=@Original_EFFID and EFAUTO=@Original_EFAUTO and EFFREQ=@Original_EF")]
    [StoredProcedureOriginalQueryAttribute("FREQ and EFLIMIT=@Original_EFLIMIT and EFPER=@Original_EFPER and EFPYFRG=@Original_EFPYFRG and EFYFRG=@Original_EFYFRG and EFPQFRG=@Original_EFPQFRG and EFQFRG=@Original_EFQFRG and EFPMFRG=@Original_EFPMFRG and EFMFRG=@Original_EFMFRG and EFTFRG=@Original_EFTFRG and EFPYBAS=@Original_EFPYBAS and EFYBAS=@Original_EFYBAS and EFPQBAS=@Original_EFPQBAS and EFQBAS=@Original_EFQBAS and EFPMBAS=@Original_EFPMBAS and EFMBAS=@Original_EFMBAS and EFTBAS=@Original_EFTBAS")]
    public static DataTable spEmployeeFringes_UPDATE(string __paramEFEMPID, string __paramOriginal_EFEMPID, string __paramEFFRGID, string __paramOriginal_EFFRGID, short __paramEFCALC, short __paramOriginal_EFCALC, double __paramEFAMT, double __paramOriginal_EFAMT, string __paramEFFID, string __paramOriginal_EFFID, bool __paramEFAUTO, bool __paramOriginal_EFAUTO, short __paramEFFREQ, short __paramOriginal_EFFREQ, double __paramEFLIMIT, double __paramOriginal_EFLIMIT, short __paramEFPER, short __paramOriginal_EFPER, double __paramEFPYFRG, double __paramOriginal_EFPYFRG, double __paramEFYFRG, double __paramOriginal_EFYFRG, double __paramEFPQFRG, double __paramOriginal_EFPQFRG, double __paramEFQFRG, double __paramOriginal_EFQFRG, double __paramEFPMFRG, double __paramOriginal_EFPMFRG, double __paramEFMFRG, double __paramOriginal_EFMFRG, double __paramEFTFRG, double __paramOriginal_EFTFRG, double __paramEFPYBAS, double __paramOriginal_EFPYBAS, double __paramEFYBAS, double __paramOriginal_EFYBAS, double __paramEFPQBAS, double __paramOriginal_EFPQBAS, double __paramEFQBAS, double __paramOriginal_EFQBAS, double __paramEFPMBAS, double __paramOriginal_EFPMBAS, double __paramEFMBAS, double __paramOriginal_EFMBAS, double __paramEFTBAS, double __paramOriginal_EFTBAS, IDataBridge dbconnection, out int recordsaffected) {
      // Same null-connection guard as the other three methods.
      if(dbconnection==null){throw new StoredProcedureException("Bad Connection");}
    	// Assigned before the call so the out parameter is set even though the bridge overwrites
    	// it.
    	recordsaffected = 0;

      // Holds new values only, for the 23 columns the update writes; the Original_ values go into
      // inputparams, not here.
      Hashtable cols =  new Hashtable();
cols.Add("EFEMPID", __paramEFEMPID);
cols.Add("EFFRGID", __paramEFFRGID);
cols.Add("EFCALC", __paramEFCALC);
cols.Add("EFAMT", (double) __paramEFAMT);
cols.Add("EFFID", __paramEFFID);
cols.Add("EFAUTO", __paramEFAUTO);
cols.Add("EFFREQ", __paramEFFREQ);
cols.Add("EFLIMIT", (double) __paramEFLIMIT);
cols.Add("EFPER", __paramEFPER);
cols.Add("EFPYFRG", (double) __paramEFPYFRG);
cols.Add("EFYFRG", (double) __paramEFYFRG);
cols.Add("EFPQFRG", (double) __paramEFPQFRG);
cols.Add("EFQFRG", (double) __paramEFQFRG);
cols.Add("EFPMFRG", (double) __paramEFPMFRG);
cols.Add("EFMFRG", (double) __paramEFMFRG);
cols.Add("EFTFRG", (double) __paramEFTFRG);
cols.Add("EFPYBAS", (double) __paramEFPYBAS);
cols.Add("EFYBAS", (double) __paramEFYBAS);
cols.Add("EFPQBAS", (double) __paramEFPQBAS);
cols.Add("EFQBAS", (double) __paramEFQBAS);
cols.Add("EFPMBAS", (double) __paramEFPMBAS);
cols.Add("EFMBAS", (double) __paramEFMBAS);
cols.Add("EFTBAS", (double) __paramEFTBAS);

      // Holds 46 entries: each column's new value followed by its Original_ value, in parameter
      // order. Only the Original_ keys are named in the condition text below, and Hashtable.Add
      // would throw if any name were repeated.
      Hashtable inputparams =  new Hashtable();
      inputparams.Add("__paramEFEMPID", __paramEFEMPID);
      inputparams.Add("__paramOriginal_EFEMPID", __paramOriginal_EFEMPID);
      inputparams.Add("__paramEFFRGID", __paramEFFRGID);
      inputparams.Add("__paramOriginal_EFFRGID", __paramOriginal_EFFRGID);
      inputparams.Add("__paramEFCALC", __paramEFCALC);
      inputparams.Add("__paramOriginal_EFCALC", __paramOriginal_EFCALC);
      inputparams.Add("__paramEFAMT", __paramEFAMT);
      inputparams.Add("__paramOriginal_EFAMT", __paramOriginal_EFAMT);
      inputparams.Add("__paramEFFID", __paramEFFID);
      inputparams.Add("__paramOriginal_EFFID", __paramOriginal_EFFID);
      inputparams.Add("__paramEFAUTO", __paramEFAUTO);
      inputparams.Add("__paramOriginal_EFAUTO", __paramOriginal_EFAUTO);
      inputparams.Add("__paramEFFREQ", __paramEFFREQ);
      inputparams.Add("__paramOriginal_EFFREQ", __paramOriginal_EFFREQ);
      inputparams.Add("__paramEFLIMIT", __paramEFLIMIT);
      inputparams.Add("__paramOriginal_EFLIMIT", __paramOriginal_EFLIMIT);
      inputparams.Add("__paramEFPER", __paramEFPER);
      inputparams.Add("__paramOriginal_EFPER", __paramOriginal_EFPER);
      inputparams.Add("__paramEFPYFRG", __paramEFPYFRG);
      inputparams.Add("__paramOriginal_EFPYFRG", __paramOriginal_EFPYFRG);
      inputparams.Add("__paramEFYFRG", __paramEFYFRG);
      inputparams.Add("__paramOriginal_EFYFRG", __paramOriginal_EFYFRG);
      inputparams.Add("__paramEFPQFRG", __paramEFPQFRG);
      inputparams.Add("__paramOriginal_EFPQFRG", __paramOriginal_EFPQFRG);
      inputparams.Add("__paramEFQFRG", __paramEFQFRG);
      inputparams.Add("__paramOriginal_EFQFRG", __paramOriginal_EFQFRG);
      inputparams.Add("__paramEFPMFRG", __paramEFPMFRG);
      inputparams.Add("__paramOriginal_EFPMFRG", __paramOriginal_EFPMFRG);
      inputparams.Add("__paramEFMFRG", __paramEFMFRG);
      inputparams.Add("__paramOriginal_EFMFRG", __paramOriginal_EFMFRG);
      inputparams.Add("__paramEFTFRG", __paramEFTFRG);
      inputparams.Add("__paramOriginal_EFTFRG", __paramOriginal_EFTFRG);
      inputparams.Add("__paramEFPYBAS", __paramEFPYBAS);
      inputparams.Add("__paramOriginal_EFPYBAS", __paramOriginal_EFPYBAS);
      inputparams.Add("__paramEFYBAS", __paramEFYBAS);
      inputparams.Add("__paramOriginal_EFYBAS", __paramOriginal_EFYBAS);
      inputparams.Add("__paramEFPQBAS", __paramEFPQBAS);
      inputparams.Add("__paramOriginal_EFPQBAS", __paramOriginal_EFPQBAS);
      inputparams.Add("__paramEFQBAS", __paramEFQBAS);
      inputparams.Add("__paramOriginal_EFQBAS", __paramOriginal_EFQBAS);
      inputparams.Add("__paramEFPMBAS", __paramEFPMBAS);
      inputparams.Add("__paramOriginal_EFPMBAS", __paramOriginal_EFPMBAS);
      inputparams.Add("__paramEFMBAS", __paramEFMBAS);
      inputparams.Add("__paramOriginal_EFMBAS", __paramOriginal_EFMBAS);
      inputparams.Add("__paramEFTBAS", __paramEFTBAS);
      inputparams.Add("__paramOriginal_EFTBAS", __paramOriginal_EFTBAS);

      // As with the insert, an empty table whose column count after the call picks the return
      // value.
      DataTable dt = new DataTable();
      // The condition requires all 23 columns to equal their Original_ values, so a row is matched
      // only while it still holds exactly what the caller read. For example, reading EFAMT as
      // 125.5 and passing it back as Original_EFAMT matches only while the stored amount is still
      // 125.5; if any column has changed, that row is not updated.
      dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_FRINGE"," EFEMPID = __paramOriginal_EFEMPID   AND   EFFRGID = __paramOriginal_EFFRGID   AND   EFCALC = __paramOriginal_EFCALC   AND   EFAMT = __paramOriginal_EFAMT   AND   EFFID = __paramOriginal_EFFID   AND   EFAUTO = __paramOriginal_EFAUTO   AND   EFFREQ = __paramOriginal_EFFREQ   AND   EFLIMIT = __paramOriginal_EFLIMIT   AND   EFPER = __paramOriginal_EFPER   AND   EFPYFRG = __paramOriginal_EFPYFRG   AND   EFYFRG = __paramOriginal_EFYFRG   AND   EFPQFRG = __paramOriginal_EFPQFRG   AND   EFQFRG = __paramOriginal_EFQFRG   AND   EFPMFRG = __paramOriginal_EFPMFRG   AND   EFMFRG = __paramOriginal_EFMFRG   AND   EFTFRG = __paramOriginal_EFTFRG   AND   EFPYBAS = __paramOriginal_EFPYBAS   AND   EFYBAS = __paramOriginal_EFYBAS   AND   EFPQBAS = __paramOriginal_EFPQBAS   AND   EFQBAS = __paramOriginal_EFQBAS   AND   EFPMBAS = __paramOriginal_EFPMBAS   AND   EFMBAS = __paramOriginal_EFMBAS   AND   EFTBAS = __paramOriginal_EFTBAS ",inputparams,cols,QueryType.UPDATE,dt,out recordsaffected);
			// Same return rule as the insert: the filled table when the bridge added columns,
			// otherwise null.
			if(dt.Columns.Count > 0)
			{
				return dt;
			}
			else
			{
				return null;
			}
    }
 }
}
