/*
 * Reads and writes rows of the PRM_MASTER_EMPLOYEE_PAY table through an IDataBridge connection,
 * using static methods on a partial StoredProcedures class. Each method first rejects a null
 * connection. It then packs its arguments into Hashtables, keyed by column name or by the
 * "__param" name, and hands them to the bridge. The insert and the update go through
 * ExecuteNonQuery, while the structure and count queries go through ExecuteScan with a filter
 * string that names those "__param" keys. The attributes on each method record the procedure's SQL
 * text, call signature, table and column aliases, and every Hashtable and result object is built
 * fresh per call, so nothing is shared between calls.
 */
using System;


using Sage.LiveCode.CodeSpace;

namespace Sage.Data.CRE.Payroll {


    public partial class StoredProcedures {

    /// <summary>
    /// Inserts one row built from all 23 column values. The call attribute has one bracket per
    /// argument, in the same order as the C# parameters, and each bracket gives the type, the
    /// column, the Default version and the procedure parameter. Adding or reordering a column means
    /// changing this string, the CREATE PROCEDURE text, the signature and both Hashtables together.
    /// The method returns a DataTable only when the bridge gives returnValue columns, otherwise
    /// null, and recordsaffected carries the bridge's count.
    /// </summary>
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePays_INSERT [!String:EPEMPID:Default:@EPEMPID], [!Int16:EPPTYPE:Default:@EPPTYPE], [!String:EPPAYID:Default:@EPPAYID], [!Int16:EPCALC:Default:@EPCALC], [!Double:EPAMT:Default:@EPAMT], [!String:EPFID:Default:@EPFID], [!Boolean:EPAUTO:Default:@EPAUTO], [!Int16:EPFREQ:Default:@EPFREQ], [!Double:EPLIMIT:Default:@EPLIMIT], [!Int16:EPPER:Default:@EPPER], [!Byte:EPSEQ:Default:@EPSEQ], [!Double:EPPYUN:Default:@EPPYUN], [!Double:EPYUN:Default:@EPYUN], [!Double:EPPYPAY:Default:@EPPYPAY], [!Double:EPYPAY:Default:@EPYPAY], [!Double:EPPQUN:Default:@EPPQUN], [!Double:EPQUN:Default:@EPQUN], [!Double:EPPQPAY:Default:@EPPQPAY], [!Double:EPQPAY:Default:@EPQPAY], [!Double:EPPMUN:Default:@EPPMUN], [!Double:EPMUN:Default:@EPMUN], [!Double:EPPMPAY:Default:@EPPMPAY], [!Double:EPMPAY:Default:@EPMPAY]") ]

