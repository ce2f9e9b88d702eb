/*
 * Two static methods each list two named columns of one table by scanning it through the passed
 * IDataBridge and returning the rows in a new DataSet. Each method rejects a null bridge, names
 * its two columns, and calls ExecuteScan on the whole table with LockAction.LockNone. It then
 * wraps the returned table in a fresh DataSet and reports the row count through recordsaffected.
 * The methods share no state, since every collection they use is built anew on each call.
 */
using System.Data;
using System.Collections.Specialized;
using System.Collections;
using System.Reflection;
using Sage.Server.Toolkit.StoredProcedures;
using Sage.Server.Toolkit.StoredProcedures.Extensions;
using Sage.Data.CRE.Interfaces;
  
[assembly: AssemblyVersionAttribute("9.8.0.0")]
namespace Sage.Data.CRE.EquipmentCost
{
	public class StoredProcedures
	{
		[StoredProcedureAliasInformationAttribute(new string[]{"SCCODE","SCDESC"}, new string[]{"SCCODE","SCDESC"}, new string[]{"EQS_STANDARD_STANDARD_COST_CODE"}, new string[]{"EQS_STANDARD_STANDARD_COST_CODE"})]
		[StoredProcedureColumnsAttribute(new string[]{"SCCODE","SCDESC"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.EquipmentCost.StoredProcedures.dll;Sage.Data.CRE.EquipmentCost.StoredProcedures;EQCostCodeList_Select ")]
		[StoredProcedureTableNameAttribute("EQS_STANDARD_STANDARD_COST_CODE")]
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE EQCostCodeList_Select() AS SELECT SCCODE, SCDESC FROM EQS_STANDARD_STANDARD_COST_CODE")]
		public static DataSet EQCostCodeList_Select(IDataBridge @dbconnection, out int recordsaffected) 
		{
			// A null bridge fails at once with StoredProcedureException("Bad Connection") rather
			// than reaching ExecuteScan.
			if(@dbconnection == null)
			{
				throw new Sage.Server.Toolkit.StoredProcedures.Extensions.StoredProcedureException("Bad Connection");
			}
			DataSet @result = new DataSet();
			StringCollection @columns = new StringCollection();
			// These three hashtables and both string arguments go to ExecuteScan empty, so the
			// only content the scan receives is the table name and the column list.
			System.Collections.Hashtable @htSH = new System.Collections.Hashtable();
			System.Collections.Hashtable @htKP = new System.Collections.Hashtable();
			System.Collections.Hashtable @htSA = new System.Collections.Hashtable();
			// recordsaffected is an out parameter, so it is given 0 before any call that could
			// leave the method.
			recordsaffected = 0;
			DataTable dataTable = null;
			@columns.Add("SCCODE");
			@columns.Add("SCDESC");
			dataTable = @dbconnection.ExecuteScan("EQS_STANDARD_STANDARD_COST_CODE", "", @htSH, @htKP, @columns, @htSA, LockAction.LockNone, "");
			@result.Tables.Add(dataTable);
			// Only when the scan yields a table does its default view get an empty sort string and
			// recordsaffected become its row count, for example 12 rows give 12.
			if(dataTable != null)
			{
				@result.Tables[0].DefaultView.Sort = "";
				recordsaffected = @result.Tables[0].Rows.Count;
			}
			
			return @result;
		}
		/// <summary>
		/// This method repeats the steps of EQCostCodeList_Select against EQM_MASTER_EQUIPMENT with
		/// EQUIP and EDESC, and its attribute columns and body columns must likewise stay in step.
		/// </summary>
		[StoredProcedureAliasInformationAttribute(new string[]{"EQUIP","EDESC"}, new string[]{"EQUIP","EDESC"}, new string[]{"EQM_MASTER_EQUIPMENT"}, new string[]{"EQM_MASTER_EQUIPMENT"})]
		[StoredProcedureColumnsAttribute(new string[]{"EQUIP","EDESC"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.EquipmentCost.StoredProcedures.dll;Sage.Data.CRE.EquipmentCost.StoredProcedures;spEQEquipmentList ")]
		[StoredProcedureTableNameAttribute("EQM_MASTER_EQUIPMENT")]
		[StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEQEquipmentList () AS SELECT EQUIP, EDESC FROM EQM_MASTER_EQUIPMENT")]
		public static DataSet spEQEquipmentList(IDataBridge @dbconnection, out int recordsaffected) 
		{
			if(@dbconnection == null)
			{
				throw new Sage.Server.Toolkit.StoredProcedures.Extensions.StoredProcedureException("Bad Connection");
			}
			DataSet @result = new DataSet();
			StringCollection @columns = new StringCollection();
			System.Collections.Hashtable @htSH = new System.Collections.Hashtable();
			System.Collections.Hashtable @htKP = new System.Collections.Hashtable();
			System.Collections.Hashtable @htSA = new System.Collections.Hashtable();
			recordsaffected = 0;
			DataTable dataTable = null;
			@columns.Add("EQUIP");
			@columns.Add("EDESC");
			dataTable = @dbconnection.ExecuteScan("EQM_MASTER_EQUIPMENT", "", @htSH, @htKP, @columns, @htSA, LockAction.LockNone, "");
			@result.Tables.Add(dataTable);
			if(dataTable != null)
			{
				@result.Tables[0].DefaultView.Sort = "";
				recordsaffected = @result.Tables[0].Rows.Count;
			}
			
			return @result;
		}
	}
}
