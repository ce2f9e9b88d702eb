/*
 * Inserts one row into the PRM_MASTER_EMPLOYEE_STATE table through an IDataBridge, as a static
 * member of the partial StoredProcedures class. The method first rejects a missing connection. It
 * then copies every argument into two hashtables, one keyed by table column name and one keyed by
 * the method's own parameter name, and passes both to the bridge's ExecuteNonQuery with
 * QueryType.Insert. The bridge reports the affected row count through the out parameter and may
 * fill a DataTable, which is returned only when it gained columns. No state is kept between calls,
 * since each call builds its own tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Sage.Data.CRE.SQLTools;
using Sage.Data.CRE.Interfaces;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{

	/*======================================================================
	spEmployeeStates_INSERT
    ======================================================================*/

    [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {"PRM_MASTER_EMPLOYEE_STATE"}, new string[] {"PRM_MASTER_EMPLOYEE_STATE"})]
    [StoredProcedureOriginalQuery(@" E2YDAYS, E2PYWKS, E2YWKS, E2PQREG, E2QREG, E2PQOT, E2QOT, E2PQOP, E2QOP, E2PQGRS, E2QGRS, E2PQRGH, E2QREGH, E2PQOTH, E2QOTH, E2PQDAY, E2QDAYS, E2PQWKS, E2QWKS, E2PMREG, E2MREG, E2PMOT, E2MOT, E2PMOP, E2MOP, E2PMGRS, E2MGRS, E2PMRGH, E2MREGH, E2PMOTH, E2MOTH, E2PMDAY, E2MDAYS, E2PMWKS, E2MWKS, E2USEFD, E2CPTAX, E2CYTAX, E2CPTXB, E2CYTXB, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPTXB, E2EYTXB, E2EPSUB, E2EYSUB, E2SPSSN) VALUES                                 (@EMPID2, @E2WORK2, @E2FSTAT, @E2PEX, @E2TAXCD, @E2TXCDA, @E2TXCD3, @E2TXDED, @E2PERCR, @E2PTCDT, @E2PRCR, @E2PYREG, @E2YREG, @E2PYOT, @E2YOT, @E2PYOP, @E2YOP, @E2PYGRS, @E2YGRS, @E2PYRGH, @E2YREGH, @E2PYOTH, @E2YOTH, @E2PYDAY, @E2YDAYS, @E2PYWKS, @E2YWKS, @E2PQREG, @E2QREG, @E2PQOT, @E2QOT, @E2PQOP, @E2QOP, @E2PQGRS, @E2QGRS, @E2PQRGH, @E2QREGH, @E2PQOTH, @E2QOTH, @E2PQDAY, @E2QDAYS, @E2PQWKS, @E2QWKS, @E2PMREG, @E2MREG, @E2PMOT, @E2MOT, @E2PMOP, @E2MOP, @E2PMGRS, @E2MGRS, @E2PMRGH, @E2MREGH, @E2PMOTH, @E2MOTH, @E2PMDAY, @E2MDAYS, @E2PMWKS, @E2MWKS, @E2USEFD, @E2CPTAX, @E2CYTAX, @E2CPTXB, @E2CYTXB, @E2CPSUB, @E2CYSUB, @E2EPTAX, @E2EYTAX, @E2EPTXB, @E2EYTXB, @E2EPSUB, @E2EYSUB, @E2SPSSN)")]
    [StoredProcedureOriginalQuery(@"CREATE PROCEDURE spEmployeeStates_INSERT   (@EMPID2 System.String, @E2WORK2 System.String, @E2FSTAT System.String, @E2PEX System.Byte, @E2TAXCD System.Byte, @E2TXCDA System.String, @E2TXCD3 System.String, @E2TXDED System.Double, @E2PERCR System.Double, @E2PTCDT System.DateTime, @E2PRCR System.Double, @E2PYREG System.Double, @E2YREG System.Double, @E2PYOT System.Double, @E2YOT System.Double, @E2PYOP System.Double, @E2YOP System.Double, @E2PYGRS System.Double, @E2YGRS System.Double, @E2PYRGH System.Double, @E2YREGH System.Double, @E2PYOTH System.Double, @E2YOTH System.Double, @E2PYDAY System.Int16, @E2YDAYS System.Int16, @E2PYWKS System.Double, @E2YWKS System.Double, @E2PQREG System.Double, @E2QREG System.Double, @E2PQOT System.Double, @E2QOT System.Double, @E2PQOP System.Double, @E2QOP System.Double, @E2PQGRS System.Double, @E2QGRS System.Double, @E2PQRGH System.Double, @E2QREGH System.Double, @E2PQOTH System.Double, @E2QOTH System.Double, @E2PQDAY System.Int16, @E2QDAYS System.Int16, @E2PQWKS System.Double, @E2QWKS System.Double, @E2PMREG System.Double, @E2MREG System.Double, @E2PMOT System.Double, @E2MOT System.Double, @E2PMOP System.Double, @E2MOP System.Double, @E2PMGRS System.Double, @E2MGRS System.Double, @E2PMRGH System.Double, @E2MREGH System.Double, @E2PMOTH System.Double, @E2MOTH System.Double, @E2PMDAY System.Int16, @E2MDAYS System.Int16, @E2PMWKS System.Double, @E2MWKS System.Double, @E2USEFD System.Boolean, @E2CPTAX System.Double, @E2CYTAX System.Double, @E2CPTXB System.Double, @E2CYTXB System.Double, @E2CPSUB System.Double, @E2CYSUB System.Double, @E2EPTAX System.Double, @E2EYTAX System.Double, @E2EPTXB System.Double, @E2EYTXB System.Double, @E2EPSUB System.Double, @E2EYSUB System.Double, @E2SPSSN System.UInt32) AS INSERT INTO PRM_MASTER_EMPLOYEE_STATE  (EMPID2, E2WORK2, E2FSTAT, E2PEX, E2TAXCD, E2TXCDA, E2TXCD3, E2TXDED, E2PERCR, E2PTCDT, E2PRCR, E2PYREG, E2YREG, E2PYOT, E2YOT, E2PYOP, E2YOP, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY,")]
    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
	[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStates_INSERT [!String:EMPID2:Default:@EMPID2], [!String:E2WORK2:Default:@E2WORK2], [!String:E2FSTAT:Default:@E2FSTAT], [!Byte:E2PEX:Default:@E2PEX], [!Byte:E2TAXCD:Default:@E2TAXCD], [!String:E2TXCDA:Default:@E2TXCDA], [!String:E2TXCD3:Default:@E2TXCD3], [!Double:E2TXDED:Default:@E2TXDED], [!Double:E2PERCR:Default:@E2PERCR], [!DateTime:E2PTCDT:Default:@E2PTCDT], [!Double:E2PRCR:Default:@E2PRCR], [!Double:E2PYREG:Default:@E2PYREG], [!Double:E2YREG:Default:@E2YREG], [!Double:E2PYOT:Default:@E2PYOT], [!Double:E2YOT:Default:@E2YOT], [!Double:E2PYOP:Default:@E2PYOP], [!Double:E2YOP:Default:@E2YOP], [!Double:E2PYGRS:Default:@E2PYGRS], [!Double:E2YGRS:Default:@E2YGRS], [!Double:E2PYRGH:Default:@E2PYRGH], [!Double:E2YREGH:Default:@E2YREGH], [!Double:E2PYOTH:Default:@E2PYOTH], [!Double:E2YOTH:Default:@E2YOTH], [!Int16:E2PYDAY:Default:@E2PYDAY], [!Int16:E2YDAYS:Default:@E2YDAYS], [!Double:E2PYWKS:Default:@E2PYWKS], [!Double:E2YWKS:Default:@E2YWKS], [!Double:E2PQREG:Default:@E2PQREG], [!Double:E2QREG:Default:@E2QREG], [!Double:E2PQOT:Default:@E2PQOT], [!Double:E2QOT:Default:@E2QOT], [!Double:E2PQOP:Default:@E2PQOP], [!Double:E2QOP:Default:@E2QOP], [!Double:E2PQGRS:Default:@E2PQGRS], [!Double:E2QGRS:Default:@E2QGRS], [!Double:E2PQRGH:Default:@E2PQRGH], [!Double:E2QREGH:Default:@E2QREGH], [!Double:E2PQOTH:Default:@E2PQOTH], [!Double:E2QOTH:Default:@E2QOTH], [!Int16:E2PQDAY:Default:@E2PQDAY], [!Int16:E2QDAYS:Default:@E2QDAYS], [!Double:E2PQWKS:Default:@E2PQWKS], [!Double:E2QWKS:Default:@E2QWKS], [!Double:E2PMREG:Default:@E2PMREG], [!Double:E2MREG:Default:@E2MREG], [!Double:E2PMOT:Default:@E2PMOT], [!Double:E2MOT:Default:@E2MOT], [!Double:E2PMOP:Default:@E2PMOP], [!Double:E2MOP:Default:@E2MOP], [!Double:E2PMGRS:Default:@E2PMGRS], [!Double:E2MGRS:Default:@E2MGRS], [!Double:E2PMRGH:Default:@E2PMRGH], [!Double:E2MREGH:Default:@E2MREGH], [!Double:E2PMOTH:Default:@E2PMOTH], [!Double:E2MOTH:Default:@E2MOTH], [!Int16:E2PMDAY:Default:@E2PMDAY], [!Int16:E2MDAYS:Default:@E2MDAYS], [!Double:E2PMWKS:Default:@E2PMWKS], [!Double:E2MWKS:Default:@E2MWKS], [!Boolean:E2USEFD:Default:@E2USEFD], [!Double:E2CPTAX:Default:@E2CPTAX], [!Double:E2CYTAX:Default:@E2CYTAX], [!Double:E2CPTXB:Default:@E2CPTXB], [!Double:E2CYTXB:Default:@E2CYTXB], [!Double:E2CPSUB:Default:@E2CPSUB], [!Double:E2CYSUB:Default:@E2CYSUB], [!Double:E2EPTAX:Default:@E2EPTAX], [!Double:E2EYTAX:Default:@E2EYTAX], [!Double:E2EPTXB:Default:@E2EPTXB], [!Double:E2EYTXB:Default:@E2EYTXB], [!Double:E2EPSUB:Default:@E2EPSUB], [!Double:E2EYSUB:Default:@E2EYSUB], [!UInt32:E2SPSSN:Default:@E2SPSSN]")]
	public static DataTable spEmployeeStates_INSERT(string __paramEMPID2, string __paramE2WORK2, string __paramE2FSTAT, byte __paramE2PEX, byte __paramE2TAXCD, string __paramE2TXCDA, string __paramE2TXCD3, double __paramE2TXDED, double __paramE2PERCR, object __paramE2PTCDT, double __paramE2PRCR, double __paramE2PYREG, double __paramE2YREG, double __paramE2PYOT, double __paramE2YOT, double __paramE2PYOP, double __paramE2YOP, double __paramE2PYGRS, double __paramE2YGRS, double __paramE2PYRGH, double __paramE2YREGH, double __paramE2PYOTH, double __paramE2YOTH, short __paramE2PYDAY, short __paramE2YDAYS, double __paramE2PYWKS, double __paramE2YWKS, double __paramE2PQREG, double __paramE2QREG, double __paramE2PQOT, double __paramE2QOT, double __paramE2PQOP, double __paramE2QOP, double __paramE2PQGRS, double __paramE2QGRS, double __paramE2PQRGH, double __paramE2QREGH, double __paramE2PQOTH, double __paramE2QOTH, short __paramE2PQDAY, short __paramE2QDAYS, double __paramE2PQWKS, double __paramE2QWKS, double __paramE2PMREG, double __paramE2MREG, double __paramE2PMOT, double __paramE2MOT, double __paramE2PMOP, double __paramE2MOP, double __paramE2PMGRS, double __paramE2MGRS, double __paramE2PMRGH, double __paramE2MREGH, double __paramE2PMOTH, double __paramE2MOTH, short __paramE2PMDAY, short __paramE2MDAYS, double __paramE2PMWKS, double __paramE2MWKS, bool __paramE2USEFD, double __paramE2CPTAX, double __paramE2CYTAX, double __paramE2CPTXB, double __paramE2CYTXB, double __paramE2CPSUB, double __paramE2CYSUB, double __paramE2EPTAX, double __paramE2EYTAX, double __paramE2EPTXB, double __paramE2EYTXB, double __paramE2EPSUB, double __paramE2EYSUB, uint __paramE2SPSSN, IDataBridge dbconnection, out int recordsaffected)
	{
		// The connection is checked before anything else, so a null bridge fails with
		// StoredProcedureException carrying the message "Bad Connection" and no conversion or
		// hashtable work happens. No other argument is validated here: null strings pass straight
		// through as null values.
		if(dbconnection == null)
			throw new StoredProcedureException("Bad Connection");
		// An out parameter must be assigned before the method can return normally. Setting zero
		// here gives it a defined value up front, and the bridge's own out argument overwrites it
		// once ExecuteNonQuery returns.
		recordsaffected = 0;
            
            
            
		// Column-keyed table: each key is a column name of PRM_MASTER_EMPLOYEE_STATE and each
		// value is what goes into that column. Hashtable keeps no insertion order, so the order of
		// the Add calls below carries no meaning; only the key names must match the columns.
		System.Collections.Hashtable __tempparamtable = new System.Collections.Hashtable();
        // Second table keyed by the C# parameter names with the "__param" prefix, holding the
        // arguments as received. It differs from the column-keyed table only for E2PTCDT, which is
        // stored here unconverted.
        System.Collections.Hashtable __tempparam = new System.Collections.Hashtable();
		
		// Hashtable.Add throws ArgumentException on a repeated key, so each column may be added
		// only once; adding one twice would fail the whole call before the bridge is reached. Null
		// values are allowed, so a null EMPID2 string is stored as a null entry rather than
		// rejected.
		__tempparamtable.Add("EMPID2", __paramEMPID2);
		__tempparamtable.Add("E2WORK2", __paramE2WORK2);
		__tempparamtable.Add("E2FSTAT", __paramE2FSTAT);
		// E2PEX and E2TAXCD are bytes, so the signature itself limits them to 0 through 255. A
		// caller holding an int must cast, and a value like 300 cast unchecked arrives here as 44.
		__tempparamtable.Add("E2PEX", __paramE2PEX);
		__tempparamtable.Add("E2TAXCD", __paramE2TAXCD);
		__tempparamtable.Add("E2TXCDA", __paramE2TXCDA);
		__tempparamtable.Add("E2TXCD3", __paramE2TXCD3);
		// Doubles are added with no rounding, so a value such as 0.1 reaches the bridge exactly as
		// the caller computed it, with binary floating point error included.
		__tempparamtable.Add("E2TXDED", __paramE2TXDED);
		__tempparamtable.Add("E2PERCR", __paramE2PERCR);
		// E2PTCDT is taken as object so that null or DBNull can pass through unchanged. The null
		// check must come first, because Convert.ToDateTime(null) would return DateTime.MinValue
		// and store a real date instead of an empty value. Anything else is converted: a DateTime
		// passes through as is, and a string is parsed with the current culture, throwing
		// FormatException if it is not a date. A type with no date conversion, such as an int,
		// throws InvalidCastException. Either failure happens before the bridge call, so no row is
		// written.
		__tempparamtable.Add("E2PTCDT", (__paramE2PTCDT==null || __paramE2PTCDT is DBNull) ? __paramE2PTCDT : System.Convert.ToDateTime((__paramE2PTCDT)));
		__tempparamtable.Add("E2PRCR", __paramE2PRCR);
		__tempparamtable.Add("E2PYREG", __paramE2PYREG);
		__tempparamtable.Add("E2YREG", __paramE2YREG);
		__tempparamtable.Add("E2PYOT", __paramE2PYOT);
		__tempparamtable.Add("E2YOT", __paramE2YOT);
		__tempparamtable.Add("E2PYOP", __paramE2PYOP);
		__tempparamtable.Add("E2YOP", __paramE2YOP);
		__tempparamtable.Add("E2PYGRS", __paramE2PYGRS);
		__tempparamtable.Add("E2YGRS", __paramE2YGRS);
		__tempparamtable.Add("E2PYRGH", __paramE2PYRGH);
		__tempparamtable.Add("E2YREGH", __paramE2YREGH);
		__tempparamtable.Add("E2PYOTH", __paramE2PYOTH);
		__tempparamtable.Add("E2YOTH", __paramE2YOTH);
		// Short arguments like this one are boxed as Int16, so a value of 7 is stored as (short)7.
		// Unboxing that entry as int would throw InvalidCastException, since unboxing needs the
		// exact type.
		__tempparamtable.Add("E2PYDAY", __paramE2PYDAY);
		__tempparamtable.Add("E2YDAYS", __paramE2YDAYS);
		__tempparamtable.Add("E2PYWKS", __paramE2PYWKS);
		__tempparamtable.Add("E2YWKS", __paramE2YWKS);
		__tempparamtable.Add("E2PQREG", __paramE2PQREG);
		__tempparamtable.Add("E2QREG", __paramE2QREG);
		__tempparamtable.Add("E2PQOT", __paramE2PQOT);
		__tempparamtable.Add("E2QOT", __paramE2QOT);
		__tempparamtable.Add("E2PQOP", __paramE2PQOP);
		__tempparamtable.Add("E2QOP", __paramE2QOP);
		__tempparamtable.Add("E2PQGRS", __paramE2PQGRS);
		__tempparamtable.Add("E2QGRS", __paramE2QGRS);
		__tempparamtable.Add("E2PQRGH", __paramE2PQRGH);
		__tempparamtable.Add("E2QREGH", __paramE2QREGH);
		__tempparamtable.Add("E2PQOTH", __paramE2PQOTH);
		__tempparamtable.Add("E2QOTH", __paramE2QOTH);
		__tempparamtable.Add("E2PQDAY", __paramE2PQDAY);
		__tempparamtable.Add("E2QDAYS", __paramE2QDAYS);
		__tempparamtable.Add("E2PQWKS", __paramE2PQWKS);
		__tempparamtable.Add("E2QWKS", __paramE2QWKS);
		__tempparamtable.Add("E2PMREG", __paramE2PMREG);
		__tempparamtable.Add("E2MREG", __paramE2MREG);
		__tempparamtable.Add("E2PMOT", __paramE2PMOT);
		__tempparamtable.Add("E2MOT", __paramE2MOT);
		__tempparamtable.Add("E2PMOP", __paramE2PMOP);
		__tempparamtable.Add("E2MOP", __paramE2MOP);
		__tempparamtable.Add("E2PMGRS", __paramE2PMGRS);
		__tempparamtable.Add("E2MGRS", __paramE2MGRS);
		__tempparamtable.Add("E2PMRGH", __paramE2PMRGH);
		__tempparamtable.Add("E2MREGH", __paramE2MREGH);
		__tempparamtable.Add("E2PMOTH", __paramE2PMOTH);
		__tempparamtable.Add("E2MOTH", __paramE2MOTH);
		__tempparamtable.Add("E2PMDAY", __paramE2PMDAY);
		__tempparamtable.Add("E2MDAYS", __paramE2MDAYS);
		__tempparamtable.Add("E2PMWKS", __paramE2PMWKS);
		__tempparamtable.Add("E2MWKS", __paramE2MWKS);
		// E2USEFD is the only bool argument and is boxed as System.Boolean. Because the parameter
		// is not nullable, this entry always holds true or false, never null.
		__tempparamtable.Add("E2USEFD", __paramE2USEFD);
		__tempparamtable.Add("E2CPTAX", __paramE2CPTAX);
		__tempparamtable.Add("E2CYTAX", __paramE2CYTAX);
		__tempparamtable.Add("E2CPTXB", __paramE2CPTXB);
		__tempparamtable.Add("E2CYTXB", __paramE2CYTXB);
		__tempparamtable.Add("E2CPSUB", __paramE2CPSUB);
		__tempparamtable.Add("E2CYSUB", __paramE2CYSUB);
		__tempparamtable.Add("E2EPTAX", __paramE2EPTAX);
		__tempparamtable.Add("E2EYTAX", __paramE2EYTAX);
		__tempparamtable.Add("E2EPTXB", __paramE2EPTXB);
		__tempparamtable.Add("E2EYTXB", __paramE2EYTXB);
		__tempparamtable.Add("E2EPSUB", __paramE2EPSUB);
		__tempparamtable.Add("E2EYSUB", __paramE2EYSUB);
		// E2SPSSN is a uint, so it ranges from 0 through 4294967295 and cannot carry a negative
		// value. It is the last column added, matching the last column in the INSERT list in the
		// method's attribute.
		__tempparamtable.Add("E2SPSSN", __paramE2SPSSN);

        // These keys are plain string literals, so renaming a method parameter does not change
        // them; a renamed parameter must also be renamed in its string here to stay in step. The
        // duplicate-key rule of Hashtable.Add applies to this table too.
        __tempparam.Add("__paramEMPID2", __paramEMPID2);
		__tempparam.Add("__paramE2WORK2", __paramE2WORK2);
		__tempparam.Add("__paramE2FSTAT", __paramE2FSTAT);
		__tempparam.Add("__paramE2PEX", __paramE2PEX);
		__tempparam.Add("__paramE2TAXCD", __paramE2TAXCD);
		__tempparam.Add("__paramE2TXCDA", __paramE2TXCDA);
		__tempparam.Add("__paramE2TXCD3", __paramE2TXCD3);
		__tempparam.Add("__paramE2TXDED", __paramE2TXDED);
		__tempparam.Add("__paramE2PERCR", __paramE2PERCR);
		// Unlike the column-keyed entry, the raw object is stored here, so a date given as a
		// string stays a string. An unparseable value has already raised an exception during the
		// conversion above, before this line runs.
		__tempparam.Add("__paramE2PTCDT", __paramE2PTCDT);
		__tempparam.Add("__paramE2PRCR", __paramE2PRCR);
		__tempparam.Add("__paramE2PYREG", __paramE2PYREG);
		__tempparam.Add("__paramE2YREG", __paramE2YREG);
		__tempparam.Add("__paramE2PYOT", __paramE2PYOT);
		__tempparam.Add("__paramE2YOT", __paramE2YOT);
		__tempparam.Add("__paramE2PYOP", __paramE2PYOP);
		__tempparam.Add("__paramE2YOP", __paramE2YOP);
		__tempparam.Add("__paramE2PYGRS", __paramE2PYGRS);
		__tempparam.Add("__paramE2YGRS", __paramE2YGRS);
		__tempparam.Add("__paramE2PYRGH", __paramE2PYRGH);
		__tempparam.Add("__paramE2YREGH", __paramE2YREGH);
		__tempparam.Add("__paramE2PYOTH", __paramE2PYOTH);
		__tempparam.Add("__paramE2YOTH", __paramE2YOTH);
		__tempparam.Add("__paramE2PYDAY", __paramE2PYDAY);
		__tempparam.Add("__paramE2YDAYS", __paramE2YDAYS);
		__tempparam.Add("__paramE2PYWKS", __paramE2PYWKS);
		__tempparam.Add("__paramE2YWKS", __paramE2YWKS);
		__tempparam.Add("__paramE2PQREG", __paramE2PQREG);
		__tempparam.Add("__paramE2QREG", __paramE2QREG);
		__tempparam.Add("__paramE2PQOT", __paramE2PQOT);
		__tempparam.Add("__paramE2QOT", __paramE2QOT);
		__tempparam.Add("__paramE2PQOP", __paramE2PQOP);
		__tempparam.Add("__paramE2QOP", __paramE2QOP);
		__tempparam.Add("__paramE2PQGRS", __paramE2PQGRS);
		__tempparam.Add("__paramE2QGRS", __paramE2QGRS);
		__tempparam.Add("__paramE2PQRGH", __paramE2PQRGH);
		__tempparam.Add("__paramE2QREGH", __paramE2QREGH);
		__tempparam.Add("__paramE2PQOTH", __paramE2PQOTH);
		__tempparam.Add("__paramE2QOTH", __paramE2QOTH);
		__tempparam.Add("__paramE2PQDAY", __paramE2PQDAY);
		__tempparam.Add("__paramE2QDAYS", __paramE2QDAYS);
		__tempparam.Add("__paramE2PQWKS", __paramE2PQWKS);
		__tempparam.Add("__paramE2QWKS", __paramE2QWKS);
		__tempparam.Add("__paramE2PMREG", __paramE2PMREG);
		__tempparam.Add("__paramE2MREG", __paramE2MREG);
		__tempparam.Add("__paramE2PMOT", __paramE2PMOT);
		__tempparam.Add("__paramE2MOT", __paramE2MOT);
		__tempparam.Add("__paramE2PMOP", __paramE2PMOP);
		__tempparam.Add("__paramE2MOP", __paramE2MOP);
		__tempparam.Add("__paramE2PMGRS", __paramE2PMGRS);
		__tempparam.Add("__paramE2MGRS", __paramE2MGRS);
		__tempparam.Add("__paramE2PMRGH", __paramE2PMRGH);
		__tempparam.Add("__paramE2MREGH", __paramE2MREGH);
		__tempparam.Add("__paramE2PMOTH", __paramE2PMOTH);
		__tempparam.Add("__paramE2MOTH", __paramE2MOTH);
		__tempparam.Add("__paramE2PMDAY", __paramE2PMDAY);
		__tempparam.Add("__paramE2MDAYS", __paramE2MDAYS);
		__tempparam.Add("__paramE2PMWKS", __paramE2PMWKS);
		__tempparam.Add("__paramE2MWKS", __paramE2MWKS);
		__tempparam.Add("__paramE2USEFD", __paramE2USEFD);
		__tempparam.Add("__paramE2CPTAX", __paramE2CPTAX);
		__tempparam.Add("__paramE2CYTAX", __paramE2CYTAX);
		__tempparam.Add("__paramE2CPTXB", __paramE2CPTXB);
		__tempparam.Add("__paramE2CYTXB", __paramE2CYTXB);
		__tempparam.Add("__paramE2CPSUB", __paramE2CPSUB);
		__tempparam.Add("__paramE2CYSUB", __paramE2CYSUB);
		__tempparam.Add("__paramE2EPTAX", __paramE2EPTAX);
		__tempparam.Add("__paramE2EYTAX", __paramE2EYTAX);
		__tempparam.Add("__paramE2EPTXB", __paramE2EPTXB);
		__tempparam.Add("__paramE2EYTXB", __paramE2EYTXB);
		__tempparam.Add("__paramE2EPSUB", __paramE2EPSUB);
		__tempparam.Add("__paramE2EYSUB", __paramE2EYSUB);
		// After this line, both tables hold 73 entries, one per argument.
		__tempparam.Add("__paramE2SPSSN", __paramE2SPSSN);
		// A new DataTable with no columns is handed to the bridge to fill. Its column count
		// afterwards, not its row count, decides what the method returns.
		DataTable __temptable = new DataTable();
        // The table name is passed explicitly along with QueryType.Insert, and the empty second
        // argument is passed as it stands. recordsaffected receives the bridge's count, replacing
        // the zero set earlier. Nothing here catches exceptions, so any failure inside the bridge
        // propagates unchanged to the caller.
        dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_STATE", "", __tempparam, __tempparamtable, QueryType.Insert, __temptable, out recordsaffected);
		// A table is returned only when the bridge added at least one column, and a table with
		// columns but zero rows is still returned. An untouched table yields null, so callers must
		// handle a null result and use recordsaffected for the row count.
		if(__temptable.Columns.Count > 0)
			return __temptable;
		else
			return null;
	}
	
    }
}