    [StoredProcedureAliasInformationAttribute(new string[]{}, new string[]{}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}) ]
    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_PAY") ]

    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeePays_INSERT (@EPEMPID System.String, @EPPTYPE System.Int16, @EPPAYID System.String, @EPCALC System.Int16, @EPAMT System.Double, @EPFID System.String, @EPAUTO System.Boolean, @EPFREQ System.Int16, @EPLIMIT System.Double, @EPPER System.Int16, @EPSEQ System.Byte, @EPPYUN System.Double, @EPYUN System.Double, @EPPYPAY System.Double, @EPYPAY System.Double, @EPPQUN System.Double, @EPQUN System.Double, @EPPQPAY System.Double, @EPQPAY System.Double, @EPPMUN System.Double, @EPMUN System.Double, @EPPMPAY System.Double, @EPMPAY System.Double) AS INSERT INTO PRM_MASTER_EMPLOYEE_PAY (EPEMPID, EPPTYPE, EPPAYID, EPCALC, EPAMT, EPFID, EPAUTO, EPFREQ, EPLIMIT, EPPER, EPSEQ, EPPYUN, EPYUN, EPPYPAY, EPYPAY, EPPQUN, EPQUN, EPPQPAY, EPQPAY, EPPMUN, EPMUN, EPPMPAY, EPMPAY) VALUES                              (@EPEMPID, @EPPTYPE, @EPPAYID, @EPCALC, @EPAMT, @EPFID, @EPAUTO, @EPFREQ, @EPLIMIT, @EPPER, @EPSEQ, @EPPYUN, @EPYUN, @EPPYPAY, @EPYPAY, @EPPQUN, @EPQUN, @EPPQPAY, @EPQPAY, @EPPMUN, @EPMUN, @EPPMPAY, @EPMPAY)") ]
        public static System.Data.DataTable spEmployeePays_INSERT(System.String __paramEPEMPID, System.Int16 __paramEPPTYPE, System.String __paramEPPAYID, System.Int16 __paramEPCALC, System.Double __paramEPAMT, System.String __paramEPFID, System.Boolean __paramEPAUTO, System.Int16 __paramEPFREQ, System.Double __paramEPLIMIT, System.Int16 __paramEPPER, System.Byte __paramEPSEQ, System.Double __paramEPPYUN, System.Double __paramEPYUN, System.Double __paramEPPYPAY, System.Double __paramEPYPAY, System.Double __paramEPPQUN, System.Double __paramEPQUN, System.Double __paramEPPQPAY, System.Double __paramEPQPAY, System.Double __paramEPPMUN, System.Double __paramEPMUN, System.Double __paramEPPMPAY, System.Double __paramEPMPAY, IDataBridge dbconnection, out int recordsaffected) {
            // A null bridge is rejected with StoredProcedureException before anything else runs,
            // so no Hashtable is built and nothing is sent to the bridge.
            if (dbconnection == null) {
                throw (new StoredProcedureException("Bad Connection"));
            }

            // Set to 0 to satisfy definite assignment. ExecuteNonQuery receives it as an out
            // argument, so on a normal return the bridge's value replaces this 0.
            recordsaffected = 0;
            
            
            // Value table keyed by bare column names, with one entry per inserted column.
            // Hashtable.Add throws ArgumentException on a repeated key, so each column may appear
            // only once. Null is accepted as a value, so a null string argument is stored as null
            // rather than rejected here.
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            parameters.Add("EPEMPID", __paramEPEMPID);
            parameters.Add("EPPTYPE", __paramEPPTYPE);
            parameters.Add("EPPAYID", __paramEPPAYID);
            parameters.Add("EPCALC", __paramEPCALC);
            // The parameter is already Double, so the cast leaves the boxed type as Double. Int16,
            // Byte and Boolean arguments are boxed under their own types.
            parameters.Add("EPAMT", (System.Double)__paramEPAMT);
            parameters.Add("EPFID", __paramEPFID);
            parameters.Add("EPAUTO", __paramEPAUTO);
            parameters.Add("EPFREQ", __paramEPFREQ);
            parameters.Add("EPLIMIT", (System.Double)__paramEPLIMIT);
            parameters.Add("EPPER", __paramEPPER);
            parameters.Add("EPSEQ", __paramEPSEQ);
            parameters.Add("EPPYUN", (System.Double)__paramEPPYUN);
            parameters.Add("EPYUN", (System.Double)__paramEPYUN);
            parameters.Add("EPPYPAY", (System.Double)__paramEPPYPAY);
            parameters.Add("EPYPAY", (System.Double)__paramEPYPAY);
            parameters.Add("EPPQUN", (System.Double)__paramEPPQUN);
            parameters.Add("EPQUN", (System.Double)__paramEPQUN);
            parameters.Add("EPPQPAY", (System.Double)__paramEPPQPAY);
            parameters.Add("EPQPAY", (System.Double)__paramEPQPAY);
            parameters.Add("EPPMUN", (System.Double)__paramEPPMUN);
            parameters.Add("EPMUN", (System.Double)__paramEPMUN);
            parameters.Add("EPPMPAY", (System.Double)__paramEPPMPAY);
            parameters.Add("EPMPAY", (System.Double)__paramEPMPAY);

            // Holds the same 23 values again, this time keyed by the C# parameter name with its
            // "__param" prefix. The bridge receives both tables, and filter strings elsewhere in
            // this class refer to keys in this prefixed form.
            System.Collections.Hashtable procedureParameters = new System.Collections.Hashtable();
            procedureParameters.Add("__paramEPEMPID", __paramEPEMPID);
            procedureParameters.Add("__paramEPPTYPE", __paramEPPTYPE);
            procedureParameters.Add("__paramEPPAYID", __paramEPPAYID);
            procedureParameters.Add("__paramEPCALC", __paramEPCALC);
            procedureParameters.Add("__paramEPAMT", __paramEPAMT);
            procedureParameters.Add("__paramEPFID", __paramEPFID);
            procedureParameters.Add("__paramEPAUTO", __paramEPAUTO);
            procedureParameters.Add("__paramEPFREQ", __paramEPFREQ);
            procedureParameters.Add("__paramEPLIMIT", __paramEPLIMIT);
            procedureParameters.Add("__paramEPPER", __paramEPPER);
            procedureParameters.Add("__paramEPSEQ", __paramEPSEQ);
            procedureParameters.Add("__paramEPPYUN", __paramEPPYUN);
            procedureParameters.Add("__paramEPYUN", __paramEPYUN);
            procedureParameters.Add("__paramEPPYPAY", __paramEPPYPAY);
            procedureParameters.Add("__paramEPYPAY", __paramEPYPAY);
            procedureParameters.Add("__paramEPPQUN", __paramEPPQUN);
            procedureParameters.Add("__paramEPQUN", __paramEPQUN);
            procedureParameters.Add("__paramEPPQPAY", __paramEPPQPAY);
            procedureParameters.Add("__paramEPQPAY", __paramEPQPAY);
            procedureParameters.Add("__paramEPPMUN", __paramEPPMUN);
            procedureParameters.Add("__paramEPMUN", __paramEPMUN);
            procedureParameters.Add("__paramEPPMPAY", __paramEPPMPAY);
            procedureParameters.Add("__paramEPMPAY", __paramEPMPAY);


            // An empty table the bridge may fill. Its columns, not its rows, decide what the
            // method returns.
            System.Data.DataTable returnValue = new System.Data.DataTable();
            // The empty filter string passes no row condition for the insert. QueryType.Normal is
            // used here, where the update passes QueryType.Standard.
            dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_PAY", "", procedureParameters, parameters, QueryType.Normal, returnValue, out recordsaffected);

			// Returns the table only when the bridge gave it at least one column. For example, an
			// insert that leaves returnValue with 0 columns makes the method return null, so
			// callers must handle null and read recordsaffected for the outcome.
			if (returnValue.Columns.Count > 0) {
				return returnValue;
			}
			// Reached whenever returnValue has no columns, whatever count recordsaffected holds.
			return null;
        }

    
    /// <summary>
    /// Sets the 23 columns to their new values, but only in rows where every column still equals
    /// the Original_ value passed in. The procedure text is split across two attributes whose
    /// strings read as one when joined. Callers must supply the row exactly as they last read it:
    /// if any column, including a Double amount, differs at all from the stored value, the row is
    /// not matched. The signature interleaves each new value with its Original value, in the same
    /// order as the call attribute.
    /// </summary>
    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeePays_UPDATE (@EPEMPID System.String, @Original_EPEMPID System.String, @EPPTYPE System.Int16, @Original_EPPTYPE System.Int16, @EPPAYID System.String, @Original_EPPAYID System.String, @EPCALC System.Int16, @Original_EPCALC System.Int16, @EPAMT System.Double, @Original_EPAMT System.Double, @EPFID System.String, @Original_EPFID System.String, @EPAUTO System.Boolean, @Original_EPAUTO System.Boolean, @EPFREQ System.Int16, @Original_EPFREQ System.Int16, @EPLIMIT System.Double, @Original_EPLIMIT System.Double, @EPPER System.Int16, @Original_EPPER System.Int16, @EPSEQ System.Byte, @Original_EPSEQ System.Byte, @EPPYUN System.Double, @Original_EPPYUN System.Double, @EPYUN System.Double, @Original_EPYUN System.Double, @EPPYPAY System.Double, @Original_EPPYPAY System.Double, @EPYPAY System.Double, @Original_EPYPAY System.Double, @EPPQUN System.Double, @Original_EPPQUN System.Double, @EPQUN System.Double, @Original_EPQUN System.Double, @EPPQPAY System.Double, @Original_EPPQPAY System.Double, @EPQPAY System.Double, @Original_EPQPAY System.Double, @EPPMUN System.Double, @Original_EPPMUN System.Double, @EPMUN System.Double, @Original_EPMUN System.Double, @EPPMPAY System.Double, @Original_EPPMPAY System.Double, @EPMPAY System.Double, @Original_EPMPAY System.Double) AS UPDATE PRM_MASTER_EMPLOYEE_PAY SET                                 EPEMPID=@EPEMPID, EPPTYPE=@EPPTYPE, EPPAYID=@EPPAYID, EPCALC=@EPCALC, EPAMT=@EPAMT, EPFID=@EPFID, EPAUTO=@EPAUTO, EPFREQ=@EPFREQ, EPLIMIT=@EPLIMIT, EPPER=@EPPER, EPSEQ=@EPSEQ, EPPYUN=@EPPYUN, EPYUN=@EPYUN, EPPYPAY=@EPPYPAY, EPYPAY=@EPYPAY, EPPQUN=@EPPQUN, EPQUN=@EPQUN, EPPQPAY=@EPPQPAY, EPQPAY=@EPQPAY, EPPMUN=@EPPMUN, EPMUN=@EPMUN, EPPMPAY=@EPPMPAY, EPMPAY=@EPMPAY WHERE                               EPEMPID=@Original_EPEMPID and EPPTYPE=@Original_EPPTYPE and EPPAYID=@Original_EPPAYID and EPCALC=@Original_EPCALC and EPAMT=@Original_EPAMT and EPFID=@Original_EPFID and EPAUTO=@Original_EPAUTO and EPFREQ=@Original_EPFREQ and EPLIMI")]
    [StoredProcedureOriginalQuery("T=@Original_EPLIMIT and EPPER=@Original_EPPER and EPSEQ=@Original_EPSEQ and EPPYUN=@Original_EPPYUN and EPYUN=@Original_EPYUN and EPPYPAY=@Original_EPPYPAY and EPYPAY=@Original_EPYPAY and EPPQUN=@Original_EPPQUN and EPQUN=@Original_EPQUN and EPPQPAY=@Original_EPPQPAY and EPQPAY=@Original_EPQPAY and EPPMUN=@Original_EPPMUN and EPMUN=@Original_EPMUN and EPPMPAY=@Original_EPPMPAY and EPMPAY=@Original_EPMPAY") ]

    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePays_UPDATE [!String:EPEMPID:Default:@EPEMPID], [!String:EPEMPID:Original:@Original_EPEMPID], [!Int16:EPPTYPE:Default:@EPPTYPE], [!Int16:EPPTYPE:Original:@Original_EPPTYPE], [!String:EPPAYID:Default:@EPPAYID], [!String:EPPAYID:Original:@Original_EPPAYID], [!Int16:EPCALC:Default:@EPCALC], [!Int16:EPCALC:Original:@Original_EPCALC], [!Double:EPAMT:Default:@EPAMT], [!Double:EPAMT:Original:@Original_EPAMT], [!String:EPFID:Default:@EPFID], [!String:EPFID:Original:@Original_EPFID], [!Boolean:EPAUTO:Default:@EPAUTO], [!Boolean:EPAUTO:Original:@Original_EPAUTO], [!Int16:EPFREQ:Default:@EPFREQ], [!Int16:EPFREQ:Original:@Original_EPFREQ], [!Double:EPLIMIT:Default:@EPLIMIT], [!Double:EPLIMIT:Original:@Original_EPLIMIT], [!Int16:EPPER:Default:@EPPER], [!Int16:EPPER:Original:@Original_EPPER], [!Byte:EPSEQ:Default:@EPSEQ], [!Byte:EPSEQ:Original:@Original_EPSEQ], [!Double:EPPYUN:Default:@EPPYUN], [!Double:EPPYUN:Original:@Original_EPPYUN], [!Double:EPYUN:Default:@EPYUN], [!Double:EPYUN:Original:@Original_EPYUN], [!Double:EPPYPAY:Default:@EPPYPAY], [!Double:EPPYPAY:Original:@Original_EPPYPAY], [!Double:EPYPAY:Default:@EPYPAY], [!Double:EPYPAY:Original:@Original_EPYPAY], [!Double:EPPQUN:Default:@EPPQUN], [!Double:EPPQUN:Original:@Original_EPPQUN], [!Double:EPQUN:Default:@EPQUN], [!Double:EPQUN:Original:@Original_EPQUN], [!Double:EPPQPAY:Default:@EPPQPAY], [!Double:EPPQPAY:Original:@Original_EPPQPAY], [!Double:EPQPAY:Default:@EPQPAY], [!Double:EPQPAY:Original:@Original_EPQPAY], [!Double:EPPMUN:Default:@EPPMUN], [!Double:EPPMUN:Original:@Original_EPPMUN], [!Double:EPMUN:Default:@EPMUN], [!Double:EPMUN:Original:@Original_EPMUN], [!Double:EPPMPAY:Default:@EPPMPAY], [!Double:EPPMPAY:Original:@Original_EPPMPAY], [!Double:EPMPAY:Default:@EPMPAY], [!Double:EPMPAY:Original:@Original_EPMPAY]") ]

