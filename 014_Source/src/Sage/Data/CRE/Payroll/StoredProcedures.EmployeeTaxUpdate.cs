/*
 * Wraps four operations on payroll tables as static methods of the partial StoredProcedures class.
 * They are a conditional update of one PRM_MASTER_EMPLOYEE_TAX row, an unlock of that table, a
 * counting scan of the same table and a counting scan of PRS_SYSTEM_GL_ENTRY_SETTINGS. Each method
 * rejects a null IDataBridge, fills hashtables with values keyed by the names its filter string
 * uses, and passes the table name, filter and hashtables to the bridge's ExecuteNonQuery or
 * ExecuteScan. Results come back as a DataTable or DataSet, with a row count in recordsaffected.
 * The methods share no fields, and their attributes hold the table, columns, call path and SQL
 * text, none of which the method bodies read.
 */
using System;
using System.Collections;
using System.Data;
using Sage.Data;
using System.Collections.Specialized;
using Sage.Security;
using Sage.Data.CRE;
using Sage.Services;
using Sage.LiveCode.ExternalCode;
using Sage.LiveCode.PreProcessing;
using Sage.LiveCode.Functions.Text;
using Sage.LiveCode.Functions.Style;
using Sage.LiveCode.CoreServices;
using Sage.LiveCode.SafeTransactions.Common;
using Sage.LiveCode.Collections;
using Sage.LiveCode.Collections.Emulation;
using Sage.LiveCode.NullSafety;
using Sage.LiveCode.EventHandling;
using Sage.LiveCode.Object;
using Sage.LiveCode.Object.Emulation;
using Sage.LiveCode.Object.Emulation.Adaptors;
using Sage.LiveCode.Object.DatabaseObjects;
using Sage.LiveCode.Object.Image;
using Sage.ScreenDesigner.MetaData;
using Sage.ScreenDesigner;
using Sage.LiveCode.CodeSpace;
using System.Data.Common;
namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Updates a PRM_MASTER_EMPLOYEE_TAX row only if every column still holds the value the
		/// caller passes as its Original_ argument. Each column therefore arrives twice: once as
		/// the value to write and once as the value to match. The call string tags these pairs
		/// Default and Original. The SQL text is split across two StoredProcedureOriginalQuery
		/// attributes, and the first one listed holds the tail that begins with the ETPYTAX value.
		/// </summary>
		[StoredProcedureAliasInformation(new string[] { }, new string[] { }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" })]
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
		[StoredProcedureOriginalQuery(@"@ETPYTAX, ETYTAX=@ETYTAX, ETPYTXB=@ETPYTXB, ETYTXBL=@ETYTXBL, ETPYSUB=@ETPYSUB, ETYSUBJ=@ETYSUBJ, ETPQTAX=@ETPQTAX, ETQTAX=@ETQTAX, ETPQTXB=@ETPQTXB, ETQTXBL=@ETQTXBL, ETPQSUB=@ETPQSUB, ETQSUBJ=@ETQSUBJ, ETPMTAX=@ETPMTAX, ETMTAX=@ETMTAX, ETPMTXB=@ETPMTXB, ETMTXBL=@ETMTXBL, ETPMSUB=@ETPMSUB, ETMSUBJ=@ETMSUBJ, ETTTAX=@ETTTAX, ETTTXBL=@ETTTXBL, ETTSUBJ=@ETTSUBJ, ETPQSUH=@ETPQSUH, ETQSUIH=@ETQSUIH, ETPQSUW=@ETPQSUW, ETQSUIW=@ETQSUIW WHERE ETEMPID=@Original_ETEMPID and ETLEV=@Original_ETLEV and ETTXID=@Original_ETTXID and ETAMETH=@Original_ETAMETH and ETAAMT=@Original_ETAAMT and ETFID=@Original_ETFID and ETRECIP=@Original_ETRECIP and ETPYTAX=@Original_ETPYTAX and ETYTAX=@Original_ETYTAX and ETPYTXB=@Original_ETPYTXB and ETYTXBL=@Original_ETYTXBL and ETPYSUB=@Original_ETPYSUB and ETYSUBJ=@Original_ETYSUBJ and ETPQTAX=@Original_ETPQTAX and ETQTAX=@Original_ETQTAX and ETPQTXB=@Original_ETPQTXB and ETQTXBL=@Original_ETQTXBL and ETPQSUB=@Original_ETPQSUB and ETQSUBJ=@Original_ETQSUBJ and ETPMTAX=@Original_ETPMTAX and ETMTAX=@Original_ETMTAX and ETPMTXB=@Original_ETPMTXB and ETMTXBL=@Original_ETMTXBL and ETPMSUB=@Original_ETPMSUB and ETMSUBJ=@Original_ETMSUBJ and ETTTAX=@Original_ETTTAX and ETTTXBL=@Original_ETTTXBL and ETTSUBJ=@Original_ETTSUBJ and ETPQSUH=@Original_ETPQSUH and ETQSUIH=@Original_ETQSUIH and ETPQSUW=@Original_ETPQSUW and ETQSUIW=@Original_ETQSUIW")]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spEmployeeTax_UPDATE  (@ETEMPID System.String, @Original_ETEMPID System.String, @ETLEV System.Int16, @Original_ETLEV System.Int16, @ETTXID System.String, @Original_ETTXID System.String, @ETAMETH System.Int16, @Original_ETAMETH System.Int16, @ETAAMT System.Double, @Original_ETAAMT System.Double, @ETFID System.String, @Original_ETFID System.String, @ETRECIP System.String, @Original_ETRECIP System.String, @ETPYTAX System.Double, @Original_ETPYTAX System.Double, @ETYTAX System.Double, @Original_ETYTAX System.Double, @ETPYTXB System.Double, @Original_ETPYTXB System.Double, @ETYTXBL System.Double, @Original_ETYTXBL System.Double, @ETPYSUB System.Double, @Original_ETPYSUB System.Double, @ETYSUBJ System.Double, @Original_ETYSUBJ System.Double, @ETPQTAX System.Double, @Original_ETPQTAX System.Double, @ETQTAX System.Double, @Original_ETQTAX System.Double, @ETPQTXB System.Double, @Original_ETPQTXB System.Double, @ETQTXBL System.Double, @Original_ETQTXBL System.Double, @ETPQSUB System.Double, @Original_ETPQSUB System.Double, @ETQSUBJ System.Double, @Original_ETQSUBJ System.Double, @ETPMTAX System.Double, @Original_ETPMTAX System.Double, @ETMTAX System.Double, @Original_ETMTAX System.Double, @ETPMTXB System.Double, @Original_ETPMTXB System.Double, @ETMTXBL System.Double, @Original_ETMTXBL System.Double, @ETPMSUB System.Double, @Original_ETPMSUB System.Double, @ETMSUBJ System.Double, @Original_ETMSUBJ System.Double, @ETTTAX System.Double, @Original_ETTTAX System.Double, @ETTTXBL System.Double, @Original_ETTTXBL System.Double, @ETTSUBJ System.Double, @Original_ETTSUBJ System.Double, @ETPQSUH System.Double, @Original_ETPQSUH System.Double, @ETQSUIH System.Double, @Original_ETQSUIH System.Double, @ETPQSUW System.Double, @Original_ETPQSUW System.Double, @ETQSUIW System.Double, @Original_ETQSUIW System.Double) AS UPDATE PRM_MASTER_EMPLOYEE_TAX SET ETEMPID=@ETEMPID, ETLEV=@ETLEV, ETTXID=@ETTXID, ETAMETH=@ETAMETH, ETAAMT=@ETAAMT, ETFID=@ETFID, ETRECIP=@ETRECIP, ETPYTAX=")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax_UPDATE [!String:ETEMPID:Default:@ETEMPID], [!String:ETEMPID:Original:@Original_ETEMPID], [!Int16:ETLEV:Default:@ETLEV], [!Int16:ETLEV:Original:@Original_ETLEV], [!String:ETTXID:Default:@ETTXID], [!String:ETTXID:Original:@Original_ETTXID], [!Int16:ETAMETH:Default:@ETAMETH], [!Int16:ETAMETH:Original:@Original_ETAMETH], [!Double:ETAAMT:Default:@ETAAMT], [!Double:ETAAMT:Original:@Original_ETAAMT], [!String:ETFID:Default:@ETFID], [!String:ETFID:Original:@Original_ETFID], [!String:ETRECIP:Default:@ETRECIP], [!String:ETRECIP:Original:@Original_ETRECIP], [!Double:ETPYTAX:Default:@ETPYTAX], [!Double:ETPYTAX:Original:@Original_ETPYTAX], [!Double:ETYTAX:Default:@ETYTAX], [!Double:ETYTAX:Original:@Original_ETYTAX], [!Double:ETPYTXB:Default:@ETPYTXB], [!Double:ETPYTXB:Original:@Original_ETPYTXB], [!Double:ETYTXBL:Default:@ETYTXBL], [!Double:ETYTXBL:Original:@Original_ETYTXBL], [!Double:ETPYSUB:Default:@ETPYSUB], [!Double:ETPYSUB:Original:@Original_ETPYSUB], [!Double:ETYSUBJ:Default:@ETYSUBJ], [!Double:ETYSUBJ:Original:@Original_ETYSUBJ], [!Double:ETPQTAX:Default:@ETPQTAX], [!Double:ETPQTAX:Original:@Original_ETPQTAX], [!Double:ETQTAX:Default:@ETQTAX], [!Double:ETQTAX:Original:@Original_ETQTAX], [!Double:ETPQTXB:Default:@ETPQTXB], [!Double:ETPQTXB:Original:@Original_ETPQTXB], [!Double:ETQTXBL:Default:@ETQTXBL], [!Double:ETQTXBL:Original:@Original_ETQTXBL], [!Double:ETPQSUB:Default:@ETPQSUB], [!Double:ETPQSUB:Original:@Original_ETPQSUB], [!Double:ETQSUBJ:Default:@ETQSUBJ], [!Double:ETQSUBJ:Original:@Original_ETQSUBJ], [!Double:ETPMTAX:Default:@ETPMTAX], [!Double:ETPMTAX:Original:@Original_ETPMTAX], [!Double:ETMTAX:Default:@ETMTAX], [!Double:ETMTAX:Original:@Original_ETMTAX], [!Double:ETPMTXB:Default:@ETPMTXB], [!Double:ETPMTXB:Original:@Original_ETPMTXB], [!Double:ETMTXBL:Default:@ETMTXBL], [!Double:ETMTXBL:Original:@Original_ETMTXBL], [!Double:ETPMSUB:Default:@ETPMSUB], [!Double:ETPMSUB:Original:@Original_ETPMSUB], [!Double:ETMSUBJ:Default:@ETMSUBJ], [!Double:ETMSUBJ:Original:@Original_ETMSUBJ], [!Double:ETTTAX:Default:@ETTTAX], [!Double:ETTTAX:Original:@Original_ETTTAX], [!Double:ETTTXBL:Default:@ETTTXBL], [!Double:ETTTXBL:Original:@Original_ETTTXBL], [!Double:ETTSUBJ:Default:@ETTSUBJ], [!Double:ETTSUBJ:Original:@Original_ETTSUBJ], [!Double:ETPQSUH:Default:@ETPQSUH], [!Double:ETPQSUH:Original:@Original_ETPQSUH], [!Double:ETQSUIH:Default:@ETQSUIH], [!Double:ETQSUIH:Original:@Original_ETQSUIH], [!Double:ETPQSUW:Default:@ETPQSUW], [!Double:ETPQSUW:Original:@Original_ETPQSUW], [!Double:ETQSUIW:Default:@ETQSUIW], [!Double:ETQSUIW:Original:@Original_ETQSUIW]")]
		public static DataTable spEmployeeTax_UPDATE ( System.String __paramETEMPID  ,  System.String __paramOriginal_ETEMPID  ,  System.Int16 __paramETLEV  ,  System.Int16 __paramOriginal_ETLEV  ,  System.String __paramETTXID  ,  System.String __paramOriginal_ETTXID  ,  System.Int16 __paramETAMETH  ,  System.Int16 __paramOriginal_ETAMETH  ,  System.Double __paramETAAMT  ,  System.Double __paramOriginal_ETAAMT  ,  System.String __paramETFID  ,  System.String __paramOriginal_ETFID  ,  System.String __paramETRECIP  ,  System.String __paramOriginal_ETRECIP  ,  System.Double __paramETPYTAX  ,  System.Double __paramOriginal_ETPYTAX  ,  System.Double __paramETYTAX  ,  System.Double __paramOriginal_ETYTAX  ,  System.Double __paramETPYTXB  ,  System.Double __paramOriginal_ETPYTXB  ,  System.Double __paramETYTXBL  ,  System.Double __paramOriginal_ETYTXBL  ,  System.Double __paramETPYSUB  ,  System.Double __paramOriginal_ETPYSUB  ,  System.Double __paramETYSUBJ  ,  System.Double __paramOriginal_ETYSUBJ  ,  System.Double __paramETPQTAX  ,  System.Double __paramOriginal_ETPQTAX  ,  System.Double __paramETQTAX  ,  System.Double __paramOriginal_ETQTAX  ,  System.Double __paramETPQTXB  ,  System.Double __paramOriginal_ETPQTXB  ,  System.Double __paramETQTXBL  ,  System.Double __paramOriginal_ETQTXBL  ,  System.Double __paramETPQSUB  ,  System.Double __paramOriginal_ETPQSUB  ,  System.Double __paramETQSUBJ  ,  System.Double __paramOriginal_ETQSUBJ  ,  System.Double __paramETPMTAX  ,  System.Double __paramOriginal_ETPMTAX  ,  System.Double __paramETMTAX  ,  System.Double __paramOriginal_ETMTAX  ,  System.Double __paramETPMTXB  ,  System.Double __paramOriginal_ETPMTXB  ,  System.Double __paramETMTXBL  ,  System.Double __paramOriginal_ETMTXBL  ,  System.Double __paramETPMSUB  ,  System.Double __paramOriginal_ETPMSUB  ,  System.Double __paramETMSUBJ  ,  System.Double __paramOriginal_ETMSUBJ  ,  System.Double __paramETTTAX  ,  System.Double __paramOriginal_ETTTAX  ,  System.Double __paramETTTXBL  ,  System.Double __paramOriginal_ETTTXBL  ,  System.Double __paramETTSUBJ  ,  System.Double __paramOriginal_ETTSUBJ  ,  System.Double __paramETPQSUH  ,  System.Double __paramOriginal_ETPQSUH  ,  System.Double __paramETQSUIH  ,  System.Double __paramOriginal_ETQSUIH  ,  System.Double __paramETPQSUW  ,  System.Double __paramOriginal_ETPQSUW  ,  System.Double __paramETQSUIW  ,  System.Double __paramOriginal_ETQSUIW, IDataBridge dbconnection, out int recordsaffected)
		{
		// Every method here checks the bridge before building anything, so a null connection fails
		// fast with a StoredProcedureException instead of a null dereference inside the bridge
		// call.
		if (dbconnection == null) { throw new StoredProcedureException("Bad Connection"); }
		// recordsaffected starts at zero, and the bridge call below then supplies the real count
		// through its own out argument.
		recordsaffected = 0;
		Hashtable param ;
		// param holds only the values to write, keyed by bare column names with no prefix. The
		// Original_ arguments are left out of it because they are used solely for matching.
		param = new Hashtable ();
		param["ETEMPID"] = __paramETEMPID;
		param["ETLEV"] = __paramETLEV;
		param["ETTXID"] = __paramETTXID;
		param["ETAMETH"] = __paramETAMETH;
		// The double arguments are already double, so these casts leave their values unchanged.
		// The string and Int16 arguments go into the table as they are, so an Int16 is stored
		// boxed as a short.
		param["ETAAMT"] = (double)  __paramETAAMT;
		param["ETFID"] = __paramETFID;
		param["ETRECIP"] = __paramETRECIP;
		param["ETPYTAX"] = (double)  __paramETPYTAX;
		param["ETYTAX"] = (double)  __paramETYTAX;
		param["ETPYTXB"] = (double)  __paramETPYTXB;
		param["ETYTXBL"] = (double)  __paramETYTXBL;
		param["ETPYSUB"] = (double)  __paramETPYSUB;
		param["ETYSUBJ"] = (double)  __paramETYSUBJ;
		param["ETPQTAX"] = (double)  __paramETPQTAX;
		param["ETQTAX"] = (double)  __paramETQTAX;
		param["ETPQTXB"] = (double)  __paramETPQTXB;
		param["ETQTXBL"] = (double)  __paramETQTXBL;
		param["ETPQSUB"] = (double)  __paramETPQSUB;
		param["ETQSUBJ"] = (double)  __paramETQSUBJ;
		param["ETPMTAX"] = (double)  __paramETPMTAX;
		param["ETMTAX"] = (double)  __paramETMTAX;
		param["ETPMTXB"] = (double)  __paramETPMTXB;
		param["ETMTXBL"] = (double)  __paramETMTXBL;
		param["ETPMSUB"] = (double)  __paramETPMSUB;
		param["ETMSUBJ"] = (double)  __paramETMSUBJ;
		param["ETTTAX"] = (double)  __paramETTTAX;
		param["ETTTXBL"] = (double)  __paramETTTXBL;
		param["ETTSUBJ"] = (double)  __paramETTSUBJ;
		param["ETPQSUH"] = (double)  __paramETPQSUH;
		param["ETQSUIH"] = (double)  __paramETQSUIH;
		param["ETPQSUW"] = (double)  __paramETPQSUW;
		param["ETQSUIW"] = (double)  __paramETQSUIW;
		Hashtable paramdefinition ;
		// paramdefinition holds every argument, both new and Original_, keyed by its full __param
		// argument name. The filter below refers to values by these exact key names. If a key is
		// renamed here without the matching change in the filter text, that condition no longer
		// finds its value.
		paramdefinition = new Hashtable ();
		paramdefinition["__paramETEMPID"] =  __paramETEMPID;
		paramdefinition["__paramOriginal_ETEMPID"] =  __paramOriginal_ETEMPID;
		paramdefinition["__paramETLEV"] =  __paramETLEV;
		paramdefinition["__paramOriginal_ETLEV"] =  __paramOriginal_ETLEV;
		paramdefinition["__paramETTXID"] =  __paramETTXID;
		paramdefinition["__paramOriginal_ETTXID"] =  __paramOriginal_ETTXID;
		paramdefinition["__paramETAMETH"] =  __paramETAMETH;
		paramdefinition["__paramOriginal_ETAMETH"] =  __paramOriginal_ETAMETH;
		paramdefinition["__paramETAAMT"] =  __paramETAAMT;
		paramdefinition["__paramOriginal_ETAAMT"] =  __paramOriginal_ETAAMT;
		paramdefinition["__paramETFID"] =  __paramETFID;
		paramdefinition["__paramOriginal_ETFID"] =  __paramOriginal_ETFID;
		paramdefinition["__paramETRECIP"] =  __paramETRECIP;
		paramdefinition["__paramOriginal_ETRECIP"] =  __paramOriginal_ETRECIP;
		paramdefinition["__paramETPYTAX"] =  __paramETPYTAX;
		paramdefinition["__paramOriginal_ETPYTAX"] =  __paramOriginal_ETPYTAX;
		paramdefinition["__paramETYTAX"] =  __paramETYTAX;
		paramdefinition["__paramOriginal_ETYTAX"] =  __paramOriginal_ETYTAX;
		paramdefinition["__paramETPYTXB"] =  __paramETPYTXB;
		paramdefinition["__paramOriginal_ETPYTXB"] =  __paramOriginal_ETPYTXB;
		paramdefinition["__paramETYTXBL"] =  __paramETYTXBL;
		paramdefinition["__paramOriginal_ETYTXBL"] =  __paramOriginal_ETYTXBL;
		paramdefinition["__paramETPYSUB"] =  __paramETPYSUB;
		paramdefinition["__paramOriginal_ETPYSUB"] =  __paramOriginal_ETPYSUB;
		paramdefinition["__paramETYSUBJ"] =  __paramETYSUBJ;
		paramdefinition["__paramOriginal_ETYSUBJ"] =  __paramOriginal_ETYSUBJ;
		paramdefinition["__paramETPQTAX"] =  __paramETPQTAX;
		paramdefinition["__paramOriginal_ETPQTAX"] =  __paramOriginal_ETPQTAX;
		paramdefinition["__paramETQTAX"] =  __paramETQTAX;
		paramdefinition["__paramOriginal_ETQTAX"] =  __paramOriginal_ETQTAX;
		paramdefinition["__paramETPQTXB"] =  __paramETPQTXB;
		paramdefinition["__paramOriginal_ETPQTXB"] =  __paramOriginal_ETPQTXB;
		paramdefinition["__paramETQTXBL"] =  __paramETQTXBL;
		paramdefinition["__paramOriginal_ETQTXBL"] =  __paramOriginal_ETQTXBL;
		paramdefinition["__paramETPQSUB"] =  __paramETPQSUB;
		paramdefinition["__paramOriginal_ETPQSUB"] =  __paramOriginal_ETPQSUB;
		paramdefinition["__paramETQSUBJ"] =  __paramETQSUBJ;
		paramdefinition["__paramOriginal_ETQSUBJ"] =  __paramOriginal_ETQSUBJ;
		paramdefinition["__paramETPMTAX"] =  __paramETPMTAX;
		paramdefinition["__paramOriginal_ETPMTAX"] =  __paramOriginal_ETPMTAX;
		paramdefinition["__paramETMTAX"] =  __paramETMTAX;
		paramdefinition["__paramOriginal_ETMTAX"] =  __paramOriginal_ETMTAX;
		paramdefinition["__paramETPMTXB"] =  __paramETPMTXB;
		paramdefinition["__paramOriginal_ETPMTXB"] =  __paramOriginal_ETPMTXB;
		paramdefinition["__paramETMTXBL"] =  __paramETMTXBL;
		paramdefinition["__paramOriginal_ETMTXBL"] =  __paramOriginal_ETMTXBL;
		paramdefinition["__paramETPMSUB"] =  __paramETPMSUB;
		paramdefinition["__paramOriginal_ETPMSUB"] =  __paramOriginal_ETPMSUB;
		paramdefinition["__paramETMSUBJ"] =  __paramETMSUBJ;
		paramdefinition["__paramOriginal_ETMSUBJ"] =  __paramOriginal_ETMSUBJ;
		paramdefinition["__paramETTTAX"] =  __paramETTTAX;
		paramdefinition["__paramOriginal_ETTTAX"] =  __paramOriginal_ETTTAX;
		paramdefinition["__paramETTTXBL"] =  __paramETTTXBL;
		paramdefinition["__paramOriginal_ETTTXBL"] =  __paramOriginal_ETTTXBL;
		paramdefinition["__paramETTSUBJ"] =  __paramETTSUBJ;
		paramdefinition["__paramOriginal_ETTSUBJ"] =  __paramOriginal_ETTSUBJ;
		paramdefinition["__paramETPQSUH"] =  __paramETPQSUH;
		paramdefinition["__paramOriginal_ETPQSUH"] =  __paramOriginal_ETPQSUH;
		paramdefinition["__paramETQSUIH"] =  __paramETQSUIH;
		paramdefinition["__paramOriginal_ETQSUIH"] =  __paramOriginal_ETQSUIH;
		paramdefinition["__paramETPQSUW"] =  __paramETPQSUW;
		paramdefinition["__paramOriginal_ETPQSUW"] =  __paramOriginal_ETPQSUW;
		paramdefinition["__paramETQSUIW"] =  __paramETQSUIW;
		paramdefinition["__paramOriginal_ETQSUIW"] =  __paramOriginal_ETQSUIW;
		DataTable retdata ;
		// An empty DataTable is handed to the bridge, and afterwards its column count decides
		// whether anything is returned to the caller.
		retdata = new DataTable ();
		// The filter ANDs an equality test for all 32 columns against their __paramOriginal_
		// values, so one stale value stops the match. For example, a caller reads a row with
		// ETYTAX 100 and passes Original_ETYTAX 100 and ETYTAX 120. If the stored ETYTAX has
		// changed to 110 in the meantime, the ETYTAX test fails and the row is left as it is. The
		// new ETEMPID, ETLEV and ETTXID values can differ from the Original_ ones, which lets this
		// call change the values used to match the row.
		dbconnection.ExecuteNonQuery ( "PRM_MASTER_EMPLOYEE_TAX" ,  " ETEMPID = __paramOriginal_ETEMPID   AND   ETLEV = __paramOriginal_ETLEV   AND   ETTXID = __paramOriginal_ETTXID   AND   ETAMETH = __paramOriginal_ETAMETH   AND   ETAAMT = __paramOriginal_ETAAMT   AND   ETFID = __paramOriginal_ETFID   AND   ETRECIP = __paramOriginal_ETRECIP   AND   ETPYTAX = __paramOriginal_ETPYTAX   AND   ETYTAX = __paramOriginal_ETYTAX   AND   ETPYTXB = __paramOriginal_ETPYTXB   AND   ETYTXBL = __paramOriginal_ETYTXBL   AND   ETPYSUB = __paramOriginal_ETPYSUB   AND   ETYSUBJ = __paramOriginal_ETYSUBJ   AND   ETPQTAX = __paramOriginal_ETPQTAX   AND   ETQTAX = __paramOriginal_ETQTAX   AND   ETPQTXB = __paramOriginal_ETPQTXB   AND   ETQTXBL = __paramOriginal_ETQTXBL   AND   ETPQSUB = __paramOriginal_ETPQSUB   AND   ETQSUBJ = __paramOriginal_ETQSUBJ   AND   ETPMTAX = __paramOriginal_ETPMTAX   AND   ETMTAX = __paramOriginal_ETMTAX   AND   ETPMTXB = __paramOriginal_ETPMTXB   AND   ETMTXBL = __paramOriginal_ETMTXBL   AND   ETPMSUB = __paramOriginal_ETPMSUB   AND   ETMSUBJ = __paramOriginal_ETMSUBJ   AND   ETTTAX = __paramOriginal_ETTTAX   AND   ETTTXBL = __paramOriginal_ETTTXBL   AND   ETTSUBJ = __paramOriginal_ETTSUBJ   AND   ETPQSUH = __paramOriginal_ETPQSUH   AND   ETQSUIH = __paramOriginal_ETQSUIH   AND   ETPQSUW = __paramOriginal_ETPQSUW   AND   ETQSUIW = __paramOriginal_ETQSUIW " ,  paramdefinition ,  param , QueryType.UPDATEQUERY , retdata , out recordsaffected);
		// The table is returned only if the bridge gave it at least one column. Otherwise the
		// caller gets null, so callers have to rely on recordsaffected rather than on the returned
		// table.
		if (retdata.Columns.Count > 0) { return retdata; } else { return null;}}
		/// <summary>
		/// Releases locks on PRM_MASTER_EMPLOYEE_TAX by running a scan with LockAction.UNLOCK. It
		/// takes no arguments beyond the bridge, and its SQL text is a bare UNLOCK of the table.
		/// </summary>
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spEmployeeTax_UNLOCK() AS UNLOCK PRM_MASTER_EMPLOYEE_TAX")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax_UNLOCK ")]
		[StoredProcedureAliasInformation(new string[] { }, new string[] { }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" })]
		public static DataSet spEmployeeTax_UNLOCK ( IDataBridge dbconnection, out int recordsaffected)
		{
		// A null bridge is rejected with the same exception and message as the other methods.
		if (dbconnection == null) { throw new StoredProcedureException("Bad Connection"); }
		DataSet retdata;
		retdata = new DataSet ();
		StringCollection columns;
		// The column list, both parameter tables and the operator table all stay empty because the
		// unlock has no filter or column selection. Empty collections are passed rather than null.
		columns = new StringCollection ();
		Hashtable param;
		param = new Hashtable ();
		Hashtable paramdefinition;
		paramdefinition = new Hashtable ();
		Hashtable @operator;
		@operator = new Hashtable ();
		recordsaffected =0;
		DataTable tmptable;
		tmptable = null;
		// An empty filter string is passed, so no row condition is applied to the unlock. The lock
		// action argument is what separates this scan from the read-only scans further down.
		tmptable = dbconnection.ExecuteScan ( "PRM_MASTER_EMPLOYEE_TAX" ,  "" ,  param ,  paramdefinition ,  columns ,  @operator ,  LockAction .  UNLOCK ,  "" );
		retdata.Tables.Add (tmptable);
		// recordsaffected is set only when the bridge returned a table. If it did not, the value
		// stays at zero.
		if (tmptable != null)
		{
((DataView)((DataTable)retdata.Tables[0]).DefaultView).Sort = "";
// recordsaffected is the number of rows in the table the unlock scan returned, not a count of
// locks released. The default view's sort is cleared just before this.
recordsaffected = ((DataTable)retdata.Tables[0]).Rows.Count;
		}
		return retdata;}
		/// <summary>
		/// Counts PRM_MASTER_EMPLOYEE_TAX rows for one employee, level and tax ID with a read-only
		/// scan that fetches only ETTXID. The SQL text applies COUNT(ETTXID) with the same three
		/// conditions.
		/// </summary>
		[StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
		[StoredProcedureColumns(new string[] { "ETTXID" })]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTaxCountForEmployeeLevelAndTax [!String:employeeID:Default:@employeeID], [!Int16:level:Default:@level], [!String:taxID:Default:@taxID]")]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spEmployeeTaxCountForEmployeeLevelAndTax (@employeeID System.String, @level System.Int16, @taxID System.String) AS SELECT COUNT(ETTXID) FROM PRM_MASTER_EMPLOYEE_TAX WHERE ETEMPID=@employeeID and ETLEV=@level and ETTXID=@taxID")]
		[StoredProcedureAliasInformation(new string[] { "ETTXID" }, new string[] { "ETTXID" }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" })]
		public static DataSet spEmployeeTaxCountForEmployeeLevelAndTax ( System.String __paramemployeeID  ,  System.Int16 __paramlevel  ,  System.String __paramtaxID , IDataBridge dbconnection, out int recordsaffected)
		{
		if (dbconnection == null) { throw new StoredProcedureException("Bad Connection"); }
		DataSet retdata;
		retdata = new DataSet ();
		StringCollection columns;
		columns = new StringCollection ();
		// Only ETTXID is requested, matching the single column named in the attributes and the
		// column the SQL text counts.
		columns.Add("ETTXID");
		Hashtable param;
		param = new Hashtable ();
		Hashtable paramdefinition;
		paramdefinition = new Hashtable ();
		// These three keys are the names the filter below uses. The param table stays empty
		// because this scan writes nothing.
		paramdefinition["__paramemployeeID"] =  __paramemployeeID;
		paramdefinition["__paramlevel"] =  __paramlevel;
		paramdefinition["__paramtaxID"] =  __paramtaxID;
		Hashtable @operator;
		@operator = new Hashtable ();
		recordsaffected =0;
		DataTable tmptable;
		tmptable = null;
		// All three conditions must hold at once. For example, employeeID "E1", level 2 and taxID
		// "T1" return only rows where ETEMPID is "E1", ETLEV is 2 and ETTXID is "T1". Unlike the
		// update, this method passes paramdefinition before param in the bridge call.
		tmptable = dbconnection.ExecuteScan ( "PRM_MASTER_EMPLOYEE_TAX" ,  " ETEMPID = __paramemployeeID   AND   ETLEV = __paramlevel   AND   ETTXID = __paramtaxID " ,  paramdefinition ,  param ,  columns ,  @operator ,  LockAction .  READONLY ,  "" );
		retdata.Tables.Add (tmptable);
		if (tmptable != null)
		{
((DataView)((DataTable)retdata.Tables[0]).DefaultView).Sort = "";
// recordsaffected takes the row count of the scanned table here, before Aggregates.COUNT runs, so
// it reflects the rows the scan matched.
recordsaffected = ((DataTable)retdata.Tables[0]).Rows.Count;
		}
// The return value of Aggregates.COUNT is not used. The same retdata instance is returned on the
// next line, so any count the caller sees must come from changes this call makes to retdata.
Sage.LiveCode.CodeSpace.Aggregates.COUNT(retdata);
		return retdata;}
		/// <summary>
		/// Counts PRS_SYSTEM_GL_ENTRY_SETTINGS rows in which HEARN, HDED or HFRINGE equals an empty
		/// string literal. The conditions are ORed, so a row with just one such field is enough to
		/// match. The attributes name all columns with "*".
		/// </summary>
		[StoredProcedureTableName("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
		[StoredProcedureColumns(new string[] { "*" })]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spMissingRequiredFieldsCount() AS SELECT COUNT(*) FROM PRS_SYSTEM_GL_ENTRY_SETTINGS WHERE HEARN="""" OR HDED ="""" OR HFRINGE=""""")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spMissingRequiredFieldsCount ")]
		[StoredProcedureAliasInformation(new string[] { "*" }, new string[] { "*" }, new string[] { "PRS_SYSTEM_GL_ENTRY_SETTINGS" }, new string[] { "PRS_SYSTEM_GL_ENTRY_SETTINGS" })]
		public static DataSet spMissingRequiredFieldsCount ( IDataBridge dbconnection, out int recordsaffected)
		{
		// Same null-bridge guard as the methods above. The filter here takes no arguments, so both
		// parameter tables remain empty.
		if (dbconnection == null) { throw new StoredProcedureException("Bad Connection"); }
		DataSet retdata;
		retdata = new DataSet ();
		StringCollection columns;
		columns = new StringCollection ();
		Hashtable param;
		param = new Hashtable ();
		Hashtable paramdefinition;
		paramdefinition = new Hashtable ();
		Hashtable @operator;
		@operator = new Hashtable ();
		recordsaffected =0;
		DataTable tmptable;
		tmptable = null;
		// In this verbatim string each pair of doubled quotes becomes one quote character. The
		// filter text the bridge receives therefore compares each field to a pair of quotes, which
		// is the same form the SQL text in the attributes uses. The scan is read-only and passes
		// an empty column list.
		tmptable = dbconnection.ExecuteScan ( "PRS_SYSTEM_GL_ENTRY_SETTINGS" ,  @" HEARN = """"   OR   HDED = """"   OR   HFRINGE = """" " ,  paramdefinition ,  param ,  columns ,  @operator ,  LockAction .  READONLY ,  "" );
		retdata.Tables.Add (tmptable);
		if (tmptable != null)
		{
((DataView)((DataTable)retdata.Tables[0]).DefaultView).Sort = "";
// As in the other scans, recordsaffected is the row count before the aggregate is applied. Here
// that is the number of rows with at least one of the three fields matching.
recordsaffected = ((DataTable)retdata.Tables[0]).Rows.Count;
		}
// Aggregates.COUNT is called on the whole DataSet and its result is discarded, in the same way as
// in the employee tax count.
Sage.LiveCode.CodeSpace.Aggregates.COUNT(retdata);
		// The DataSet is returned even when the scan matched no rows. In that case recordsaffected
		// stays at zero and the caller receives the tables exactly as the scan and the aggregate
		// left them.
		return retdata;}
	}
}
