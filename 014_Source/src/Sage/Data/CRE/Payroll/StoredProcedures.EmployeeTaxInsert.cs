/*
 * Inserts one row into PRM_MASTER_EMPLOYEE_TAX by copying the 32 column values into two hashtables
 * and passing them to the supplied IDataBridge's ExecuteNonQuery as an INSERT. The attributes
 * describe the same insert as metadata: a call string, the CREATE PROCEDURE text, the table name
 * and alias lists; the method body itself never reads them. The only shared state is the DataTable
 * and the recordsaffected count, both filled by the bridge call. The method needs a non-null
 * connection and returns either the bridge-filled table or null.
 */
using System;
using System.Data;
using Sage.Data.CRE.Interfaces;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax_INSERT [!String:ETEMPID:Default:@ETEMPID], [!Int16:ETLEV:Default:@ETLEV], [!String:ETTXID:Default:@ETTXID], [!Int16:ETAMETH:Default:@ETAMETH], [!Double:ETAAMT:Default:@ETAAMT], [!String:ETFID:Default:@ETFID], [!String:ETRECIP:Default:@ETRECIP], [!Double:ETPYTAX:Default:@ETPYTAX], [!Double:ETYTAX:Default:@ETYTAX], [!Double:ETPYTXB:Default:@ETPYTXB], [!Double:ETYTXBL:Default:@ETYTXBL], [!Double:ETPYSUB:Default:@ETPYSUB], [!Double:ETYSUBJ:Default:@ETYSUBJ], [!Double:ETPQTAX:Default:@ETPQTAX], [!Double:ETQTAX:Default:@ETQTAX], [!Double:ETPQTXB:Default:@ETPQTXB], [!Double:ETQTXBL:Default:@ETQTXBL], [!Double:ETPQSUB:Default:@ETPQSUB], [!Double:ETQSUBJ:Default:@ETQSUBJ], [!Double:ETPMTAX:Default:@ETPMTAX], [!Double:ETMTAX:Default:@ETMTAX], [!Double:ETPMTXB:Default:@ETPMTXB], [!Double:ETMTXBL:Default:@ETMTXBL], [!Double:ETPMSUB:Default:@ETPMSUB], [!Double:ETMSUBJ:Default:@ETMSUBJ], [!Double:ETTTAX:Default:@ETTTAX], [!Double:ETTTXBL:Default:@ETTTXBL], [!Double:ETTSUBJ:Default:@ETTSUBJ], [!Double:ETPQSUH:Default:@ETPQSUH], [!Double:ETQSUIH:Default:@ETQSUIH], [!Double:ETPQSUW:Default:@ETPQSUW], [!Double:ETQSUIW:Default:@ETQSUIW]")]
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeTax_INSERT  (@ETEMPID System.String, @ETLEV System.Int16, @ETTXID System.String, @ETAMETH System.Int16, @ETAAMT System.Double, @ETFID System.String, @ETRECIP System.String, @ETPYTAX System.Double, @ETYTAX System.Double, @ETPYTXB System.Double, @ETYTXBL System.Double, @ETPYSUB System.Double, @ETYSUBJ System.Double, @ETPQTAX System.Double, @ETQTAX System.Double, @ETPQTXB System.Double, @ETQTXBL System.Double, @ETPQSUB System.Double, @ETQSUBJ System.Double, @ETPMTAX System.Double, @ETMTAX System.Double, @ETPMTXB System.Double, @ETMTXBL System.Double, @ETPMSUB System.Double, @ETMSUBJ System.Double, @ETTTAX System.Double, @ETTTXBL System.Double, @ETTSUBJ System.Double, @ETPQSUH System.Double, @ETQSUIH System.Double, @ETPQSUW System.Double, @ETQSUIW System.Double) AS INSERT INTO PRM_MASTER_EMPLOYEE_TAX (ETEMPID, ETLEV, ETTXID, ETAMETH, ETAAMT, ETFID, ETRECIP, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ, ETPQTAX, ETQTAX, ETPQTXB, ETQTXBL, ETPQSUB, ETQSUBJ, ETPMTAX, ETMTAX, ETPMTXB, ETMTXBL, ETPMSUB, ETMSUBJ, ETTTAX, ETTTXBL, ETTSUBJ, ETPQSUH, ETQSUIH, ETPQSUW, ETQSUIW) VALUES (@ETEMPID, @ETLEV, @ETTXID, @ETAMETH, @ETAAMT, @ETFID, @ETRECIP, @ETPYTAX, @ETYTAX, @ETPYTXB, @ETYTXBL, @ETPYSUB, @ETYSUBJ, @ETPQTAX, @ETQTAX, @ETPQTXB, @ETQTXBL, @ETPQSUB, @ETQSUBJ, @ETPMTAX, @ETMTAX, @ETPMTXB, @ETMTXBL, @ETPMSUB, @ETMSUBJ, @ETTTAX, @ETTTXBL, @ETTSUBJ, @ETPQSUH, @ETQSUIH, @ETPQSUW, @ETQSUIW)")]
		[StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_TAX")]
[StoredProcedureAliasInformationAttribute(new string[] {}, new string[] {}, new string[] { "PRM_MASTER_EMPLOYEE_TAX" }, new string[] { "PRM_MASTER_EMPLOYEE_TAX" })]
		public static DataTable spEmployeeTax_INSERT(
			 String __paramETEMPID
			, Int16 __paramETLEV
			, String __paramETTXID
			, Int16 __paramETAMETH
			, Double __paramETAAMT
			, String __paramETFID
			, String __paramETRECIP
			, Double __paramETPYTAX
			, Double __paramETYTAX
			, Double __paramETPYTXB
			, Double __paramETYTXBL
			, Double __paramETPYSUB
			, Double __paramETYSUBJ
			, Double __paramETPQTAX
			, Double __paramETQTAX
			, Double __paramETPQTXB
			, Double __paramETQTXBL
			, Double __paramETPQSUB
			, Double __paramETQSUBJ
			, Double __paramETPMTAX
			, Double __paramETMTAX
			, Double __paramETPMTXB
			, Double __paramETMTXBL
			, Double __paramETPMSUB
			, Double __paramETMSUBJ
			, Double __paramETTTAX
			, Double __paramETTTXBL
			, Double __paramETTSUBJ
			, Double __paramETPQSUH
			, Double __paramETQSUIH
			, Double __paramETPQSUW
			, Double __paramETQSUIW
			, IDataBridge dbconnection
			, out int recordsaffected
			)
		{
			// The method throws before any assignment to recordsaffected, which C# allows because
			// an out parameter need not be set on an exception path.
			if ( dbconnection == null ) 
			{
				throw new StoredProcedureException( "Bad Connection" );
			}
			
			// The count starts at zero, and the bridge call below overwrites it through its own
			// out argument.
			recordsaffected = 0;

			// Both maps hold the same 32 values under different keys. The first is keyed by bare
			// column name and the second by the C# parameter name with the __param prefix.
			System.Collections.Hashtable hashSqlnames = new System.Collections.Hashtable();
			System.Collections.Hashtable hashSqlParams = new System.Collections.Hashtable();

			// Hashtable.Add throws ArgumentException on a duplicate key, so each column name must
			// appear exactly once. Null strings are stored as null values, and the Int16 values
			// are boxed as Int16.
			hashSqlnames.Add( "ETEMPID", __paramETEMPID );
			hashSqlnames.Add( "ETLEV", __paramETLEV );
			hashSqlnames.Add( "ETTXID", __paramETTXID );
			hashSqlnames.Add( "ETAMETH", __paramETAMETH );
			// The (Double) casts leave the values unchanged, because these parameters are already
			// Double; each value is boxed as System.Double.
			hashSqlnames.Add( "ETAAMT", (Double) __paramETAAMT );
			hashSqlnames.Add( "ETFID", __paramETFID );
			hashSqlnames.Add( "ETRECIP", __paramETRECIP );
			hashSqlnames.Add( "ETPYTAX", (Double) __paramETPYTAX );
			hashSqlnames.Add( "ETYTAX", (Double) __paramETYTAX );
			hashSqlnames.Add( "ETPYTXB", (Double) __paramETPYTXB );
			hashSqlnames.Add( "ETYTXBL", (Double) __paramETYTXBL );
			hashSqlnames.Add( "ETPYSUB", (Double) __paramETPYSUB );
			hashSqlnames.Add( "ETYSUBJ", (Double) __paramETYSUBJ );
			hashSqlnames.Add( "ETPQTAX", (Double) __paramETPQTAX );
			hashSqlnames.Add( "ETQTAX", (Double) __paramETQTAX );
			hashSqlnames.Add( "ETPQTXB", (Double) __paramETPQTXB );
			hashSqlnames.Add( "ETQTXBL", (Double) __paramETQTXBL );
			hashSqlnames.Add( "ETPQSUB", (Double) __paramETPQSUB );
			hashSqlnames.Add( "ETQSUBJ", (Double) __paramETQSUBJ );
			hashSqlnames.Add( "ETPMTAX", (Double) __paramETPMTAX );
			hashSqlnames.Add( "ETMTAX", (Double) __paramETMTAX );
			hashSqlnames.Add( "ETPMTXB", (Double) __paramETPMTXB );
			hashSqlnames.Add( "ETMTXBL", (Double) __paramETMTXBL );
			hashSqlnames.Add( "ETPMSUB", (Double) __paramETPMSUB );
			hashSqlnames.Add( "ETMSUBJ", (Double) __paramETMSUBJ );
			hashSqlnames.Add( "ETTTAX", (Double) __paramETTTAX );
			hashSqlnames.Add( "ETTTXBL", (Double) __paramETTTXBL );
			hashSqlnames.Add( "ETTSUBJ", (Double) __paramETTSUBJ );
			hashSqlnames.Add( "ETPQSUH", (Double) __paramETPQSUH );
			hashSqlnames.Add( "ETQSUIH", (Double) __paramETQSUIH );
			hashSqlnames.Add( "ETPQSUW", (Double) __paramETPQSUW );
			hashSqlnames.Add( "ETQSUIW", (Double) __paramETQSUIW );

			// The keys here match the method's parameter names exactly, with the __param prefix.
			// For example, the ETAAMT value is stored under "__paramETAAMT".
			hashSqlParams.Add( "__paramETEMPID", __paramETEMPID );
			hashSqlParams.Add( "__paramETLEV", __paramETLEV );
			hashSqlParams.Add( "__paramETTXID", __paramETTXID );
			hashSqlParams.Add( "__paramETAMETH", __paramETAMETH );
			hashSqlParams.Add( "__paramETAAMT", __paramETAAMT );
			hashSqlParams.Add( "__paramETFID", __paramETFID );
			hashSqlParams.Add( "__paramETRECIP", __paramETRECIP );
			hashSqlParams.Add( "__paramETPYTAX", __paramETPYTAX );
			hashSqlParams.Add( "__paramETYTAX", __paramETYTAX );
			hashSqlParams.Add( "__paramETPYTXB", __paramETPYTXB );
			hashSqlParams.Add( "__paramETYTXBL", __paramETYTXBL );
			hashSqlParams.Add( "__paramETPYSUB", __paramETPYSUB );
			hashSqlParams.Add( "__paramETYSUBJ", __paramETYSUBJ );
			hashSqlParams.Add( "__paramETPQTAX", __paramETPQTAX );
			hashSqlParams.Add( "__paramETQTAX", __paramETQTAX );
			hashSqlParams.Add( "__paramETPQTXB", __paramETPQTXB );
			hashSqlParams.Add( "__paramETQTXBL", __paramETQTXBL );
			hashSqlParams.Add( "__paramETPQSUB", __paramETPQSUB );
			hashSqlParams.Add( "__paramETQSUBJ", __paramETQSUBJ );
			hashSqlParams.Add( "__paramETPMTAX", __paramETPMTAX );
			hashSqlParams.Add( "__paramETMTAX", __paramETMTAX );
			hashSqlParams.Add( "__paramETPMTXB", __paramETPMTXB );
			hashSqlParams.Add( "__paramETMTXBL", __paramETMTXBL );
			hashSqlParams.Add( "__paramETPMSUB", __paramETPMSUB );
			hashSqlParams.Add( "__paramETMSUBJ", __paramETMSUBJ );
			hashSqlParams.Add( "__paramETTTAX", __paramETTTAX );
			hashSqlParams.Add( "__paramETTTXBL", __paramETTTXBL );
			hashSqlParams.Add( "__paramETTSUBJ", __paramETTSUBJ );
			hashSqlParams.Add( "__paramETPQSUH", __paramETPQSUH );
			hashSqlParams.Add( "__paramETQSUIH", __paramETQSUIH );
			hashSqlParams.Add( "__paramETPQSUW", __paramETPQSUW );
			hashSqlParams.Add( "__paramETQSUIW", __paramETQSUIW );

			// The table starts with no columns, so the column check below can only succeed if the
			// bridge adds columns while executing the insert.
			DataTable tabresult = new DataTable();
			
			// The table name, both maps and QueryType.INSERT together tell the bridge which row to
			// write. Any exception the bridge raises propagates to the caller unchanged, since
			// there is no try block here.
			dbconnection.ExecuteNonQuery( "PRM_MASTER_EMPLOYEE_TAX","", hashSqlParams, hashSqlnames, QueryType.INSERT, tabresult, out recordsaffected );
			// A table is returned only when the bridge gave it at least one column, even if it
			// holds zero rows. Otherwise the method returns null, so callers must check for null
			// before reading the result; the insert count comes through recordsaffected either
			// way.
			if ( tabresult.Columns.Count > 0 ) { return tabresult; } else { return null; }
		}
	}
}