    [StoredProcedureAliasInformationAttribute(new string[]{}, new string[]{}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}) ]
    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_PAY")]
        public static System.Data.DataTable spEmployeePays_UPDATE(System.String __paramEPEMPID, System.String __paramOriginal_EPEMPID, System.Int16 __paramEPPTYPE, System.Int16 __paramOriginal_EPPTYPE, System.String __paramEPPAYID, System.String __paramOriginal_EPPAYID, System.Int16 __paramEPCALC, System.Int16 __paramOriginal_EPCALC, System.Double __paramEPAMT, System.Double __paramOriginal_EPAMT, System.String __paramEPFID, System.String __paramOriginal_EPFID, System.Boolean __paramEPAUTO, System.Boolean __paramOriginal_EPAUTO, System.Int16 __paramEPFREQ, System.Int16 __paramOriginal_EPFREQ, System.Double __paramEPLIMIT, System.Double __paramOriginal_EPLIMIT, System.Int16 __paramEPPER, System.Int16 __paramOriginal_EPPER, System.Byte __paramEPSEQ, System.Byte __paramOriginal_EPSEQ, System.Double __paramEPPYUN, System.Double __paramOriginal_EPPYUN, System.Double __paramEPYUN, System.Double __paramOriginal_EPYUN, System.Double __paramEPPYPAY, System.Double __paramOriginal_EPPYPAY, System.Double __paramEPYPAY, System.Double __paramOriginal_EPYPAY, System.Double __paramEPPQUN, System.Double __paramOriginal_EPPQUN, System.Double __paramEPQUN, System.Double __paramOriginal_EPQUN, System.Double __paramEPPQPAY, System.Double __paramOriginal_EPPQPAY, System.Double __paramEPQPAY, System.Double __paramOriginal_EPQPAY, System.Double __paramEPPMUN, System.Double __paramOriginal_EPPMUN, System.Double __paramEPMUN, System.Double __paramOriginal_EPMUN, System.Double __paramEPPMPAY, System.Double __paramOriginal_EPPMPAY, System.Double __paramEPMPAY, System.Double __paramOriginal_EPMPAY, IDataBridge dbconnection, out int recordsaffected) {
            // Same null-connection guard as the insert, raised before any parameter table is
            // built.
            if (dbconnection == null) {
                throw (new StoredProcedureException("Bad Connection"));
            }

            // Assigned for definite assignment; the out value from ExecuteNonQuery replaces it on
            // a normal return.
            recordsaffected = 0;
            
            
            // Holds only the new values, keyed by column name. The Original_ values are left out
            // here because they drive the filter rather than the SET part.
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            parameters.Add("EPEMPID", __paramEPEMPID);
            parameters.Add("EPPTYPE", __paramEPPTYPE);
            parameters.Add("EPPAYID", __paramEPPAYID);
            parameters.Add("EPCALC", __paramEPCALC);
            parameters.Add("EPAMT", (System.Double)__paramEPAMT);
            parameters.Add("EPFID", __paramEPFID);
            parameters.Add("EPAUTO", __paramEPAUTO);
            parameters.Add("EPFREQ", __paramEPFREQ);
            parameters.Add("EPLIMIT", (System.Double)__paramEPLIMIT);
            parameters.Add("EPPER", __paramEPPER);
            parameters.Add("EPSEQ", __paramEPSEQ);
            parameters.Add("EPPYUN", (System.Double)__paramEPPYUN);
            parameters.Add("EPYUN", (System.Double)__paramEPYUN);
            parameters.Add("EPPYPAY", (System.Double)__paramEPPYPAY);
            parameters.Add("EPYPAY", (System.Double)__paramEPYPAY);
            parameters.Add("EPPQUN", (System.Double)__paramEPPQUN);
            parameters.Add("EPQUN", (System.Double)__paramEPQUN);
            parameters.Add("EPPQPAY", (System.Double)__paramEPPQPAY);
            parameters.Add("EPQPAY", (System.Double)__paramEPQPAY);
            parameters.Add("EPPMUN", (System.Double)__paramEPPMUN);
            parameters.Add("EPMUN", (System.Double)__paramEPMUN);
            parameters.Add("EPPMPAY", (System.Double)__paramEPPMPAY);
            parameters.Add("EPMPAY", (System.Double)__paramEPMPAY);

            // Holds all 46 arguments keyed by their prefixed names, with each new value and its
            // Original_ value side by side. The filter string below names the __paramOriginal_
            // keys of this table, so renaming a key here without editing the filter leaves the
            // filter naming a key that is no longer present.
            System.Collections.Hashtable procedureParameters = new System.Collections.Hashtable();
            procedureParameters.Add("__paramEPEMPID", __paramEPEMPID);
            procedureParameters.Add("__paramOriginal_EPEMPID", __paramOriginal_EPEMPID);
            procedureParameters.Add("__paramEPPTYPE", __paramEPPTYPE);
            procedureParameters.Add("__paramOriginal_EPPTYPE", __paramOriginal_EPPTYPE);
            procedureParameters.Add("__paramEPPAYID", __paramEPPAYID);
            procedureParameters.Add("__paramOriginal_EPPAYID", __paramOriginal_EPPAYID);
            procedureParameters.Add("__paramEPCALC", __paramEPCALC);
            procedureParameters.Add("__paramOriginal_EPCALC", __paramOriginal_EPCALC);
            procedureParameters.Add("__paramEPAMT", __paramEPAMT);
            procedureParameters.Add("__paramOriginal_EPAMT", __paramOriginal_EPAMT);
            procedureParameters.Add("__paramEPFID", __paramEPFID);
            procedureParameters.Add("__paramOriginal_EPFID", __paramOriginal_EPFID);
            procedureParameters.Add("__paramEPAUTO", __paramEPAUTO);
            procedureParameters.Add("__paramOriginal_EPAUTO", __paramOriginal_EPAUTO);
            procedureParameters.Add("__paramEPFREQ", __paramEPFREQ);
            procedureParameters.Add("__paramOriginal_EPFREQ", __paramOriginal_EPFREQ);
            procedureParameters.Add("__paramEPLIMIT", __paramEPLIMIT);
            procedureParameters.Add("__paramOriginal_EPLIMIT", __paramOriginal_EPLIMIT);
            procedureParameters.Add("__paramEPPER", __paramEPPER);
            procedureParameters.Add("__paramOriginal_EPPER", __paramOriginal_EPPER);
            procedureParameters.Add("__paramEPSEQ", __paramEPSEQ);
            procedureParameters.Add("__paramOriginal_EPSEQ", __paramOriginal_EPSEQ);
            procedureParameters.Add("__paramEPPYUN", __paramEPPYUN);
            procedureParameters.Add("__paramOriginal_EPPYUN", __paramOriginal_EPPYUN);
            procedureParameters.Add("__paramEPYUN", __paramEPYUN);
            procedureParameters.Add("__paramOriginal_EPYUN", __paramOriginal_EPYUN);
            procedureParameters.Add("__paramEPPYPAY", __paramEPPYPAY);
            procedureParameters.Add("__paramOriginal_EPPYPAY", __paramOriginal_EPPYPAY);
            procedureParameters.Add("__paramEPYPAY", __paramEPYPAY);
            procedureParameters.Add("__paramOriginal_EPYPAY", __paramOriginal_EPYPAY);
            procedureParameters.Add("__paramEPPQUN", __paramEPPQUN);
            procedureParameters.Add("__paramOriginal_EPPQUN", __paramOriginal_EPPQUN);
            procedureParameters.Add("__paramEPQUN", __paramEPQUN);
            procedureParameters.Add("__paramOriginal_EPQUN", __paramOriginal_EPQUN);
            procedureParameters.Add("__paramEPPQPAY", __paramEPPQPAY);
            procedureParameters.Add("__paramOriginal_EPPQPAY", __paramOriginal_EPPQPAY);
            procedureParameters.Add("__paramEPQPAY", __paramEPQPAY);
            procedureParameters.Add("__paramOriginal_EPQPAY", __paramOriginal_EPQPAY);
            procedureParameters.Add("__paramEPPMUN", __paramEPPMUN);
            procedureParameters.Add("__paramOriginal_EPPMUN", __paramOriginal_EPPMUN);
            procedureParameters.Add("__paramEPMUN", __paramEPMUN);
            procedureParameters.Add("__paramOriginal_EPMUN", __paramOriginal_EPMUN);
            procedureParameters.Add("__paramEPPMPAY", __paramEPPMPAY);
            procedureParameters.Add("__paramOriginal_EPPMPAY", __paramOriginal_EPPMPAY);
            procedureParameters.Add("__paramEPMPAY", __paramEPMPAY);
            procedureParameters.Add("__paramOriginal_EPMPAY", __paramOriginal_EPMPAY);


            System.Data.DataTable returnValue = new System.Data.DataTable();
            // The filter ANDs one equality test per column against its Original_ value, so the
            // update acts as an optimistic concurrency check. For example, say the row was read
            // with EPAMT 125.0 and another writer has since stored 130.0. Then EPAMT =
            // __paramOriginal_EPAMT is false, the row does not satisfy the filter and keeps its
            // stored values, and recordsaffected holds whatever count the bridge reports for that
            // call.
            dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_PAY", " EPEMPID = __paramOriginal_EPEMPID   AND   EPPTYPE = __paramOriginal_EPPTYPE   AND   EPPAYID = __paramOriginal_EPPAYID   AND   EPCALC = __paramOriginal_EPCALC   AND   EPAMT = __paramOriginal_EPAMT   AND   EPFID = __paramOriginal_EPFID   AND   EPAUTO = __paramOriginal_EPAUTO   AND   EPFREQ = __paramOriginal_EPFREQ   AND   EPLIMIT = __paramOriginal_EPLIMIT   AND   EPPER = __paramOriginal_EPPER   AND   EPSEQ = __paramOriginal_EPSEQ   AND   EPPYUN = __paramOriginal_EPPYUN   AND   EPYUN = __paramOriginal_EPYUN   AND   EPPYPAY = __paramOriginal_EPPYPAY   AND   EPYPAY = __paramOriginal_EPYPAY   AND   EPPQUN = __paramOriginal_EPPQUN   AND   EPQUN = __paramOriginal_EPQUN   AND   EPPQPAY = __paramOriginal_EPPQPAY   AND   EPQPAY = __paramOriginal_EPQPAY   AND   EPPMUN = __paramOriginal_EPPMUN   AND   EPMUN = __paramOriginal_EPMUN   AND   EPPMPAY = __paramOriginal_EPPMPAY   AND   EPMPAY = __paramOriginal_EPMPAY ", procedureParameters, parameters, QueryType.Standard, returnValue, out recordsaffected);

			// Same return rule as the insert: null unless the bridge added columns to returnValue.
			if (returnValue.Columns.Count > 0) {
				return returnValue;
			}
			return null;
        }

    
    /// <summary>
    /// Returns a DataSet whose table carries the 23 columns of PRM_MASTER_EMPLOYEE_PAY, scanned
    /// with the fixed _RNF_ filter and no parameters. The column list appears in the query text,
    /// the columns attribute and the alias attribute, and again in returnColumns below. All four
    /// must stay in step when a column is added, removed or renamed.
    /// </summary>
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeePaysTableStructure () AS SELECT EPEMPID, EPPTYPE, EPPAYID, EPCALC, EPAMT, EPFID, EPAUTO, EPFREQ, EPLIMIT, EPPER, EPSEQ, EPPYUN, EPYUN, EPPYPAY, EPYPAY, EPPQUN, EPQUN, EPPQPAY, EPQPAY, EPPMUN, EPMUN, EPPMPAY, EPMPAY FROM PRM_MASTER_EMPLOYEE_PAY WHERE _RNF_=-1,-1") ]

    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_PAY") ]
    [StoredProcedureColumnsAttribute(new string[] {"EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY"})]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePaysTableStructure ") ]
    [StoredProcedureAliasInformationAttribute(new string[] {"EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY"}, new string[] {"EPEMPID", "EPPTYPE", "EPPAYID", "EPCALC", "EPAMT", "EPFID", "EPAUTO", "EPFREQ", "EPLIMIT", "EPPER", "EPSEQ", "EPPYUN", "EPYUN", "EPPYPAY", "EPYPAY", "EPPQUN", "EPQUN", "EPPQPAY", "EPQPAY", "EPPMUN", "EPMUN", "EPPMPAY", "EPMPAY"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}) ]
        public static System.Data.DataSet spEmployeePaysTableStructure (IDataBridge dbconnection, out int recordsaffected) {
            // The null connection is rejected before the DataSet is created.
            if (dbconnection == null) {
                throw (new StoredProcedureException("Bad Connection"));
            }

            // The DataSet handed back to the caller; the scan result becomes its table at index 0.
            System.Data.DataSet datasetReturn = new System.Data.DataSet();
            // The columns the scan should return, in table order. ExecuteScan receives this list,
            // not the attribute arrays.
            System.Collections.Specialized.StringCollection returnColumns = new System.Collections.Specialized.StringCollection();
			returnColumns.Add("EPEMPID");
			returnColumns.Add("EPPTYPE");
			returnColumns.Add("EPPAYID");
			returnColumns.Add("EPCALC");
			returnColumns.Add("EPAMT");
			returnColumns.Add("EPFID");
			returnColumns.Add("EPAUTO");
			returnColumns.Add("EPFREQ");
			returnColumns.Add("EPLIMIT");
			returnColumns.Add("EPPER");
			returnColumns.Add("EPSEQ");
			returnColumns.Add("EPPYUN");
			returnColumns.Add("EPYUN");
			returnColumns.Add("EPPYPAY");
			returnColumns.Add("EPYPAY");
			returnColumns.Add("EPPQUN");
			returnColumns.Add("EPQUN");
			returnColumns.Add("EPPQPAY");
			returnColumns.Add("EPQPAY");
			returnColumns.Add("EPPMUN");
			returnColumns.Add("EPMUN");
			returnColumns.Add("EPPMPAY");
			returnColumns.Add("EPMPAY");
            
            // All three Hashtables stay empty: the filter uses no named parameters, no procedure
            // parameters are passed and no sort field is given.
            System.Collections.Hashtable parameterValueTable = new System.Collections.Hashtable();
            System.Collections.Hashtable procedureParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable sortFields = new System.Collections.Hashtable();
            // The row count stays 0 unless the block below, which runs only for a non-null scan
            // result, replaces it.
            recordsaffected = 0;
            System.Data.DataTable tempTable = null;
            
			// Scans the table with the fixed filter text, LockAction.None and an empty final
			// string argument, and gets back a DataTable limited to the requested columns.
			tempTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_PAY", " _RNF_ = -1,-1 ", parameterValueTable, procedureParameters, returnColumns, sortFields, LockAction.None, "");
			// The scan result is added before the null test below, so when that test passes,
			// Tables[0] is the table just scanned.
			datasetReturn.Tables.Add(tempTable);
			if(tempTable != null) {
				// An empty sort string leaves the default view in the row order the scan produced.
				datasetReturn.Tables[0].DefaultView.Sort = "";
				// Here recordsaffected is the number of rows the scan returned, for example 0 when
				// no row matched, not a count of changed rows.
				recordsaffected = datasetReturn.Tables[0].Rows.Count;
			} 

            // The DataSet is returned even when the scan found no rows; its table then has no rows
            // and recordsaffected is 0.
            return datasetReturn;
        }

    
    /// <summary>
    /// Finds the pay rows for one employee and one pay identifier, returning only the EPPAYID
    /// column. The procedure text selects COUNT(EPPAYID), while the C# path scans the matching rows
    /// and then passes the DataSet to Aggregates.COUNT. Because recordsaffected is set before that
    /// call, it reflects the raw row count from the scan.
    /// </summary>
    [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeePayCountForEmployeeAndPayId (@employeeID System.String, @payID System.String) AS SELECT COUNT(EPPAYID) FROM PRM_MASTER_EMPLOYEE_PAY WHERE EPEMPID=@employeeID and EPPAYID=@payID") ]

    [StoredProcedureColumnsAttribute(new string[] {"EPPAYID"})]
    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_PAY") ]
    [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePayCountForEmployeeAndPayId [!String:employeeID:Default:@employeeID], [!String:payID:Default:@payID]") ]
    [StoredProcedureAliasInformationAttribute(new string[] {"EPPAYID"}, new string[] {"EPPAYID"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}, new string[] {"PRM_MASTER_EMPLOYEE_PAY"}) ]
        public static System.Data.DataSet spEmployeePayCountForEmployeeAndPayId(System.String __paramemployeeID, System.String __parampayID, IDataBridge dbconnection, out int recordsaffected) {
            // Null connection check, the same one every method in this class performs first.
            if (dbconnection == null) {
                throw (new StoredProcedureException("Bad Connection"));
            }

            System.Data.DataSet datasetReturn = new System.Data.DataSet();
            System.Collections.Specialized.StringCollection returnColumns = new System.Collections.Specialized.StringCollection();
			// Only EPPAYID is requested, matching the columns attribute.
			returnColumns.Add("EPPAYID");
            
            System.Collections.Hashtable parameterValueTable = new System.Collections.Hashtable();
            // Both arguments go into the value table under the prefixed names that the filter
            // string below mentions. Unlike the write methods, this scan gets its values through
            // the third argument, and procedureParameters stays empty.
            parameterValueTable.Add("__paramemployeeID", __paramemployeeID);
            parameterValueTable.Add("__parampayID", __parampayID);
            System.Collections.Hashtable procedureParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable sortFields = new System.Collections.Hashtable();
            recordsaffected = 0;
            System.Data.DataTable tempTable = null;
            
			// Both conditions must hold. For example, a query for pay identifier A returns one row
			// for each stored row of that employee with EPPAYID A, and none of the employee's rows
			// with other pay identifiers.
			tempTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_PAY", " EPEMPID = __paramemployeeID   AND   EPPAYID = __parampayID ", parameterValueTable, procedureParameters, returnColumns, sortFields, LockAction.None, "");
			datasetReturn.Tables.Add(tempTable);
			if(tempTable != null) {
				datasetReturn.Tables[0].DefaultView.Sort = "";
				// Taken from the scanned rows before the aggregate step; for example, two stored
				// rows for the same employee and pay identifier give recordsaffected 2.
				recordsaffected = datasetReturn.Tables[0].Rows.Count;
			} 

		
		// Applied to the DataSet after recordsaffected is set, so whatever this call does to the
		// table does not change the count already reported through the out parameter.
		Sage.LiveCode.CodeSpace.Aggregates.COUNT(datasetReturn);
            // Returns the same DataSet instance that was passed to the aggregate call.
            return datasetReturn;
        }

    }
}
