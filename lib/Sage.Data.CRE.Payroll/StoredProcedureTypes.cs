/*
 * Gives the data-server interface and the stored-procedure attributes names in
 * Sage.Data.CRE.Payroll; each type derives from its Sage.Data.CRE namesake and passes its
 * constructor arguments straight to it, so a lookup for the base attribute type also finds these.
 */
using System;

namespace Sage.Data.CRE.Payroll
{
	// The data-server contract under the Payroll names (they win over the using lines of the procedure files).
	public interface IDataBridge : Sage.Data.CRE.Interfaces.IDataBridge { }

	/// <summary>
	/// Each attribute is restricted to methods, like its base.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureCallAttribute : Sage.Data.CRE.StoredProcedureCallAttribute { public StoredProcedureCallAttribute(string call) : base(call) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureTableNameAttribute : Sage.Data.CRE.StoredProcedureTableNameAttribute { public StoredProcedureTableNameAttribute(string tableName) : base(tableName) { } }
	/// <summary>
	/// AllowMultiple lets one method carry several original-query attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class StoredProcedureOriginalQueryAttribute : Sage.Data.CRE.StoredProcedureOriginalQueryAttribute { public StoredProcedureOriginalQueryAttribute(string query) : base(query) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureColumnsAttribute : Sage.Data.CRE.StoredProcedureColumnsAttribute { public StoredProcedureColumnsAttribute(params string[] columns) : base(columns) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureAliasInformationAttribute : Sage.Data.CRE.StoredProcedureAliasInformationAttribute { public StoredProcedureAliasInformationAttribute(string[] columnAliases, string[] columnNames, string[] aliasTables, string[] tableNames) : base(columnAliases, columnNames, aliasTables, tableNames) { } }
}
