/*
 * Exposes payroll table reads and writes as static methods on a partial StoredProcedures class.
 * Each method pairs SQL text recorded in its attributes with code that carries out that text
 * through an IDataBridge. Read methods build a column list and Hashtables, call ExecuteScan on one
 * table, wrap the returned DataTable in a new DataSet and report its row count through
 * recordsaffected. Write methods load two Hashtables, one keyed by column names and one by __param
 * names, and pass them to ExecuteNonQuery with an Insert or Update query type and an empty
 * DataTable. Every method first rejects a null bridge with a StoredProcedureException, and each
 * works only on its own locals and arguments, so the methods can be called in any order.
 */
namespace Sage.Data.CRE.Payroll 
{
    using Sage.LiveCode.CodeSpace;
        
    
    public partial class StoredProcedures
    {
        /// <summary>
        /// Reads every row of PRS_SYSTEM_UNION_LOCAL, limited to the three columns listed in the
        /// attributes, with no filter, lock or ordering. The attribute texts record the SQL this
        /// method stands for and how it is called. The column list built below uses the same three
        /// names in the same order as StoredProcedureColumnsAttribute, so a column added to one
        /// should be added to the other.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spUnionLocal () AS SELECT LOCUNID, LOCID, LOCDESC FROM PRS_SYSTEM_UNION_LOCAL")]
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spUnionLocal ")]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {"LOCUNID", "LOCID", "LOCDESC"}, new string[] {"LOCUNID", "LOCID", "LOCDESC"}, new string[] {"PRS_SYSTEM_UNION_LOCAL"}, new string[] {"PRS_SYSTEM_UNION_LOCAL"})]
        [Sage.Data.CRE.StoredProcedureColumnsAttribute(new string[] {"LOCUNID", "LOCID", "LOCDESC"})]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRS_SYSTEM_UNION_LOCAL")]
        public static System.Data.DataSet spUnionLocal (Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // The cast to object makes this a reference comparison, so any == operator the bridge
            // type might overload is bypassed. The exception is thrown before recordsaffected is
            // assigned, which C# allows because the method leaves by throwing.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            System.Data.DataSet dataset1 = new System.Data.DataSet();
            // The projection for the scan; the bridge is asked only for the names added here.
            System.Collections.Specialized.StringCollection stringcollection1 = new System.Collections.Specialized.StringCollection();
            stringcollection1.Add("LOCUNID");
            stringcollection1.Add("LOCID");
            stringcollection1.Add("LOCDESC");
            // These three tables reach ExecuteScan empty, since this query has no parameters.
            System.Collections.Hashtable hashtable1 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable3 = new System.Collections.Hashtable();
            // Set before the scan so the out value is 0 if the bridge returns null and the row
            // count is never read.
            recordsaffected = 0;
            System.Data.DataTable datatable1 = null;
            // The empty second argument is the filter text, so every row is scanned.
            // LockAction.None asks for no lock, and the empty last argument is the slot
            // spGetPayIDList fills with its ORDER BY column, so no ordering is requested here.
            datatable1 = dbconnection.ExecuteScan("PRS_SYSTEM_UNION_LOCAL", "", hashtable1, hashtable2, stringcollection1, hashtable3, Sage.Data.CRE.LockAction.None, "");
            dataset1.Tables.Add(datatable1);
            // Only a non-null result has rows to count; otherwise recordsaffected keeps the 0 set
            // above.
            if ((datatable1 != null))
            {
                // Clearing the view sort leaves DefaultView in the order the bridge returned,
                // since this query has no ORDER BY.
                dataset1.Tables[0].DefaultView.Sort = "";
                // The out value is the table's row count, so a scan that returns 12 rows gives
                // recordsaffected = 12.
                recordsaffected = dataset1.Tables[0].Rows.Count;
            }
            // The caller receives a DataSet whose single table holds the scan result.
            return dataset1;
        }
        
