/*
 * Reads employee fringe and employee state records through an IDataBridge and returns each result
 * as a DataSet holding one DataTable. Each of the three static methods follows the same steps:
 * reject a null connection, name the columns to read, build the replacement and where-value
 * tables, and call ExecuteScan on one table with a filter string. It then adds the scanned table
 * to a new DataSet and reports its row count through recordsaffected. The methods share no state,
 * since every collection is created per call. The attributes on each method repeat its query text,
 * table name and column list as metadata alongside the code that performs the scan.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Collections;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Scans PRM_MASTER_EMPLOYEE_FRINGE for 23 EF columns, using the fixed filter that also
		/// appears in the original-query attribute, with no caller-supplied values. The attributes
		/// and the columnnames list hold the same 23 names in the same order. Adding or removing a
		/// column in only one place leaves the metadata and the actual scan disagreeing.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringesTableStructure () AS SELECT EFEMPID, EFFRGID, EFCALC, EFAMT, EFFID, EFAUTO, EFFREQ, EFLIMIT, EFPER, EFPYFRG, EFYFRG, EFPQFRG, EFQFRG, EFPMFRG, EFMFRG, EFTFRG, EFPYBAS, EFYBAS, EFPQBAS, EFQBAS, EFPMBAS, EFMBAS, EFTBAS FROM PRM_MASTER_EMPLOYEE_FRINGE WHERE _RNF_=-1,-1")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringesTableStructure ")]
		[StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_FRINGE")]
		[StoredProcedureColumnsAttribute(new System.String[] {"EFEMPID", "EFFRGID", "EFCALC", "EFAMT", "EFFID", "EFAUTO", "EFFREQ", "EFLIMIT", "EFPER", "EFPYFRG", "EFYFRG", "EFPQFRG", "EFQFRG", "EFPMFRG", "EFMFRG", "EFTFRG", "EFPYBAS", "EFYBAS", "EFPQBAS", "EFQBAS", "EFPMBAS", "EFMBAS", "EFTBAS"})]
		[StoredProcedureAliasInformationAttribute(new System.String[] {"EFEMPID", "EFFRGID", "EFCALC", "EFAMT", "EFFID", "EFAUTO", "EFFREQ", "EFLIMIT", "EFPER", "EFPYFRG", "EFYFRG", "EFPQFRG", "EFQFRG", "EFPMFRG", "EFMFRG", "EFTFRG", "EFPYBAS", "EFYBAS", "EFPQBAS", "EFQBAS", "EFPMBAS", "EFMBAS", "EFTBAS"}, new System.String[] {"EFEMPID", "EFFRGID", "EFCALC", "EFAMT", "EFFID", "EFAUTO", "EFFREQ", "EFLIMIT", "EFPER", "EFPYFRG", "EFYFRG", "EFPQFRG", "EFQFRG", "EFPMFRG", "EFMFRG", "EFTFRG", "EFPYBAS", "EFYBAS", "EFPQBAS", "EFQBAS", "EFPMBAS", "EFMBAS", "EFTBAS"}, new System.String[] {"PRM_MASTER_EMPLOYEE_FRINGE"}, new System.String[] {"PRM_MASTER_EMPLOYEE_FRINGE"})]
		public static DataSet spEmployeeFringesTableStructure(IDataBridge dbconnection, out int recordsaffected)
		{
			// A null bridge fails at once with StoredProcedureException, before any collection is
			// built, so nothing is scanned or returned.
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet returndataset = new DataSet();
			// The order of these additions fixes the column list handed to ExecuteScan and matches
			// the order in the attribute lists above.
			StringCollection columnnames = new StringCollection();
			columnnames.Add("EFEMPID");
			columnnames.Add("EFFRGID");
			columnnames.Add("EFCALC");
			columnnames.Add("EFAMT");
			columnnames.Add("EFFID");
			columnnames.Add("EFAUTO");
			columnnames.Add("EFFREQ");
			columnnames.Add("EFLIMIT");
			columnnames.Add("EFPER");
			columnnames.Add("EFPYFRG");
			columnnames.Add("EFYFRG");
			columnnames.Add("EFPQFRG");
			columnnames.Add("EFQFRG");
			columnnames.Add("EFPMFRG");
			columnnames.Add("EFMFRG");
			columnnames.Add("EFTFRG");
			columnnames.Add("EFPYBAS");
			columnnames.Add("EFYBAS");
			columnnames.Add("EFPQBAS");
			columnnames.Add("EFQBAS");
			columnnames.Add("EFPMBAS");
			columnnames.Add("EFMBAS");
			columnnames.Add("EFTBAS");
			// All three hashtables stay empty here because this filter text holds no __param
			// tokens to replace, unlike the count method below.
			Hashtable namevaluereplacements = new Hashtable();
			Hashtable namevaluereplacementsforstring = new Hashtable();
			Hashtable wherevalues = new Hashtable();
			// Set to 0 before the scan because C# requires an out parameter to be assigned before
			// a normal return. It only changes once a table has been added to the DataSet.
			recordsaffected = 0;
			DataTable tempdatatable = null;
			tempdatatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_FRINGE" , " _RNF_ = -1,-1 ", namevaluereplacements, namevaluereplacementsforstring, columnnames, wherevalues, LockAction.None, "");
			returndataset.Tables.Add(tempdatatable);
			if(tempdatatable != null)
			{
				// An empty Sort leaves the default view unsorted, so the view lists rows in table
				// order. The table's row count then becomes recordsaffected.
				returndataset.Tables[0].DefaultView.Sort = "";
				recordsaffected = returndataset.Tables[0].Rows.Count;
			}
			return returndataset;
		}


		/// <summary>
		/// Scans PRM_MASTER_EMPLOYEE_FRINGE for rows whose EFEMPID and EFFRGID equal the two caller
		/// values, reading only EFFRGID, then passes the DataSet to the COUNT aggregate, matching
		/// the SELECT COUNT in the original-query attribute. The attribute's call string names the
		/// parameters employeeID and fringeID, which the method receives as __paramemployeeID and
		/// __paramfringeID.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringeCountForEmployeeAndFringeId (@employeeID System.String, @fringeID System.String) AS SELECT COUNT(EFFRGID) FROM PRM_MASTER_EMPLOYEE_FRINGE WHERE EFEMPID=@employeeID and EFFRGID=@fringeID")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringeCountForEmployeeAndFringeId [!String:employeeID:Default:@employeeID], [!String:fringeID:Default:@fringeID]")]
		[StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_FRINGE")]
		[StoredProcedureColumnsAttribute(new System.String[] {"EFFRGID"})]
		[StoredProcedureAliasInformationAttribute(new System.String[] {"EFFRGID"}, new System.String[] {"EFFRGID"}, new System.String[] {"PRM_MASTER_EMPLOYEE_FRINGE"}, new System.String[] {"PRM_MASTER_EMPLOYEE_FRINGE"})]
		public static DataSet spEmployeeFringeCountForEmployeeAndFringeId(System.String __paramemployeeID, System.String __paramfringeID, IDataBridge dbconnection, out int recordsaffected)
		{
			// Same check as the other methods: without a bridge no scan is attempted and the
			// exception reaches the caller.
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet returndataset = new DataSet();
			StringCollection columnnames = new StringCollection();
			columnnames.Add("EFFRGID");
			Hashtable namevaluereplacements = new Hashtable();
			// Each key must equal the token written in the filter string passed to ExecuteScan, so
			// renaming a token in one place but not the other separates the value from its filter.
			// Hashtable accepts null values, so a null ID is not rejected here and goes on to the
			// scan.
			namevaluereplacements.Add("__paramemployeeID", __paramemployeeID);
			namevaluereplacements.Add("__paramfringeID", __paramfringeID);
			Hashtable namevaluereplacementsforstring = new Hashtable();
			Hashtable wherevalues = new Hashtable();
			recordsaffected = 0;
			DataTable tempdatatable = null;
			// For example, for employee "E1" and fringe "F1" the filter text stays " EFEMPID =
			// __paramemployeeID AND EFFRGID = __paramfringeID ". The values "E1" and "F1" travel
			// separately in namevaluereplacements under those token names.
			tempdatatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_FRINGE" , " EFEMPID = __paramemployeeID   AND   EFFRGID = __paramfringeID ", namevaluereplacements, namevaluereplacementsforstring, columnnames, wherevalues, LockAction.None, "");
			returndataset.Tables.Add(tempdatatable);
			if(tempdatatable != null)
			{
				returndataset.Tables[0].DefaultView.Sort = "";
				// This count is taken before the COUNT call below, so recordsaffected reports the
				// number of rows the scan returned for this employee and fringe pair.
				recordsaffected = returndataset.Tables[0].Rows.Count;
			}
			// Runs only after the table is in the DataSet and recordsaffected is set. The same
			// DataSet instance is then returned to the caller.
			Sage.LiveCode.CodeSpace.Aggregates.COUNT(returndataset);
			return returndataset;
		}


		/// <summary>
		/// Reads 73 listed columns of PRM_MASTER_EMPLOYEE_STATE. The original-query attribute has
		/// no WHERE clause and the method takes no parameters besides the bridge and the out count.
		/// </summary>
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeStates () AS SELECT EMPID2, E2WORK2, E2FSTAT, E2PEX, E2TAXCD, E2TXCDA, E2TXCD3, E2TXDED, E2PERCR, E2PTCDT, E2PRCR, E2PYREG, E2YREG, E2PYOT, E2YOT, E2PYOP, E2YOP, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2PQREG, E2QREG, E2PQOT, E2QOT, E2PQOP, E2QOP, E2PQGRS, E2QGRS, E2PQRGH, E2QREGH, E2PQOTH, E2QOTH, E2PQDAY, E2QDAYS, E2PQWKS, E2QWKS, E2PMREG, E2MREG, E2PMOT, E2MOT, E2PMOP, E2MOP, E2PMGRS, E2MGRS, E2PMRGH, E2MREGH, E2PMOTH, E2MOTH, E2PMDAY, E2MDAYS, E2PMWKS, E2MWKS, E2USEFD, E2CPTAX, E2CYTAX, E2CPTXB, E2CYTXB, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPTXB, E2EYTXB, E2EPSUB, E2EYSUB, E2SPSSN FROM PRM_MASTER_EMPLOYEE_STATE")]
		[StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_STATE")]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStates ")]
		[StoredProcedureColumnsAttribute(new System.String[] {"EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN"})]
		[StoredProcedureAliasInformationAttribute(new System.String[] {"EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN"}, new System.String[] {"EMPID2", "E2WORK2", "E2FSTAT", "E2PEX", "E2TAXCD", "E2TXCDA", "E2TXCD3", "E2TXDED", "E2PERCR", "E2PTCDT", "E2PRCR", "E2PYREG", "E2YREG", "E2PYOT", "E2YOT", "E2PYOP", "E2YOP", "E2PYGRS", "E2YGRS", "E2PYRGH", "E2YREGH", "E2PYOTH", "E2YOTH", "E2PYDAY", "E2YDAYS", "E2PYWKS", "E2YWKS", "E2PQREG", "E2QREG", "E2PQOT", "E2QOT", "E2PQOP", "E2QOP", "E2PQGRS", "E2QGRS", "E2PQRGH", "E2QREGH", "E2PQOTH", "E2QOTH", "E2PQDAY", "E2QDAYS", "E2PQWKS", "E2QWKS", "E2PMREG", "E2MREG", "E2PMOT", "E2MOT", "E2PMOP", "E2MOP", "E2PMGRS", "E2MGRS", "E2PMRGH", "E2MREGH", "E2PMOTH", "E2MOTH", "E2PMDAY", "E2MDAYS", "E2PMWKS", "E2MWKS", "E2USEFD", "E2CPTAX", "E2CYTAX", "E2CPTXB", "E2CYTXB", "E2CPSUB", "E2CYSUB", "E2EPTAX", "E2EYTAX", "E2EPTXB", "E2EYTXB", "E2EPSUB", "E2EYSUB", "E2SPSSN"}, new System.String[] {"PRM_MASTER_EMPLOYEE_STATE"}, new System.String[] {"PRM_MASTER_EMPLOYEE_STATE"})]
		public static DataSet spEmployeeStates(IDataBridge dbconnection, out int recordsaffected)
		{
			// A null bridge throws before any column list is built, as in the two fringe methods.
			if(dbconnection == null)
			{
				throw new StoredProcedureException("Bad Connection");
			}

			DataSet returndataset = new DataSet();
			// Holds the same 73 names, in the same order, as the StoredProcedureColumnsAttribute,
			// so both lists need the same edit when a column changes.
			StringCollection columnnames = new StringCollection();
			columnnames.Add("EMPID2");
			columnnames.Add("E2WORK2");
			columnnames.Add("E2FSTAT");
			columnnames.Add("E2PEX");
			columnnames.Add("E2TAXCD");
			columnnames.Add("E2TXCDA");
			columnnames.Add("E2TXCD3");
			columnnames.Add("E2TXDED");
			columnnames.Add("E2PERCR");
			columnnames.Add("E2PTCDT");
			columnnames.Add("E2PRCR");
			columnnames.Add("E2PYREG");
			columnnames.Add("E2YREG");
			columnnames.Add("E2PYOT");
			columnnames.Add("E2YOT");
			columnnames.Add("E2PYOP");
			columnnames.Add("E2YOP");
			columnnames.Add("E2PYGRS");
			columnnames.Add("E2YGRS");
			columnnames.Add("E2PYRGH");
			columnnames.Add("E2YREGH");
			columnnames.Add("E2PYOTH");
			columnnames.Add("E2YOTH");
			columnnames.Add("E2PYDAY");
			columnnames.Add("E2YDAYS");
			columnnames.Add("E2PYWKS");
			columnnames.Add("E2YWKS");
			columnnames.Add("E2PQREG");
			columnnames.Add("E2QREG");
			columnnames.Add("E2PQOT");
			columnnames.Add("E2QOT");
			columnnames.Add("E2PQOP");
			columnnames.Add("E2QOP");
			columnnames.Add("E2PQGRS");
			columnnames.Add("E2QGRS");
			columnnames.Add("E2PQRGH");
			columnnames.Add("E2QREGH");
			columnnames.Add("E2PQOTH");
			columnnames.Add("E2QOTH");
			columnnames.Add("E2PQDAY");
			columnnames.Add("E2QDAYS");
			columnnames.Add("E2PQWKS");
			columnnames.Add("E2QWKS");
			columnnames.Add("E2PMREG");
			columnnames.Add("E2MREG");
			columnnames.Add("E2PMOT");
			columnnames.Add("E2MOT");
			columnnames.Add("E2PMOP");
			columnnames.Add("E2MOP");
			columnnames.Add("E2PMGRS");
			columnnames.Add("E2MGRS");
			columnnames.Add("E2PMRGH");
			columnnames.Add("E2MREGH");
			columnnames.Add("E2PMOTH");
			columnnames.Add("E2MOTH");
			columnnames.Add("E2PMDAY");
			columnnames.Add("E2MDAYS");
			columnnames.Add("E2PMWKS");
			columnnames.Add("E2MWKS");
			columnnames.Add("E2USEFD");
			columnnames.Add("E2CPTAX");
			columnnames.Add("E2CYTAX");
			columnnames.Add("E2CPTXB");
			columnnames.Add("E2CYTXB");
			columnnames.Add("E2CPSUB");
			columnnames.Add("E2CYSUB");
			columnnames.Add("E2EPTAX");
			columnnames.Add("E2EYTAX");
			columnnames.Add("E2EPTXB");
			columnnames.Add("E2EYTXB");
			columnnames.Add("E2EPSUB");
			columnnames.Add("E2EYSUB");
			columnnames.Add("E2SPSSN");
			Hashtable namevaluereplacements = new Hashtable();
			Hashtable namevaluereplacementsforstring = new Hashtable();
			// As in the structure scan, no replacement or where values are supplied because no
			// filter text refers to any.
			Hashtable wherevalues = new Hashtable();
			recordsaffected = 0;
			DataTable tempdatatable = null;
			// The empty filter string matches the original query having no WHERE clause. The table
			// name here must stay equal to the one in StoredProcedureTableNameAttribute.
			tempdatatable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE" , "", namevaluereplacements, namevaluereplacementsforstring, columnnames, wherevalues, LockAction.None, "");
			returndataset.Tables.Add(tempdatatable);
			if(tempdatatable != null)
			{
				returndataset.Tables[0].DefaultView.Sort = "";
				// The caller receives the rows through the first table of the returned DataSet and
				// their count through recordsaffected.
				recordsaffected = returndataset.Tables[0].Rows.Count;
			}
			return returndataset;
		}

	}
}
