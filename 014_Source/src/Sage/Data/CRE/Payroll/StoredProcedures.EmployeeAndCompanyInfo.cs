/*
 * Runs payroll and company lookups, plus one payroll-control update, by turning each query in a
 * method's attributes into calls on an IDataBridge instead of running SQL. Each read method fills
 * a column list and a Hashtable of named parameters, passes them to ExecuteScan, wraps the
 * returned DataTable as the only table of a new DataSet, and reports its row count through
 * recordsaffected. Most read methods take a table name as their only parameter and pass a
 * placeholder key as the table argument. The write method passes column values to ExecuteNonQuery.
 * The methods share no state and never call each other, so the order of calls does not matter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Specialized;
using System.Collections;
using Sage.LiveCode.CodeSpace;
using Sage.Data.CRE.Common;
using Sage.Data.CRE.Interfaces;
namespace Sage.Data.CRE.Payroll {
	public partial class StoredProcedures {

		/// <summary>
		/// Looks up tax rows whose TXID equals taxID, selecting the 25 columns named in the
		/// attributes from PRX_TAX_TAX. This is the only read method here that sends a non-empty
		/// filter to the bridge.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxByTaxID [!String:taxID:Default:@taxID]")]
		[StoredProcedureAliasInformation(new string[]{"TXID","TXDESC","TXLEV","TXTYPE","TXLTYPE","TXTBL","TXEMPLR","TXCOMP","TXDGL","TXDJC","TXDEQ","TXDBL","TXCRACT","TXDRACT","TXPHASE","TXCAT","TXCOST","TXSUPP","TXSUPF","TXPDESC","TXPCT","TXLIM","TXFID","TXEFF","TXCALC"}, new string[]{"TXID","TXDESC","TXLEV","TXTYPE","TXLTYPE","TXTBL","TXEMPLR","TXCOMP","TXDGL","TXDJC","TXDEQ","TXDBL","TXCRACT","TXDRACT","TXPHASE","TXCAT","TXCOST","TXSUPP","TXSUPF","TXPDESC","TXPCT","TXLIM","TXFID","TXEFF","TXCALC"}, new string[]{"PRX_TAX_TAX"},new string[]{"PRX_TAX_TAX"})]
		[StoredProcedureColumns(new string[] {"TXID","TXDESC","TXLEV","TXTYPE","TXLTYPE","TXTBL","TXEMPLR","TXCOMP","TXDGL","TXDJC","TXDEQ","TXDBL","TXCRACT","TXDRACT","TXPHASE","TXCAT","TXCOST","TXSUPP","TXSUPF","TXPDESC","TXPCT","TXLIM","TXFID","TXEFF","TXCALC"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetTaxByTaxID (@taxID System.String) AS SELECT TXID, TXDESC, TXLEV, TXTYPE, TXLTYPE, TXTBL, TXEMPLR, TXCOMP, TXDGL, TXDJC, TXDEQ, TXDBL, TXCRACT, TXDRACT, TXPHASE, TXCAT, TXCOST, TXSUPP, TXSUPF, TXPDESC, TXPCT, TXLIM, TXFID, TXEFF, TXCALC FROM PRX_TAX_TAX WHERE TXID=@taxID")]
		[StoredProcedureTableName("PRX_TAX_TAX")]
		public static DataSet spGetTaxByTaxID(String __paramtaxID , IDataBridge dbconnection, out Int32 recordsaffected) {
			// A null bridge fails at once with StoredProcedureException, before recordsaffected is
			// assigned or any DataSet is built.
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			// A new DataSet is built on every call, so the returned object is never shared between
			// callers.
			DataSet dataSet = new DataSet();


			

				// These names, in this order, match the StoredProcedureColumns and alias
				// attributes above. Adding or removing a column means changing those attributes
				// too.
				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("TXID");
				__selectcolumn.Add("TXDESC");
				__selectcolumn.Add("TXLEV");
				__selectcolumn.Add("TXTYPE");
				__selectcolumn.Add("TXLTYPE");
				__selectcolumn.Add("TXTBL");
				__selectcolumn.Add("TXEMPLR");
				__selectcolumn.Add("TXCOMP");
				__selectcolumn.Add("TXDGL");
				__selectcolumn.Add("TXDJC");
				__selectcolumn.Add("TXDEQ");
				__selectcolumn.Add("TXDBL");
				__selectcolumn.Add("TXCRACT");
				__selectcolumn.Add("TXDRACT");
				__selectcolumn.Add("TXPHASE");
				__selectcolumn.Add("TXCAT");
				__selectcolumn.Add("TXCOST");
				__selectcolumn.Add("TXSUPP");
				__selectcolumn.Add("TXSUPF");
				__selectcolumn.Add("TXPDESC");
				__selectcolumn.Add("TXPCT");
				__selectcolumn.Add("TXLIM");
				__selectcolumn.Add("TXFID");
				__selectcolumn.Add("TXEFF");
				__selectcolumn.Add("TXCALC");
				// Named parameters for the filter string. The key is the exact token used in the
				// filter text, so the two strings must stay in step.
				Hashtable inputKeyValue = new Hashtable();
			
				// For example, a taxID of "X" gives the entry {"__paramtaxID": "X"}, and the
				// filter " TXID = __paramtaxID " refers to it by that key. Renaming either string
				// alone breaks that link.
				inputKeyValue.Add("__paramtaxID" ,__paramtaxID);
				// The join map and the advanced-parameter map are both passed empty.
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				// C# requires an out parameter to be assigned on every normal return path. The
				// count is only set inside the if below, so this zero is what makes the method
				// compile.
				recordsaffected = 0;
				DataTable table=null;
				// The filter is the WHERE clause of the original query, written with the parameter
				// key in place of @taxID. The result is cast to DataTable, so the bridge must
				// return that type for this line to succeed.
				table = (DataTable)dbconnection.ExecuteScan("PRX_TAX_TAX"," TXID = __paramtaxID " ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				// The scan result becomes Tables[0], which the lines below and callers index
				// directly.
				dataSet.Tables.Add(table);
				if(table != null){
					// An empty Sort string means the default view applies no ordering, so the view
					// keeps the table's row order.
					dataSet.Tables[0].DefaultView.Sort = "";
					// For a read, recordsaffected is the number of rows returned. A TXID matching
					// two rows gives 2.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			// Callers get the DataSet, not the bare table. The rows are in Tables[0].
			return dataSet;
		}
		

		/// <summary>
		/// Reads LASTBAT from the payroll controls table. There is no parameter and no filter, so
		/// every row the bridge returns is included.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch ")]
		[StoredProcedureAliasInformation(new string[]{"LASTBAT"}, new string[]{"LASTBAT"}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"},new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
		[StoredProcedureColumns(new string[] {"LASTBAT"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spLastPRBatch() AS SELECT LASTBAT FROM PRM_MASTER_PAYROLL_CONTROLS")]
		[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
		public static DataSet spLastPRBatch(IDataBridge dbconnection, out Int32 recordsaffected) {
			// Same connection guard as every method here: a null bridge throws before any work.
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				// This single column matches the StoredProcedureColumns attribute.
				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("LASTBAT");
				// The parameter map stays empty because the query has no parameters, but the
				// bridge call still needs an instance.
				Hashtable inputKeyValue = new Hashtable();
			
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				// Assigned up front because the count below is set only conditionally, and an out
				// parameter must be set on every path.
				recordsaffected = 0;
				DataTable table=null;
				// An empty filter string stands for the original query having no WHERE clause.
				table = (DataTable)dbconnection.ExecuteScan("PRM_MASTER_PAYROLL_CONTROLS","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// The row count of the controls table. One stored row gives 1.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Writes one LASTBAT value through the bridge's update path. This is the only method here
		/// that changes data.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch_UPDATE [!String:LASTBAT:Default:@LASTBAT]")]
		[StoredProcedureAliasInformation(new string[]{} , new string[]{}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"},new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spLastPRBatch_UPDATE(@LASTBAT String) AS UPDATE PRM_MASTER_PAYROLL_CONTROLS SET    LASTBAT=@LASTBAT")]
		[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
		public static DataTable spLastPRBatch_UPDATE(String __paramLASTBAT , IDataBridge dbconnection, out Int32 recordsaffected) {
			// The guard runs before recordsaffected is set, so a null bridge leaves nothing
			// written.
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			// Set before the bridge call so the out parameter is definitely assigned, although
			// ExecuteNonQuery also supplies it through its own out argument.
			recordsaffected = 0;
			
				// The columns to set, keyed by column name. Here LASTBAT is paired with the
				// caller's value.
				Hashtable columnvalues = new Hashtable();
				columnvalues.Add("LASTBAT",__paramLASTBAT);
				Hashtable inputKeyValue = new Hashtable();
			
				// The same value is also registered under its parameter key, the naming every
				// method here uses for parameter entries.
				inputKeyValue.Add("__paramLASTBAT" ,__paramLASTBAT);
				// An empty table is handed to the bridge to receive any output. Its column count
				// decides the return value below.
				DataTable table = new DataTable();
				
					// The empty filter mirrors the original UPDATE, which has no WHERE clause. The
					// out argument replaces the zero set above with the count the bridge reports.
					dbconnection.ExecuteNonQuery("PRM_MASTER_PAYROLL_CONTROLS","",inputKeyValue, columnvalues, QueryType.Update, table, out recordsaffected);

			

			
			// A non-null table is returned only when the bridge added columns to it.
			if(table.Columns.Count > 0)
				return table;
			
			// With no columns added, callers get null and should read the outcome from
			// recordsaffected.
			return null;
		}
		

		/// <summary>
		/// Reads employee state rows. The caller names the source table, and the attributes pair
		/// the placeholder with PRM_MASTER_EMPLOYEE_STATE as its default.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStateInfo [!String:EmpStateTableName:Default:@EmpStateTableName]")]
		[StoredProcedureAliasInformation(new string[]{"EMPID2","E2WORK2","E2TAXCD","E2TXCDA","E2TXDED","E2PYGRS","E2YGRS","E2PYRGH","E2YREGH","E2PYOTH","E2YOTH","E2PYDAY","E2YDAYS","E2PYWKS","E2YWKS","E2CPTAX","E2CYTAX","E2CPSUB","E2CYSUB","E2EPTAX","E2EYTAX","E2EPSUB","E2EYSUB"}, new string[]{"EMPID2","E2WORK2","E2TAXCD","E2TXCDA","E2TXDED","E2PYGRS","E2YGRS","E2PYRGH","E2YREGH","E2PYOTH","E2YOTH","E2PYDAY","E2YDAYS","E2PYWKS","E2YWKS","E2CPTAX","E2CYTAX","E2CPSUB","E2CYSUB","E2EPTAX","E2EYTAX","E2EPSUB","E2EYSUB"}, new string[]{"__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"},new string[]{"__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"})]
		[StoredProcedureColumns(new string[] {"EMPID2","E2WORK2","E2TAXCD","E2TXCDA","E2TXDED","E2PYGRS","E2YGRS","E2PYRGH","E2YREGH","E2PYOTH","E2YOTH","E2PYDAY","E2YDAYS","E2PYWKS","E2YWKS","E2CPTAX","E2CYTAX","E2CPSUB","E2CYSUB","E2EPTAX","E2EYTAX","E2EPSUB","E2EYSUB"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStateInfo(@EmpStateTableName String) AS SELECT EMPID2, E2WORK2, E2TAXCD, E2TXCDA, E2TXDED, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2CPTAX, E2CYTAX, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPSUB, E2EYSUB FROM @EmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>")]
		[StoredProcedureTableName("__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>")]
		public static DataSet spEmployeeStateInfo(String __paramEmpStateTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			// Throws for a null bridge, like the other methods.
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				// 23 columns, listed in the same order as the attributes. Keep them in sync when
				// editing.
				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("EMPID2");
				__selectcolumn.Add("E2WORK2");
				__selectcolumn.Add("E2TAXCD");
				__selectcolumn.Add("E2TXCDA");
				__selectcolumn.Add("E2TXDED");
				__selectcolumn.Add("E2PYGRS");
				__selectcolumn.Add("E2YGRS");
				__selectcolumn.Add("E2PYRGH");
				__selectcolumn.Add("E2YREGH");
				__selectcolumn.Add("E2PYOTH");
				__selectcolumn.Add("E2YOTH");
				__selectcolumn.Add("E2PYDAY");
				__selectcolumn.Add("E2YDAYS");
				__selectcolumn.Add("E2PYWKS");
				__selectcolumn.Add("E2YWKS");
				__selectcolumn.Add("E2CPTAX");
				__selectcolumn.Add("E2CYTAX");
				__selectcolumn.Add("E2CPSUB");
				__selectcolumn.Add("E2CYSUB");
				__selectcolumn.Add("E2EPTAX");
				__selectcolumn.Add("E2EYTAX");
				__selectcolumn.Add("E2EPSUB");
				__selectcolumn.Add("E2EYSUB");
				Hashtable inputKeyValue = new Hashtable();
			
				// The table name travels as a parameter value under the placeholder key, not as
				// the table argument itself.
				inputKeyValue.Add("__paramEmpStateTableName" ,__paramEmpStateTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// The table argument is the literal placeholder "__paramEmpStateTableName", the
				// same string as the key added above. The two must stay identical for the bridge
				// to pair the name with its value.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpStateTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// Counts every row scanned, since no filter is applied.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads employee tax rows from the table the caller names, by default
		/// PRM_MASTER_EMPLOYEE_TAX. It uses the same placeholder scheme as the state lookup.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTaxInfo [!String:EmpTaxTableName:Default:@EmpTaxTableName]")]
		[StoredProcedureAliasInformation(new string[]{"ETEMPID","ETLEV","ETTXID","ETPYTAX","ETYTAX","ETPYTXB","ETYTXBL","ETPYSUB","ETYSUBJ"}, new string[]{"ETEMPID","ETLEV","ETTXID","ETPYTAX","ETYTAX","ETPYTXB","ETYTXBL","ETPYSUB","ETYSUBJ"}, new string[]{"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"},new string[]{"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
		[StoredProcedureColumns(new string[] {"ETEMPID","ETLEV","ETTXID","ETPYTAX","ETYTAX","ETPYTXB","ETYTXBL","ETPYSUB","ETYSUBJ"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTaxInfo(@EmpTaxTableName String) AS SELECT ETEMPID, ETLEV, ETTXID, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ FROM @EmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		[StoredProcedureTableName("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		public static DataSet spEmployeeTaxInfo(String __paramEmpTaxTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				// Nine columns, matching the StoredProcedureColumns attribute in name and order.
				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("ETEMPID");
				__selectcolumn.Add("ETLEV");
				__selectcolumn.Add("ETTXID");
				__selectcolumn.Add("ETPYTAX");
				__selectcolumn.Add("ETYTAX");
				__selectcolumn.Add("ETPYTXB");
				__selectcolumn.Add("ETYTXBL");
				__selectcolumn.Add("ETPYSUB");
				__selectcolumn.Add("ETYSUBJ");
				Hashtable inputKeyValue = new Hashtable();
			
				// Keyed by the placeholder that is also passed as the table argument below.
				inputKeyValue.Add("__paramEmpTaxTableName" ,__paramEmpTaxTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// Placeholder table argument, empty filter: this is a full-table read.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpTaxTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// The count reflects every row the bridge returned for that table.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads employee pay rows, four columns, from the table the caller names, by default
		/// PRM_MASTER_EMPLOYEE_PAY.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePayInfo [!String:EmpPayTableName:Default:@EmpPayTableName]")]
		[StoredProcedureAliasInformation(new string[]{"EPEMPID","EPPAYID","EPPYPAY","EPYPAY"}, new string[]{"EPEMPID","EPPAYID","EPPYPAY","EPYPAY"}, new string[]{"__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"},new string[]{"__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"})]
		[StoredProcedureColumns(new string[] {"EPEMPID","EPPAYID","EPPYPAY","EPYPAY"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeePayInfo(@EmpPayTableName String) AS SELECT EPEMPID, EPPAYID, EPPYPAY, EPYPAY FROM  @EmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
		[StoredProcedureTableName("__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
		public static DataSet spEmployeePayInfo(String __paramEmpPayTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("EPEMPID");
				__selectcolumn.Add("EPPAYID");
				__selectcolumn.Add("EPPYPAY");
				__selectcolumn.Add("EPYPAY");
				Hashtable inputKeyValue = new Hashtable();
			
				// The value under this key supplies the actual table name for the placeholder used
				// in the scan.
				inputKeyValue.Add("__paramEmpPayTableName" ,__paramEmpPayTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// The placeholder string here must match the key above exactly. A mismatch
				// separates the table argument from its value.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpPayTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// Count of all pay rows returned, since no filter is applied.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads employee fringe rows, five columns, from the table the caller names, by default
		/// PRM_MASTER_EMPLOYEE_FRINGE.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringeInfo [!String:EmpFringeTableName:Default:@EmpFringeTableName]")]
		[StoredProcedureAliasInformation(new string[]{"EFEMPID","EFFRGID","EFAMT","EFPYFRG","EFYFRG"}, new string[]{"EFEMPID","EFFRGID","EFAMT","EFPYFRG","EFYFRG"}, new string[]{"__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"},new string[]{"__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"})]
		[StoredProcedureColumns(new string[] {"EFEMPID","EFFRGID","EFAMT","EFPYFRG","EFYFRG"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeFringeInfo(@EmpFringeTableName String) AS SELECT EFEMPID, EFFRGID, EFAMT, EFPYFRG, EFYFRG FROM @EmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>")]
		[StoredProcedureTableName("__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>")]
		public static DataSet spEmployeeFringeInfo(String __paramEmpFringeTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("EFEMPID");
				__selectcolumn.Add("EFFRGID");
				__selectcolumn.Add("EFAMT");
				__selectcolumn.Add("EFPYFRG");
				__selectcolumn.Add("EFYFRG");
				Hashtable inputKeyValue = new Hashtable();
			
				// The same placeholder convention: the key doubles as the scan's table argument.
				inputKeyValue.Add("__paramEmpFringeTableName" ,__paramEmpFringeTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// A full scan with an empty filter, returning the columns listed above.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpFringeTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// The number of fringe rows returned for the named table.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads employee deduction rows, four columns, from the table the caller names, by default
		/// PRM_MASTER_EMPLOYEE_DEDUCT.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductInfo [!String:EmpDeductTableName:Default:@EmpDeductTableName]")]
		[StoredProcedureAliasInformation(new string[]{"EDEMPID","EDDEDID","EDPYDED","EDYDED"}, new string[]{"EDEMPID","EDDEDID","EDPYDED","EDYDED"}, new string[]{"__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"},new string[]{"__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"})]
		[StoredProcedureColumns(new string[] {"EDEMPID","EDDEDID","EDPYDED","EDYDED"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductInfo(@EmpDeductTableName String) AS SELECT EDEMPID, EDDEDID, EDPYDED, EDYDED FROM @EmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>")]
		[StoredProcedureTableName("__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>")]
		public static DataSet spEmployeeDeductInfo(String __paramEmpDeductTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("EDEMPID");
				__selectcolumn.Add("EDDEDID");
				__selectcolumn.Add("EDPYDED");
				__selectcolumn.Add("EDYDED");
				Hashtable inputKeyValue = new Hashtable();
			
				// The caller's table name is stored under the placeholder that the scan below uses
				// as its table argument.
				inputKeyValue.Add("__paramEmpDeductTableName" ,__paramEmpDeductTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// An unfiltered scan: every deduction row in the named table is returned.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpDeductTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// recordsaffected equals the deduction row count.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Lists the ETTXID values of an employee tax table. The SELECT DISTINCT of the original
		/// query is applied after the scan rather than inside it.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetDistinctEmployeeTaxIds [!String:EmpTaxTableName:Default:@EmpTaxTableName]")]
		[StoredProcedureAliasInformation(new string[]{"ETTXID"}, new string[]{"ETTXID"}, new string[]{"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"},new string[]{"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
		[StoredProcedureColumns(new string[] {"ETTXID"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetDistinctEmployeeTaxIds(@EmpTaxTableName String) AS SELECT DISTINCT ETTXID FROM @EmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		[StoredProcedureTableName("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		public static DataSet spGetDistinctEmployeeTaxIds(String __paramEmpTaxTableName , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				// Only ETTXID is scanned, so distinctness is decided on that one column.
				__selectcolumn.Add("ETTXID");
				Hashtable inputKeyValue = new Hashtable();
			
				inputKeyValue.Add("__paramEmpTaxTableName" ,__paramEmpTaxTableName);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// This scan alone returns repeated tax IDs as stored. Duplicates are removed only
				// in the step below.
				table = (DataTable)dbconnection.ExecuteScan("__paramEmpTaxTableName","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					// ApplyDistinct returns a DataSet that replaces the local one. Tables[0] below
					// and the returned object are therefore its result, not the raw scan.
					dataSet = Distinct.ApplyDistinct(dataSet);
					dataSet.Tables[0].DefaultView.Sort = "";
					// Because this runs after ApplyDistinct, recordsaffected counts the rows it
					// kept, not the rows scanned.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads TGFEID1 from the table the caller names, by default
		/// PRM_MASTER_FEDERAL_EMPLOYER_ID.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetFederalEIN [!String:PRM_FedEmployerId:Default:@PRM_FedEmployerId]")]
		[StoredProcedureAliasInformation(new string[]{"TGFEID1"} , new string[]{"TGFEID1"}, new string[]{"__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"},new string[]{"__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"})]
		[StoredProcedureColumns(new string[] {"TGFEID1"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetFederalEIN(@PRM_FedEmployerId String) AS SELECT TGFEID1 FROM @PRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]
		[StoredProcedureTableName("__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]
		public static DataSet spGetFederalEIN(String __paramPRM_FedEmployerId , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("TGFEID1");
				Hashtable inputKeyValue = new Hashtable();
			
				// Supplies the table name under the placeholder key that the scan uses as its
				// table argument.
				inputKeyValue.Add("__paramPRM_FedEmployerId" ,__paramPRM_FedEmployerId);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// No filter is applied, so every TGFEID1 value in the table is returned.
				table = (DataTable)dbconnection.ExecuteScan("__paramPRM_FedEmployerId","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// The row count of the federal employer id table as the bridge returned it.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads CURYR from the table the caller names, by default PRM_MASTER_PAYROLL_CONTROLS.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentYear [!String:PRM_PayrollControls:Default:@PRM_PayrollControls]")]
		[StoredProcedureAliasInformation(new string[]{"CURYR"}, new string[]{"CURYR"}, new string[]{"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"},new string[]{"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"})]
		[StoredProcedureColumns(new string[] {"CURYR"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCurrentYear(@PRM_PayrollControls String) AS SELECT CURYR FROM @PRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
		[StoredProcedureTableName("__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
		public static DataSet spGetCurrentYear(String __paramPRM_PayrollControls , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				StringCollection __selectcolumn = new StringCollection();
				__selectcolumn.Add("CURYR");
				Hashtable inputKeyValue = new Hashtable();
			
				// The placeholder key carries the caller's table name to the bridge.
				inputKeyValue.Add("__paramPRM_PayrollControls" ,__paramPRM_PayrollControls);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// An unfiltered one-column scan of the named controls table.
				table = (DataTable)dbconnection.ExecuteScan("__paramPRM_PayrollControls","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// One controls row gives 1. An empty table gives 0.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			return dataSet;
		}
		

		/// <summary>
		/// Reads whole company information rows from the table the caller names, by default
		/// CTL_TS_COMPANY_INFORMATION. The attributes list "*" rather than named columns.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCompanyInformation [!String:CTL_COMP_INFO:Default:@CTL_COMP_INFO]")]
		[StoredProcedureAliasInformation(new string[]{"*"} , new string[]{"*"}, new string[]{"__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>"},new string[]{"__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>"})]
		[StoredProcedureColumns(new string[] {"*"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCompanyInformation(@CTL_COMP_INFO String) AS SELECT * FROM @CTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
		[StoredProcedureTableName("__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
		public static DataSet spGetCompanyInformation(String __paramCTL_COMP_INFO , IDataBridge dbconnection, out Int32 recordsaffected) {
			if(dbconnection == null)
				throw new StoredProcedureException("Bad Connection");
			DataSet dataSet = new DataSet();


			

				// Left empty, unlike every other method here, to match the "*" column list. No
				// column names are passed to the scan.
				StringCollection __selectcolumn = new StringCollection();
				Hashtable inputKeyValue = new Hashtable();
			
				// The table name goes under the placeholder key, as in the other table-name
				// methods.
				inputKeyValue.Add("__paramCTL_COMP_INFO" ,__paramCTL_COMP_INFO);
				Hashtable joinType = new Hashtable();
				Hashtable inputKeyValueAdvanced = new Hashtable();
				recordsaffected = 0;
				DataTable table=null;
				// The same call shape as the other scans, but with an empty column collection. The
				// columns of the result are whatever the bridge returns for that.
				table = (DataTable)dbconnection.ExecuteScan("__paramCTL_COMP_INFO","" ,inputKeyValue,joinType,__selectcolumn,inputKeyValueAdvanced,LockAction.DefaultAction,"");
				dataSet.Tables.Add(table);
				if(table != null){
					dataSet.Tables[0].DefaultView.Sort = "";
					// The number of company information rows returned.
					recordsaffected = dataSet.Tables[0].Rows.Count;
				}

			


			// The DataSet holds the single result table at index 0.
			return dataSet;
		}
		

	}
}