        /// <summary>
        /// Same steps as spUnionLocal, over PRS_SYSTEM_UNION_CLASS with four columns and no filter,
        /// lock or ordering. Only the order of the attributes differs, and the method body does not
        /// read them.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {"CLUNID", "CLLOCID", "CLID", "CLDESC"}, new string[] {"CLUNID", "CLLOCID", "CLID", "CLDESC"}, new string[] {"PRS_SYSTEM_UNION_CLASS"}, new string[] {"PRS_SYSTEM_UNION_CLASS"})]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRS_SYSTEM_UNION_CLASS")]
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spUnionClass ")]
        [Sage.Data.CRE.StoredProcedureColumnsAttribute(new string[] {"CLUNID", "CLLOCID", "CLID", "CLDESC"})]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spUnionClass () AS SELECT CLUNID, CLLOCID, CLID, CLDESC FROM PRS_SYSTEM_UNION_CLASS")]
        public static System.Data.DataSet spUnionClass (Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Reference check on the bridge, as in every method in this class.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            // A new DataSet for each call, so no result is shared between callers.
            System.Data.DataSet dataset2 = new System.Data.DataSet();
            // Four names, in the same order as StoredProcedureColumnsAttribute.
            System.Collections.Specialized.StringCollection stringcollection2 = new System.Collections.Specialized.StringCollection();
            stringcollection2.Add("CLUNID");
            stringcollection2.Add("CLLOCID");
            stringcollection2.Add("CLID");
            stringcollection2.Add("CLDESC");
            System.Collections.Hashtable hashtable4 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable5 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable6 = new System.Collections.Hashtable();
            // Stays 0 unless the scan returns a table.
            recordsaffected = 0;
            System.Data.DataTable datatable2 = null;
            // Whole-table scan: empty filter, no parameters, no lock, no ordering.
            datatable2 = dbconnection.ExecuteScan("PRS_SYSTEM_UNION_CLASS", "", hashtable4, hashtable5, stringcollection2, hashtable6, Sage.Data.CRE.LockAction.None, "");
            dataset2.Tables.Add(datatable2);
            if ((datatable2 != null))
            {
                // Keeps the bridge's row order in DefaultView.
                dataset2.Tables[0].DefaultView.Sort = "";
                // For example, 30 classes scanned gives recordsaffected = 30.
                recordsaffected = dataset2.Tables[0].Rows.Count;
            }
            return dataset2;
        }
        
