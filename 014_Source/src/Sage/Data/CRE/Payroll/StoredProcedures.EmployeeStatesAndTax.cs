/*
 * Reads and locks rows of the employee state and employee tax tables through an IDataBridge, one
 * static wrapper per query recorded in its StoredProcedureOriginalQuery attribute. Every wrapper
 * follows the same path: reject a null connection, list the wanted columns in a StringCollection,
 * put any parameters in a Hashtable keyed by the names used in the filter text, call ExecuteScan
 * with a table name, filter and LockAction, then add the returned DataTable to a new DataSet. The
 * out parameter recordsaffected starts at 0 and becomes the row count of the returned table. The
 * wrappers share no state, so locking and unlocking are separate calls and the caller chooses the
 * order.
 */
namespace Sage.Data.CRE.Payroll
{
   public partial class StoredProcedures
   {
      /// <summary>
      /// The attributes restate the table, the column list and the query text that the method body
      /// acts on. A column added or removed has to change in the alias arrays, the column
      /// attribute, the query string and the StringCollection below together, or the metadata and
      /// the actual scan will describe different results.
      /// </summary>
      [Sage.LiveCode.CodeSpace.StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
      [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformation(new System.String[] { "EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN" }, new System.String[] { "EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN" }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" })]
      [Sage.LiveCode.CodeSpace.StoredProcedureColumns("EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN")]
      [Sage.LiveCode.CodeSpace.StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStatesTableStructure ")]
      [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStatesTableStructure () AS SELECT EMPID2, E2WORK2, E2FSTAT, E2PEX, E2TAXCD, E2TXCDA, E2TXCD3, E2TXDED, E2PERCR, E2PTCDT, E2PRCR, E2PYREG, E2YREG, E2PYOT, E2YOT, E2PYOP, E2YOP, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2PQREG, E2QREG, E2PQOT, E2QOT, E2PQOP, E2QOP, E2PQGRS, E2QGRS, E2PQRGH, E2QREGH, E2PQOTH, E2QOTH, E2PQDAY, E2QDAYS, E2PQWKS, E2QWKS, E2PMREG, E2MREG, E2PMOT, E2MOT, E2PMOP, E2MOP, E2PMGRS, E2MGRS, E2PMRGH, E2MREGH, E2PMOTH, E2MOTH, E2PMDAY, E2MDAYS, E2PMWKS, E2MWKS, E2USEFD, E2CPTAX, E2CYTAX, E2CPTXB, E2CYTXB, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPTXB, E2EYTXB, E2EPSUB, E2EYSUB, E2SPSSN FROM PRM_MASTER_EMPLOYEE_STATE WHERE _RNF_=-1,-1")]
      public static System.Data.DataSet spEmployeeStatesTableStructure(Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out System.Int32 recordsaffected)
      {
         // A null bridge fails at once with StoredProcedureException, before any DataSet is built,
         // so the caller gets no result and recordsaffected is never assigned on this path.
         if (dbconnection == null)
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
         // A new DataSet is built on every call, so each caller gets its own result object and no
         // DataSet is shared between calls.
         System.Data.DataSet dataset = new System.Data.DataSet();
         // The 73 column names are added in the same order as the SELECT list in the query
         // attribute, which keeps the two easy to compare when either one is edited.
         System.Collections.Specialized.StringCollection stringcollection = new System.Collections.Specialized.StringCollection();
         stringcollection.Add("EMPID2");
         stringcollection.Add("E2WORK2");
         stringcollection.Add("E2FSTAT");
         stringcollection.Add("E2PEX");
         stringcollection.Add("E2TAXCD");
         stringcollection.Add("E2TXCDA");
         stringcollection.Add("E2TXCD3");
         stringcollection.Add("E2TXDED");
         stringcollection.Add("E2PERCR");
         stringcollection.Add("E2PTCDT");
         stringcollection.Add("E2PRCR");
         stringcollection.Add("E2PYREG");
         stringcollection.Add("E2YREG");
         stringcollection.Add("E2PYOT");
         stringcollection.Add("E2YOT");
         stringcollection.Add("E2PYOP");
         stringcollection.Add("E2YOP");
         stringcollection.Add("E2PYGRS");
         stringcollection.Add("E2YGRS");
         stringcollection.Add("E2PYRGH");
         stringcollection.Add("E2YREGH");
         stringcollection.Add("E2PYOTH");
         stringcollection.Add("E2YOTH");
         stringcollection.Add("E2PYDAY");
         stringcollection.Add("E2YDAYS");
         stringcollection.Add("E2PYWKS");
         stringcollection.Add("E2YWKS");
         stringcollection.Add("E2PQREG");
         stringcollection.Add("E2QREG");
         stringcollection.Add("E2PQOT");
         stringcollection.Add("E2QOT");
         stringcollection.Add("E2PQOP");
         stringcollection.Add("E2QOP");
         stringcollection.Add("E2PQGRS");
         stringcollection.Add("E2QGRS");
         stringcollection.Add("E2PQRGH");
         stringcollection.Add("E2QREGH");
         stringcollection.Add("E2PQOTH");
         stringcollection.Add("E2QOTH");
         stringcollection.Add("E2PQDAY");
         stringcollection.Add("E2QDAYS");
         stringcollection.Add("E2PQWKS");
         stringcollection.Add("E2QWKS");
         stringcollection.Add("E2PMREG");
         stringcollection.Add("E2MREG");
         stringcollection.Add("E2PMOT");
         stringcollection.Add("E2MOT");
         stringcollection.Add("E2PMOP");
         stringcollection.Add("E2MOP");
         stringcollection.Add("E2PMGRS");
         stringcollection.Add("E2MGRS");
         stringcollection.Add("E2PMRGH");
         stringcollection.Add("E2MREGH");
         stringcollection.Add("E2PMOTH");
         stringcollection.Add("E2MOTH");
         stringcollection.Add("E2PMDAY");
         stringcollection.Add("E2MDAYS");
         stringcollection.Add("E2PMWKS");
         stringcollection.Add("E2MWKS");
         stringcollection.Add("E2USEFD");
         stringcollection.Add("E2CPTAX");
         stringcollection.Add("E2CYTAX");
         stringcollection.Add("E2CPTXB");
         stringcollection.Add("E2CYTXB");
         stringcollection.Add("E2CPSUB");
         stringcollection.Add("E2CYSUB");
         stringcollection.Add("E2EPTAX");
         stringcollection.Add("E2EYTAX");
         stringcollection.Add("E2EPTXB");
         stringcollection.Add("E2EYTXB");
         stringcollection.Add("E2EPSUB");
         stringcollection.Add("E2EYSUB");
         stringcollection.Add("E2SPSSN");
         // These three tables are passed to ExecuteScan in fixed positions. The first is where
         // named parameters go, as spEmployeeStateCountForEmployeeAndState shows by filling it. In
         // every wrapper here the other two stay empty.
         global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable1 = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable2 = new global::System.Collections.Hashtable();
         // recordsaffected is set before the scan, so it still holds 0 if ExecuteScan returns null
         // and the count step below is skipped.
         recordsaffected = 0;
         global::System.Data.DataTable datatable = null;
         // The filter text is passed exactly as the WHERE clause in the recorded query writes it.
         // DontLock asks for a read that takes no lock. The final argument is an empty string in
         // every wrapper in this class.
         datatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", " _RNF_ = -1,-1 ", hashtable, hashtable1, stringcollection, hashtable2, Sage.LiveCode.CodeSpace.LockAction.DontLock, "");
         // The scanned table is added before the null check. When it is not null it is the only
         // table in this new DataSet, so it becomes Tables[0], which the next lines index.
         dataset.Tables.Add(datatable);
         // The sort and count steps run only when the scan produced a table. Otherwise
         // recordsaffected keeps the 0 it was given above.
         if (datatable != null)
         {
            // An empty Sort string clears any sort expression on the default view, so the view
            // shows rows in the order the table holds them.
            dataset.Tables[0].DefaultView.Sort = "";
            // The row count of the scanned table becomes recordsaffected. For example, four rows
            // returned by the scan give recordsaffected = 4.
            recordsaffected = dataset.Tables[0].Rows.Count;
         }
         return dataset;
      }
      /// <summary>
      /// Requests no columns, no filter and no parameters, and passes UnLockOldStyle for
      /// PRM_MASTER_EMPLOYEE_STATE, matching the bare UNLOCK statement in its query attribute. The
      /// alias attribute carries empty column arrays for the same reason.
      /// </summary>
      [Sage.LiveCode.CodeSpace.StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
      [Sage.LiveCode.CodeSpace.StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStates_UNLOCK ")]
      [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformation(new System.String[] { }, new System.String[] { }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" })]
      [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStates_UNLOCK() AS UNLOCK PRM_MASTER_EMPLOYEE_STATE")]
      public static System.Data.DataSet spEmployeeStates_UNLOCK(Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out System.Int32 recordsaffected)
      {
         // The same null-connection guard as the other wrappers; it throws before any argument is
         // prepared for the bridge.
         if (dbconnection == null)
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
         System.Data.DataSet dataset = new System.Data.DataSet();
         // The column collection is left empty on purpose, because the unlock call selects
         // nothing.
         System.Collections.Specialized.StringCollection stringcollection = new System.Collections.Specialized.StringCollection();
         global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable1 = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable2 = new global::System.Collections.Hashtable();
         recordsaffected = 0;
         global::System.Data.DataTable datatable = null;
         // Compared with a plain read, only the LockAction is different in kind here. Both the
         // filter and the column list are empty strings or empty collections.
         datatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", "", hashtable, hashtable1, stringcollection, hashtable2, Sage.LiveCode.CodeSpace.LockAction.UnLockOldStyle, "");
         dataset.Tables.Add(datatable);
         if (datatable != null)
         {
            dataset.Tables[0].DefaultView.Sort = "";
            // recordsaffected reports however many rows the bridge's table holds for this call,
            // and stays 0 when no table comes back.
            recordsaffected = dataset.Tables[0].Rows.Count;
         }
         return dataset;
      }
      /// <summary>
      /// Reads only the E2WORK2 values of rows matching one employee ID and one state, records how
      /// many rows came back, then applies the COUNT aggregate to the DataSet before returning it.
      /// </summary>
      [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformation(new System.String[] { "E2WORK2" }, new System.String[] { "E2WORK2" }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" }, new System.String[] { "PRM_MASTER_EMPLOYEE_STATE" })]
      [Sage.LiveCode.CodeSpace.StoredProcedureColumns("E2WORK2")]
      [Sage.LiveCode.CodeSpace.StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
      [Sage.LiveCode.CodeSpace.StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStateCountForEmployeeAndState [!String:employeeID:Default:@employeeID], [!String:state:Default:@state]")]
      [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStateCountForEmployeeAndState (@employeeID System.String, @state System.String) AS SELECT COUNT(E2WORK2) FROM PRM_MASTER_EMPLOYEE_STATE WHERE EMPID2=@employeeID and E2WORK2=@state")]
      public static System.Data.DataSet spEmployeeStateCountForEmployeeAndState(System.String __paramemployeeID, System.String __paramstate, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out System.Int32 recordsaffected)
      {
         // The null bridge check comes first, so parameters are never packed when there is no
         // connection to send them to.
         if (dbconnection == null)
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
         System.Data.DataSet dataset = new System.Data.DataSet();
         System.Collections.Specialized.StringCollection stringcollection = new System.Collections.Specialized.StringCollection();
         // Only E2WORK2 is requested, the same column named inside COUNT(E2WORK2) in the recorded
         // query.
         stringcollection.Add("E2WORK2");
         global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
         // The key must be spelled exactly like the __paramemployeeID token in the filter string
         // passed to ExecuteScan; renaming one without the other breaks the link between value and
         // condition. The value is stored as passed, and Hashtable accepts null values.
         hashtable.Add(((System.Object)("__paramemployeeID")), ((System.Object)(__paramemployeeID)));
// The second key matches the __paramstate token in the filter. The two keys are fixed and
// distinct, so neither Add call can hit Hashtable's duplicate-key exception.
hashtable.Add(((System.Object)("__paramstate")), ((System.Object)(__paramstate)));
         global::System.Collections.Hashtable hashtable1 = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable2 = new global::System.Collections.Hashtable();
         recordsaffected = 0;
         global::System.Data.DataTable datatable = null;
         // Both conditions are joined with AND, so a row has to match the employee and the state
         // together. DontLock means the read takes no lock.
         datatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", " EMPID2 = __paramemployeeID   AND   E2WORK2 = __paramstate ", hashtable, hashtable1, stringcollection, hashtable2, Sage.LiveCode.CodeSpace.LockAction.DontLock, "");
         dataset.Tables.Add(datatable);
         if (datatable != null)
         {
            dataset.Tables[0].DefaultView.Sort = "";
            // The row count is taken before the aggregate runs, so recordsaffected is the number
            // of matching rows the scan returned. For example, two rows for that employee and
            // state give recordsaffected = 2, whatever the aggregate then leaves in the DataSet.
            recordsaffected = dataset.Tables[0].Rows.Count;
         }
         // Nothing is read from this call's result. The DataSet it is given is the one the method
         // returns, so any count it produces has to be read from the DataSet, not from
         // recordsaffected.
         Sage.LiveCode.CodeSpace.Aggregates.COUNT(dataset);
         return dataset;
      }
      /// <summary>
      /// Selects all 32 listed columns from every row of PRM_MASTER_EMPLOYEE_TAX. There is no
      /// filter and no lock, matching the plain SELECT in its query attribute.
      /// </summary>
      [Sage.LiveCode.CodeSpace.StoredProcedureColumns("ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW")]
      [Sage.LiveCode.CodeSpace.StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
      [Sage.LiveCode.CodeSpace.StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax ")]
      [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformation(new System.String[] { "ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW" }, new System.String[] { "ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW" }, new System.String[] { "PRM_MASTER_EMPLOYEE_TAX" }, new System.String[] { "PRM_MASTER_EMPLOYEE_TAX" })]
      [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTax () AS SELECT ETEMPID, ETLEV, ETTXID, ETAMETH, ETAAMT, ETFID, ETRECIP, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ, ETPQTAX, ETQTAX, ETPQTXB, ETQTXBL, ETPQSUB, ETQSUBJ, ETPMTAX, ETMTAX, ETPMTXB, ETMTXBL, ETPMSUB, ETMSUBJ, ETTTAX, ETTTXBL, ETTSUBJ, ETPQSUH, ETQSUIH, ETPQSUW, ETQSUIW FROM PRM_MASTER_EMPLOYEE_TAX")]
      public static System.Data.DataSet spEmployeeTax(Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out System.Int32 recordsaffected)
      {
         // Same guard as the other wrappers; it throws before the column list is built.
         if (dbconnection == null)
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
         System.Data.DataSet dataset = new System.Data.DataSet();
         // The 32 tax columns are added in SELECT-list order. spEmployeeTax_LOCK repeats this
         // exact list, so the two stay interchangeable in shape.
         System.Collections.Specialized.StringCollection stringcollection = new System.Collections.Specialized.StringCollection();
         stringcollection.Add("ETEMPID");
         stringcollection.Add("ETLEV");
         stringcollection.Add("ETTXID");
         stringcollection.Add("ETAMETH");
         stringcollection.Add("ETAAMT");
         stringcollection.Add("ETFID");
         stringcollection.Add("ETRECIP");
         stringcollection.Add("ETPYTAX");
         stringcollection.Add("ETYTAX");
         stringcollection.Add("ETPYTXB");
         stringcollection.Add("ETYTXBL");
         stringcollection.Add("ETPYSUB");
         stringcollection.Add("ETYSUBJ");
         stringcollection.Add("ETPQTAX");
         stringcollection.Add("ETQTAX");
         stringcollection.Add("ETPQTXB");
         stringcollection.Add("ETQTXBL");
         stringcollection.Add("ETPQSUB");
         stringcollection.Add("ETQSUBJ");
         stringcollection.Add("ETPMTAX");
         stringcollection.Add("ETMTAX");
         stringcollection.Add("ETPMTXB");
         stringcollection.Add("ETMTXBL");
         stringcollection.Add("ETPMSUB");
         stringcollection.Add("ETMSUBJ");
         stringcollection.Add("ETTTAX");
         stringcollection.Add("ETTTXBL");
         stringcollection.Add("ETTSUBJ");
         stringcollection.Add("ETPQSUH");
         stringcollection.Add("ETQSUIH");
         stringcollection.Add("ETPQSUW");
         stringcollection.Add("ETQSUIW");
         global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable1 = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable2 = new global::System.Collections.Hashtable();
         recordsaffected = 0;
         global::System.Data.DataTable datatable = null;
         // An empty filter matches the recorded query, which has no WHERE clause, so the whole
         // table is scanned. DontLock keeps this read from taking a lock.
         datatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_TAX", "", hashtable, hashtable1, stringcollection, hashtable2, Sage.LiveCode.CodeSpace.LockAction.DontLock, "");
         dataset.Tables.Add(datatable);
         if (datatable != null)
         {
            dataset.Tables[0].DefaultView.Sort = "";
            // With no filter, recordsaffected equals the number of rows the tax table returned.
            // For example, 10 tax rows give recordsaffected = 10.
            recordsaffected = dataset.Tables[0].Rows.Count;
         }
         return dataset;
      }
      /// <summary>
      /// Same table, same 32 columns and same empty filter as spEmployeeTax. Only the LockAction
      /// passed to ExecuteScan differs, matching the SELECT AND LOCK form of its recorded query.
      /// </summary>
      [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformation(new System.String[] { "ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW" }, new System.String[] { "ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW" }, new System.String[] { "PRM_MASTER_EMPLOYEE_TAX" }, new System.String[] { "PRM_MASTER_EMPLOYEE_TAX" })]
      [Sage.LiveCode.CodeSpace.StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
      [Sage.LiveCode.CodeSpace.StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax_LOCK ")]
      [Sage.LiveCode.CodeSpace.StoredProcedureColumns("ETEMPID", "ETLEV", "ETTXID", "ETAMETH", "ETAAMT", "ETFID", "ETRECIP", "ETPYTAX", "ETYTAX", "ETPYTXB", "ETYTXBL", "ETPYSUB", "ETYSUBJ", "ETPQTAX", "ETQTAX", "ETPQTXB", "ETQTXBL", "ETPQSUB", "ETQSUBJ", "ETPMTAX", "ETMTAX", "ETPMTXB", "ETMTXBL", "ETPMSUB", "ETMSUBJ", "ETTTAX", "ETTTXBL", "ETTSUBJ", "ETPQSUH", "ETQSUIH", "ETPQSUW", "ETQSUIW")]
      [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTax_LOCK () AS SELECT AND LOCK ETEMPID, ETLEV, ETTXID, ETAMETH, ETAAMT, ETFID, ETRECIP, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ, ETPQTAX, ETQTAX, ETPQTXB, ETQTXBL, ETPQSUB, ETQSUBJ, ETPMTAX, ETMTAX, ETPMTXB, ETMTXBL, ETPMSUB, ETMSUBJ, ETTTAX, ETTTXBL, ETTSUBJ, ETPQSUH, ETQSUIH, ETPQSUW, ETQSUIW FROM PRM_MASTER_EMPLOYEE_TAX")]
      public static System.Data.DataSet spEmployeeTax_LOCK(Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out System.Int32 recordsaffected)
      {
         // The null-connection guard runs before any lock is requested, so a null bridge cannot
         // leave a lock half taken.
         if (dbconnection == null)
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
         System.Data.DataSet dataset = new System.Data.DataSet();
         // This column list must stay identical to the one in spEmployeeTax, or the locked read
         // and the plain read will return tables of different shape.
         System.Collections.Specialized.StringCollection stringcollection = new System.Collections.Specialized.StringCollection();
         stringcollection.Add("ETEMPID");
         stringcollection.Add("ETLEV");
         stringcollection.Add("ETTXID");
         stringcollection.Add("ETAMETH");
         stringcollection.Add("ETAAMT");
         stringcollection.Add("ETFID");
         stringcollection.Add("ETRECIP");
         stringcollection.Add("ETPYTAX");
         stringcollection.Add("ETYTAX");
         stringcollection.Add("ETPYTXB");
         stringcollection.Add("ETYTXBL");
         stringcollection.Add("ETPYSUB");
         stringcollection.Add("ETYSUBJ");
         stringcollection.Add("ETPQTAX");
         stringcollection.Add("ETQTAX");
         stringcollection.Add("ETPQTXB");
         stringcollection.Add("ETQTXBL");
         stringcollection.Add("ETPQSUB");
         stringcollection.Add("ETQSUBJ");
         stringcollection.Add("ETPMTAX");
         stringcollection.Add("ETMTAX");
         stringcollection.Add("ETPMTXB");
         stringcollection.Add("ETMTXBL");
         stringcollection.Add("ETPMSUB");
         stringcollection.Add("ETMSUBJ");
         stringcollection.Add("ETTTAX");
         stringcollection.Add("ETTTXBL");
         stringcollection.Add("ETTSUBJ");
         stringcollection.Add("ETPQSUH");
         stringcollection.Add("ETQSUIH");
         stringcollection.Add("ETPQSUW");
         stringcollection.Add("ETQSUIW");
         global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable1 = new global::System.Collections.Hashtable();
         global::System.Collections.Hashtable hashtable2 = new global::System.Collections.Hashtable();
         recordsaffected = 0;
         global::System.Data.DataTable datatable = null;
         // LockAction.Lock with an empty filter covers every row scanned from the tax table.
         // Neither the filter nor the column list narrows what the lock request names.
         datatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_TAX", "", hashtable, hashtable1, stringcollection, hashtable2, Sage.LiveCode.CodeSpace.LockAction.Lock, "");
         dataset.Tables.Add(datatable);
         if (datatable != null)
         {
            dataset.Tables[0].DefaultView.Sort = "";
            // recordsaffected counts the rows returned under the lock request, the same way as in
            // the unlocked read.
            recordsaffected = dataset.Tables[0].Rows.Count;
         }
         // The method takes no step to release the lock, so the caller receives the rows and is
         // responsible for releasing the lock through a separate call.
         return dataset;
      }
   }
}