        /// <summary>
        /// Reads the twenty listed columns of every PRM_MASTER_EMPLOYEE row with no filter, lock or
        /// ordering. The column list below repeats the same twenty names in the same order as the
        /// attributes; a name left out here would not be requested from the bridge even though the
        /// attributes still list it.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployees ")]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        [Sage.Data.CRE.StoredProcedureColumnsAttribute(new string[] {"EMPID", "ENAME", "ESSN", "EGID", "ESIN", "EPGID", "EGEND", "ERES2", "EWORK2", "ERES3", "EWORK3", "EUSEEMP", "EWCST", "EWCCD", "EFSTAT", "EEICST", "EPEX", "EPAY", "EPEN", "EHIRE"})]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {"EMPID", "ENAME", "ESSN", "EGID", "ESIN", "EPGID", "EGEND", "ERES2", "EWORK2", "ERES3", "EWORK3", "EUSEEMP", "EWCST", "EWCCD", "EFSTAT", "EEICST", "EPEX", "EPAY", "EPEN", "EHIRE"}, new string[] {"EMPID", "ENAME", "ESSN", "EGID", "ESIN", "EPGID", "EGEND", "ERES2", "EWORK2", "ERES3", "EWORK3", "EUSEEMP", "EWCST", "EWCCD", "EFSTAT", "EEICST", "EPEX", "EPAY", "EPEN", "EHIRE"}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployees () AS SELECT EMPID, ENAME, ESSN, EGID, ESIN, EPGID, EG" +
            "END, ERES2, EWORK2, ERES3, EWORK3, EUSEEMP, EWCST, EWCCD, EFSTAT, EEICST, EPEX, " +
            "EPAY, EPEN, EHIRE FROM PRM_MASTER_EMPLOYEE")]
        public static System.Data.DataSet spEmployees (Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Rejects a null bridge before any collection is built.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            System.Data.DataSet dataset3 = new System.Data.DataSet();
            // Twenty names, from EMPID to EHIRE, in the attribute order.
            System.Collections.Specialized.StringCollection stringcollection3 = new System.Collections.Specialized.StringCollection();
            stringcollection3.Add("EMPID");
            stringcollection3.Add("ENAME");
            stringcollection3.Add("ESSN");
            stringcollection3.Add("EGID");
            stringcollection3.Add("ESIN");
            stringcollection3.Add("EPGID");
            stringcollection3.Add("EGEND");
            stringcollection3.Add("ERES2");
            stringcollection3.Add("EWORK2");
            stringcollection3.Add("ERES3");
            stringcollection3.Add("EWORK3");
            stringcollection3.Add("EUSEEMP");
            stringcollection3.Add("EWCST");
            stringcollection3.Add("EWCCD");
            stringcollection3.Add("EFSTAT");
            stringcollection3.Add("EEICST");
            stringcollection3.Add("EPEX");
            stringcollection3.Add("EPAY");
            stringcollection3.Add("EPEN");
            stringcollection3.Add("EHIRE");
            // Passed empty, as this query has no parameters.
            System.Collections.Hashtable hashtable7 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable8 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable9 = new System.Collections.Hashtable();
            // Left at 0 if the bridge returns null.
            recordsaffected = 0;
            System.Data.DataTable datatable3 = null;
            // The empty filter scans every employee row; LockAction.None takes no lock, and the
            // empty last argument requests no ordering.
            datatable3 = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE", "", hashtable7, hashtable8, stringcollection3, hashtable9, Sage.Data.CRE.LockAction.None, "");
            dataset3.Tables.Add(datatable3);
            if ((datatable3 != null))
            {
                // No ORDER BY in this query, so the view keeps the order the bridge returned.
                dataset3.Tables[0].DefaultView.Sort = "";
                // The out value equals the number of employee rows scanned.
                recordsaffected = dataset3.Tables[0].Rows.Count;
            }
            return dataset3;
        }

        /// <summary>
        /// Inserts one PRM_MASTER_EMPLOYEE row from twenty typed arguments. The call attribute tags
        /// each argument as a Default value, while the update method also uses Original ones. EHIRE
        /// is taken as object, so a caller can pass null, DBNull, a DateTime or something
        /// convertible to one.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployees_INSERT    (@EMPID System.String, @ENAME System.String," +
            " @ESSN System.UInt32, @EGID System.String, @ESIN System.String, @EPGID System.St" +
            "ring, @EGEND System.Int16, @ERES2 System.String, @EWORK2 System.String, @ERES3 Sy" +
            "stem.String, @EWORK3 System.String, @EUSEEMP System.Boolean, @EWCST System.String" +
            ", @EWCCD System.String, @EFSTAT System.String, @EEICST System.String, @EPEX Syste" +
            "m.Byte, @EPAY System.String, @EPEN System.Boolean, @EHIRE System.DateTime) AS IN" +
            "SERT INTO PRM_MASTER_EMPLOYEE    (EMPID, ENAME, ESSN, EGID, ESIN, EPGID, EGEND, ERES" +
            "2, EWORK2, ERES3, EWORK3, EUSEEMP, EWCST, EWCCD, EFSTAT, EEICST, EPEX, EPAY, EPEN" +
            ", EHIRE) VALUES                             (@EMPID, @ENAME, @ESSN, @EGID, @ESIN" +
            ", @EPGID, @EGEND, @ERES2, @EWORK2, @ERES3, @EWORK3, @EUSEEMP, @EWCST, @EWCCD, @EF" +
            "STAT, @EEICST, @EPEX, @EPAY, @EPEN, @EHIRE)")]
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployees_INSERT [!String:EMPID:Default:@EMPID], [!String:ENAME:Default:@ENAME], [!UInt32:ESSN:Default:@ESSN], [!String:EGID:Default:@EGID], [!String:ESIN:Default:@ESIN], [!String:EPGID:Default:@EPGID], [!Int16:EGEND:Default:@EGEND], [!String:ERES2:Default:@ERES2], [!String:EWORK2:Default:@EWORK2], [!String:ERES3:Default:@ERES3], [!String:EWORK3:Default:@EWORK3], [!Boolean:EUSEEMP:Default:@EUSEEMP], [!String:EWCST:Default:@EWCST], [!String:EWCCD:Default:@EWCCD], [!String:EFSTAT:Default:@EFSTAT], [!String:EEICST:Default:@EEICST], [!Byte:EPEX:Default:@EPEX], [!String:EPAY:Default:@EPAY], [!Boolean:EPEN:Default:@EPEN], [!DateTime:EHIRE:Default:@EHIRE]")]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {}, new string[] {}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        public static System.Data.DataTable spEmployees_INSERT (string __paramEMPID, string __paramENAME, uint __paramESSN, string __paramEGID, string __paramESIN, string __paramEPGID, short __paramEGEND, string __paramERES2, string __paramEWORK2, string __paramERES3, string __paramEWORK3, bool __paramEUSEEMP, string __paramEWCST, string __paramEWCCD, string __paramEFSTAT, string __paramEEICST, byte __paramEPEX, string __paramEPAY, bool __paramEPEN, object __paramEHIRE, Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Null bridge check, run before any argument is read.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            // Zeroed first; ExecuteNonQuery then assigns it through its own out argument.
            recordsaffected = 0;
            // Maps each column name to the value to insert. Hashtable.Add throws on a repeated
            // key, so each column appears once, and a null string is stored as a null value rather
            // than being skipped.
            System.Collections.Hashtable hashtable10 = new System.Collections.Hashtable();
            hashtable10.Add("EMPID", __paramEMPID);
            hashtable10.Add("ENAME", __paramENAME);
            hashtable10.Add("ESSN", __paramESSN);
            hashtable10.Add("EGID", __paramEGID);
            hashtable10.Add("ESIN", __paramESIN);
            hashtable10.Add("EPGID", __paramEPGID);
            hashtable10.Add("EGEND", __paramEGEND);
            hashtable10.Add("ERES2", __paramERES2);
            hashtable10.Add("EWORK2", __paramEWORK2);
            hashtable10.Add("ERES3", __paramERES3);
            hashtable10.Add("EWORK3", __paramEWORK3);
            hashtable10.Add("EUSEEMP", __paramEUSEEMP);
            hashtable10.Add("EWCST", __paramEWCST);
            hashtable10.Add("EWCCD", __paramEWCCD);
            hashtable10.Add("EFSTAT", __paramEFSTAT);
            hashtable10.Add("EEICST", __paramEEICST);
            hashtable10.Add("EPEX", __paramEPEX);
            hashtable10.Add("EPAY", __paramEPAY);
            hashtable10.Add("EPEN", __paramEPEN);
            // null, DBNull and DateTime pass through unchanged; anything else goes through
            // Convert.ToDateTime. A string is parsed with the current culture's formats and throws
            // FormatException if it cannot be parsed, while a value such as an int throws
            // InvalidCastException, in both cases before the bridge is called.
            hashtable10.Add("EHIRE", ((((__paramEHIRE == null) 
                            || (__paramEHIRE is System.DBNull)) 
                            || (__paramEHIRE is System.DateTime)) 
                            ? __paramEHIRE : System.Convert.ToDateTime(__paramEHIRE)));
            // The same arguments keyed by their __param names. EHIRE is stored as passed, without
            // the conversion above. The insert's filter is empty, so no filter text refers to
            // these keys.
            System.Collections.Hashtable hashtable11 = new System.Collections.Hashtable();
            hashtable11.Add("__paramEMPID", __paramEMPID);
            hashtable11.Add("__paramENAME", __paramENAME);
            hashtable11.Add("__paramESSN", __paramESSN);
            hashtable11.Add("__paramEGID", __paramEGID);
            hashtable11.Add("__paramESIN", __paramESIN);
            hashtable11.Add("__paramEPGID", __paramEPGID);
            hashtable11.Add("__paramEGEND", __paramEGEND);
            hashtable11.Add("__paramERES2", __paramERES2);
            hashtable11.Add("__paramEWORK2", __paramEWORK2);
            hashtable11.Add("__paramERES3", __paramERES3);
            hashtable11.Add("__paramEWORK3", __paramEWORK3);
            hashtable11.Add("__paramEUSEEMP", __paramEUSEEMP);
            hashtable11.Add("__paramEWCST", __paramEWCST);
            hashtable11.Add("__paramEWCCD", __paramEWCCD);
            hashtable11.Add("__paramEFSTAT", __paramEFSTAT);
            hashtable11.Add("__paramEEICST", __paramEEICST);
            hashtable11.Add("__paramEPEX", __paramEPEX);
            hashtable11.Add("__paramEPAY", __paramEPAY);
            hashtable11.Add("__paramEPEN", __paramEPEN);
            hashtable11.Add("__paramEHIRE", __paramEHIRE);
            // A fresh table with no columns, handed to the bridge so that it can add columns and
            // rows to it.
            System.Data.DataTable datatable4 = new System.Data.DataTable();
            // QueryType.Insert with an empty filter; recordsaffected is assigned by the bridge.
            dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE", "", hashtable11, hashtable10, Sage.Data.CRE.QueryType.Insert, datatable4, out recordsaffected);
            // The result counts only if the bridge gave the table columns. Otherwise the caller
            // gets null rather than an empty table, so callers must check for null.
            if ((datatable4.Columns.Count > 0))
            {
                return datatable4;
            }
            return null;
        }

        /// <summary>
        /// Updates PRM_MASTER_EMPLOYEE rows whose twenty columns all still equal the Original_
        /// arguments, setting each column to its new argument. Pairing each new value with an
        /// Original_ one means a row changed after it was read falls outside the filter: if ENAME
        /// was edited elsewhere, __paramOriginal_ENAME no longer matches and that row is not
        /// updated.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {}, new string[] {}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployees_UPDATE    (@EMPID System.String, @Original_EMPID Sys" +
            "tem.String, @ENAME System.String, @Original_ENAME System.String, @ESSN System.UIn" +
            "t32, @Original_ESSN System.UInt32, @EGID System.String, @Original_EGID System.Str" +
            "ing, @ESIN System.String, @Original_ESIN System.String, @EPGID System.String, @O" +
            "riginal_EPGID System.String, @EGEND System.Int16, @Original_EGEND System.Int16, " +
            "@ERES2 System.String, @Original_ERES2 System.String, @EWORK2 System.String, @Ori" +
            "ginal_EWORK2 System.String, @ERES3 System.String, @Original_ERES3 System.String," +
            " @EWORK3 System.String, @Original_EWORK3 System.String, @EUSEEMP System.Boolean," +
            " @Original_EUSEEMP System.Boolean, @EWCST System.String, @Original_EWCST System.S" +
            "tring, @EWCCD System.String, @Original_EWCCD System.String, @EFSTAT System.String" +
            ", @Original_EFSTAT System.String, @EEICST System.String, @Original_EEICST System" +
            ".String, @EPEX System.Byte, @Original_EPEX System.Byte, @EPAY System.String, @Ori" +
            "ginal_EPAY System.String, @EPEN System.Boolean, @Original_EPEN System.Boolean, @" +
            "EHIRE System.DateTime, @Original_EHIRE System.DateTime) AS UPDATE PRM_MASTER_EMPL" +
            "OYEE SET                                 EMPID=@EMPID, ENAME=@ENAME, ESSN=@ESSN, E" +
            "GID=@EGID, ESIN=@ESIN, EPGID=@EPGID, EGEND=@EGEND, ERES2=@ERES2, EWORK2=@EWORK2, " +
            "ERES3=@ERES3, EWORK3=@EWORK3, EUSEEMP=@EUSEEMP, EWCST=@EWCST, EWCCD=@EWCCD, EFSTAT" +
            "=@EFSTAT, EEICST=@EEICST, EPEX=@EPEX, EPAY=@EPAY, EPEN=@EPEN, EHIRE=@EHIRE WHERE   " +
            "                            EMPID=@Original_EMPID and ENAME=@Original_ENAME and " +
            "ESSN=@Original_ESSN and EGID=@Original_EGID and ESIN=@Original_ESIN and EPGID=@Ori" +
            "ginal_EPGID and EGEND=@Original_EGEND and ERES2=@Original_ERES2 and EWORK2=@Origi" +
            "nal_EWORK2 and ERES3=@Original_ERES3 and EWORK3=@Original_EWORK3 and EUSEEMP=@Ori" +
            "ginal_EUSEEMP and EWCST=@Original_EWCST and EWCCD=@Original_EWCCD and EFSTAT=@Orig" +
            "inal_EFSTAT and EEICST=@Original_EEICST and EPEX=@Original_EPEX and EPAY=@Origi" +
            "nal_EPAY and EPEN=@Original_EPEN and EHIRE=@Original_EHIRE")]
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployees_UPDATE [!String:EMPID:Default:@EMPID], [!String:EMPID:Original:@Original_EMPID], [!String:ENAME:Default:@ENAME], [!String:ENAME:Original:@Original_ENAME], [!UInt32:ESSN:Default:@ESSN], [!UInt32:ESSN:Original:@Original_ESSN], [!String:EGID:Default:@EGID], [!String:EGID:Original:@Original_EGID], [!String:ESIN:Default:@ESIN], [!String:ESIN:Original:@Original_ESIN], [!String:EPGID:Default:@EPGID], [!String:EPGID:Original:@Original_EPGID], [!Int16:EGEND:Default:@EGEND], [!Int16:EGEND:Original:@Original_EGEND], [!String:ERES2:Default:@ERES2], [!String:ERES2:Original:@Original_ERES2], [!String:EWORK2:Default:@EWORK2], [!String:EWORK2:Original:@Original_EWORK2], [!String:ERES3:Default:@ERES3], [!String:ERES3:Original:@Original_ERES3], [!String:EWORK3:Default:@EWORK3], [!String:EWORK3:Original:@Original_EWORK3], [!Boolean:EUSEEMP:Default:@EUSEEMP], [!Boolean:EUSEEMP:Original:@Original_EUSEEMP], [!String:EWCST:Default:@EWCST], [!String:EWCST:Original:@Original_EWCST], [!String:EWCCD:Default:@EWCCD], [!String:EWCCD:Original:@Original_EWCCD], [!String:EFSTAT:Default:@EFSTAT], [!String:EFSTAT:Original:@Original_EFSTAT], [!String:EEICST:Default:@EEICST], [!String:EEICST:Original:@Original_EEICST], [!Byte:EPEX:Default:@EPEX], [!Byte:EPEX:Original:@Original_EPEX], [!String:EPAY:Default:@EPAY], [!String:EPAY:Original:@Original_EPAY], [!Boolean:EPEN:Default:@EPEN], [!Boolean:EPEN:Original:@Original_EPEN], [!DateTime:EHIRE:Default:@EHIRE], [!DateTime:EHIRE:Original:@Original_EHIRE]")]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        public static System.Data.DataTable spEmployees_UPDATE (string __paramEMPID, string __paramOriginal_EMPID, string __paramENAME, string __paramOriginal_ENAME, uint __paramESSN, uint __paramOriginal_ESSN, string __paramEGID, string __paramOriginal_EGID, string __paramESIN, string __paramOriginal_ESIN, string __paramEPGID, string __paramOriginal_EPGID, short __paramEGEND, short __paramOriginal_EGEND, string __paramERES2, string __paramOriginal_ERES2, string __paramEWORK2, string __paramOriginal_EWORK2, string __paramERES3, string __paramOriginal_ERES3, string __paramEWORK3, string __paramOriginal_EWORK3, bool __paramEUSEEMP, bool __paramOriginal_EUSEEMP, string __paramEWCST, string __paramOriginal_EWCST, string __paramEWCCD, string __paramOriginal_EWCCD, string __paramEFSTAT, string __paramOriginal_EFSTAT, string __paramEEICST, string __paramOriginal_EEICST, byte __paramEPEX, byte __paramOriginal_EPEX, string __paramEPAY, string __paramOriginal_EPAY, bool __paramEPEN, bool __paramOriginal_EPEN, object __paramEHIRE, object __paramOriginal_EHIRE, Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Null bridge check, before any argument is used.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            // Zeroed first, then assigned by ExecuteNonQuery.
            recordsaffected = 0;
            // New values keyed by column name, the SET part of the update. Original_ values are
            // not added to this table.
            System.Collections.Hashtable hashtable12 = new System.Collections.Hashtable();
            hashtable12.Add("EMPID", __paramEMPID);
            hashtable12.Add("ENAME", __paramENAME);
            hashtable12.Add("ESSN", __paramESSN);
            hashtable12.Add("EGID", __paramEGID);
            hashtable12.Add("ESIN", __paramESIN);
            hashtable12.Add("EPGID", __paramEPGID);
            hashtable12.Add("EGEND", __paramEGEND);
            hashtable12.Add("ERES2", __paramERES2);
            hashtable12.Add("EWORK2", __paramEWORK2);
            hashtable12.Add("ERES3", __paramERES3);
            hashtable12.Add("EWORK3", __paramEWORK3);
            hashtable12.Add("EUSEEMP", __paramEUSEEMP);
            hashtable12.Add("EWCST", __paramEWCST);
            hashtable12.Add("EWCCD", __paramEWCCD);
            hashtable12.Add("EFSTAT", __paramEFSTAT);
            hashtable12.Add("EEICST", __paramEEICST);
            hashtable12.Add("EPEX", __paramEPEX);
            hashtable12.Add("EPAY", __paramEPAY);
            hashtable12.Add("EPEN", __paramEPEN);
            // Same EHIRE rule as the insert: null, DBNull and DateTime pass through and anything
            // else goes through Convert.ToDateTime. Only the new value is converted;
            // __paramOriginal_EHIRE reaches the bridge only as passed, through the parameter
            // table.
            hashtable12.Add("EHIRE", ((((__paramEHIRE == null) 
                            || (__paramEHIRE is System.DBNull)) 
                            || (__paramEHIRE is System.DateTime)) 
                            ? __paramEHIRE : System.Convert.ToDateTime(__paramEHIRE)));
            // Every argument, new and Original_, keyed by its __param name. The filter text below
            // names the __paramOriginal_ keys, so renaming a key here without changing the filter
            // text breaks the link between them.
            System.Collections.Hashtable hashtable13 = new System.Collections.Hashtable();
            hashtable13.Add("__paramEMPID", __paramEMPID);
            hashtable13.Add("__paramOriginal_EMPID", __paramOriginal_EMPID);
            hashtable13.Add("__paramENAME", __paramENAME);
            hashtable13.Add("__paramOriginal_ENAME", __paramOriginal_ENAME);
            hashtable13.Add("__paramESSN", __paramESSN);
            hashtable13.Add("__paramOriginal_ESSN", __paramOriginal_ESSN);
            hashtable13.Add("__paramEGID", __paramEGID);
            hashtable13.Add("__paramOriginal_EGID", __paramOriginal_EGID);
            hashtable13.Add("__paramESIN", __paramESIN);
            hashtable13.Add("__paramOriginal_ESIN", __paramOriginal_ESIN);
            hashtable13.Add("__paramEPGID", __paramEPGID);
            hashtable13.Add("__paramOriginal_EPGID", __paramOriginal_EPGID);
            hashtable13.Add("__paramEGEND", __paramEGEND);
            hashtable13.Add("__paramOriginal_EGEND", __paramOriginal_EGEND);
            hashtable13.Add("__paramERES2", __paramERES2);
            hashtable13.Add("__paramOriginal_ERES2", __paramOriginal_ERES2);
            hashtable13.Add("__paramEWORK2", __paramEWORK2);
            hashtable13.Add("__paramOriginal_EWORK2", __paramOriginal_EWORK2);
            hashtable13.Add("__paramERES3", __paramERES3);
            hashtable13.Add("__paramOriginal_ERES3", __paramOriginal_ERES3);
            hashtable13.Add("__paramEWORK3", __paramEWORK3);
            hashtable13.Add("__paramOriginal_EWORK3", __paramOriginal_EWORK3);
            hashtable13.Add("__paramEUSEEMP", __paramEUSEEMP);
            hashtable13.Add("__paramOriginal_EUSEEMP", __paramOriginal_EUSEEMP);
            hashtable13.Add("__paramEWCST", __paramEWCST);
            hashtable13.Add("__paramOriginal_EWCST", __paramOriginal_EWCST);
            hashtable13.Add("__paramEWCCD", __paramEWCCD);
            hashtable13.Add("__paramOriginal_EWCCD", __paramOriginal_EWCCD);
            hashtable13.Add("__paramEFSTAT", __paramEFSTAT);
            hashtable13.Add("__paramOriginal_EFSTAT", __paramOriginal_EFSTAT);
            hashtable13.Add("__paramEEICST", __paramEEICST);
            hashtable13.Add("__paramOriginal_EEICST", __paramOriginal_EEICST);
            hashtable13.Add("__paramEPEX", __paramEPEX);
            hashtable13.Add("__paramOriginal_EPEX", __paramOriginal_EPEX);
            hashtable13.Add("__paramEPAY", __paramEPAY);
            hashtable13.Add("__paramOriginal_EPAY", __paramOriginal_EPAY);
            hashtable13.Add("__paramEPEN", __paramEPEN);
            hashtable13.Add("__paramOriginal_EPEN", __paramOriginal_EPEN);
            hashtable13.Add("__paramEHIRE", __paramEHIRE);
            hashtable13.Add("__paramOriginal_EHIRE", __paramOriginal_EHIRE);
            // Empty result table for the bridge, as in the insert.
            System.Data.DataTable datatable5 = new System.Data.DataTable();
            // The filter joins all twenty columns with AND, each compared with its
            // __paramOriginal_ key, so every one must match. The string pieces are concatenated at
            // compile time, so breaks inside names such as __paramOriginal_EFSTAT do not split the
            // names.
            dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE", " EMPID = __paramOriginal_EMPID   AND   ENAME = __paramOriginal_ENAME " +
                    "  AND   ESSN = __paramOriginal_ESSN   AND   EGID = __paramOriginal_EGID   AND   " +
                    "ESIN = __paramOriginal_ESIN   AND   EPGID = __paramOriginal_EPGID   AND   EGEND" +
                    " = __paramOriginal_EGEND   AND   ERES2 = __paramOriginal_ERES2   AND   EWORK2 =" +
                    " __paramOriginal_EWORK2   AND   ERES3 = __paramOriginal_ERES3   AND   EWORK3 = " +
                    "__paramOriginal_EWORK3   AND   EUSEEMP = __paramOriginal_EUSEEMP   AND   EWCST " +
                    "= __paramOriginal_EWCST   AND   EWCCD = __paramOriginal_EWCCD   AND   EFSTAT = _" +
                    "_paramOriginal_EFSTAT   AND   EEICST = __paramOriginal_EEICST   AND   EPEX = __p" +
                    "aramOriginal_EPEX   AND   EPAY = __paramOriginal_EPAY   AND   EPEN = __paramOrig" +
                    "inal_EPEN   AND   EHIRE = __paramOriginal_EHIRE ", hashtable13, hashtable12, Sage.Data.CRE.QueryType.Update, datatable5, out recordsaffected);
            // Same rule as the insert: a column-less result table becomes null for the caller.
            if ((datatable5.Columns.Count > 0))
            {
                return datatable5;
            }
            return null;
        }

        /// <summary>
        /// Scans PRM_MASTER_EMPLOYEE with LockAction.Unlock, the only method in this class that
        /// passes a lock action other than None. No columns, filter or ordering are given, matching
        /// the attribute query, which names only the table.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployees_UNLOCK ")]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {}, new string[] {}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployees_UNLOCK() AS UNLOCK PRM_MASTER_EMPLOYEE")]
        public static System.Data.DataSet spEmployees_UNLOCK (Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Null bridge check, as elsewhere.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            System.Data.DataSet dataset4 = new System.Data.DataSet();
            // Left empty: unlike the read methods, no columns are requested.
            System.Collections.Specialized.StringCollection stringcollection4 = new System.Collections.Specialized.StringCollection();
            System.Collections.Hashtable hashtable14 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable15 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable16 = new System.Collections.Hashtable();
            // Stays 0 if the bridge returns null.
            recordsaffected = 0;
            System.Data.DataTable datatable6 = null;
            // Same argument layout as the reads, with only the lock action changed to Unlock.
            datatable6 = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE", "", hashtable14, hashtable15, stringcollection4, hashtable16, Sage.Data.CRE.LockAction.Unlock, "");
            dataset4.Tables.Add(datatable6);
            if ((datatable6 != null))
            {
                // Clears the view sort, as in the other unordered calls.
                dataset4.Tables[0].DefaultView.Sort = "";
                // Counts whatever rows the bridge returns for this call.
                recordsaffected = dataset4.Tables[0].Rows.Count;
            }
            return dataset4;
        }

        /// <summary>
        /// Counts PRM_MASTER_EMPLOYEE rows for one EMPID. It scans the matching rows, sets
        /// recordsaffected from them and then passes the DataSet to Aggregates.COUNT.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeesCountForId [!String:EMPID:Default:@EMPID]")]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {"EMPID"}, new string[] {"EMPID"}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        [Sage.Data.CRE.StoredProcedureColumnsAttribute(new string[] {"EMPID"})]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeesCountForId (@EMPID System.String) AS SELECT COUNT(EMPI" +
            "D) FROM PRM_MASTER_EMPLOYEE WHERE EMPID=@EMPID")]
        public static System.Data.DataSet spEmployeesCountForId (string __paramEMPID, Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            // Null bridge check, before the argument is stored.
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            System.Data.DataSet dataset5 = new System.Data.DataSet();
            System.Collections.Specialized.StringCollection stringcollection5 = new System.Collections.Specialized.StringCollection();
            // Only EMPID is requested, the one column the count names.
            stringcollection5.Add("EMPID");
            System.Collections.Hashtable hashtable17 = new System.Collections.Hashtable();
            // The only parameter, keyed by the __paramEMPID name that the filter text below refers
            // to; a null argument is stored as a null value.
            hashtable17.Add("__paramEMPID", __paramEMPID);
            System.Collections.Hashtable hashtable18 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable19 = new System.Collections.Hashtable();
            recordsaffected = 0;
            System.Data.DataTable datatable7 = null;
            // The filter keeps rows whose EMPID equals the argument, with no lock and no ordering.
            datatable7 = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE", " EMPID = __paramEMPID ", hashtable17, hashtable18, stringcollection5, hashtable19, Sage.Data.CRE.LockAction.None, "");
            dataset5.Tables.Add(datatable7);
            if ((datatable7 != null))
            {
                dataset5.Tables[0].DefaultView.Sort = "";
                // The number of matching rows, e.g. 1 when the EMPID exists once and 0 when it is
                // absent.
                recordsaffected = dataset5.Tables[0].Rows.Count;
            }
            // Runs after recordsaffected is set, so the out value is the scanned row count
            // whatever COUNT does to the DataSet.
            Aggregates.COUNT(dataset5);
            return dataset5;
        }

        /// <summary>
        /// Reads five columns of every PRS_SYSTEM_PAY row. This is the only query here with an
        /// ORDER BY, and the code applies it twice: as the last ExecuteScan argument and as the
        /// DefaultView sort.
        /// </summary>
        [Sage.Data.CRE.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetPayIDList() AS SELECT PPAYID, PTYPE, PSAL, PDESC, PCAT FROM P" +
            "RS_SYSTEM_PAY ORDER BY PPAYID")]
        [Sage.Data.CRE.StoredProcedureTableNameAttribute("PRS_SYSTEM_PAY")]
        [Sage.Data.CRE.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetPayIDList ")]
        [Sage.Data.CRE.StoredProcedureAliasInformationAttribute(new string[] {"PPAYID", "PTYPE", "PSAL", "PDESC", "PCAT"}, new string[] {"PPAYID", "PTYPE", "PSAL", "PDESC", "PCAT"}, new string[] {"PRS_SYSTEM_PAY"}, new string[] {"PRS_SYSTEM_PAY"})]
        [Sage.Data.CRE.StoredProcedureColumnsAttribute(new string[] {"PPAYID", "PTYPE", "PSAL", "PDESC", "PCAT"})]
        public static System.Data.DataSet spGetPayIDList (Sage.Data.CRE.IDataBridge dbconnection, out int recordsaffected) {
            if ((object)dbconnection == null)
            {
                throw new Sage.Data.CRE.StoredProcedureException("Bad Connection");
            }
            // A new DataSet for each call.
            System.Data.DataSet dataset6 = new System.Data.DataSet();
            System.Collections.Specialized.StringCollection stringcollection6 = new System.Collections.Specialized.StringCollection();
            // Five names, in the same order as StoredProcedureColumnsAttribute.
            stringcollection6.Add("PPAYID");
            stringcollection6.Add("PTYPE");
            stringcollection6.Add("PSAL");
            stringcollection6.Add("PDESC");
            stringcollection6.Add("PCAT");
            System.Collections.Hashtable hashtable20 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable21 = new System.Collections.Hashtable();
            System.Collections.Hashtable hashtable22 = new System.Collections.Hashtable();
            // Stays 0 if the bridge returns null.
            recordsaffected = 0;
            System.Data.DataTable datatable8 = null;
            // PPAYID goes in the ordering slot, which the other scans leave empty, matching ORDER
            // BY PPAYID in the attribute query.
            datatable8 = dbconnection.ExecuteScan("PRS_SYSTEM_PAY", "", hashtable20, hashtable21, stringcollection6, hashtable22, Sage.Data.CRE.LockAction.None, "PPAYID");
            dataset6.Tables.Add(datatable8);
            if ((datatable8 != null))
            {
                // Sorting DefaultView orders only the view. Code reading Tables[0].Rows gets the
                // order the bridge returned, while code using DefaultView sees ascending PPAYID.
                dataset6.Tables[0].DefaultView.Sort = "PPAYID";
                // The out value is the number of pay rows scanned.
                recordsaffected = dataset6.Tables[0].Rows.Count;
            }
            // The caller receives the DataSet with its one sorted-view table.
            return dataset6;
        }
    }
}
