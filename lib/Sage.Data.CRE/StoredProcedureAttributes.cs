/*
 * Defines method-only attributes that describe stored procedures: the call string, table name,
 * original queries, columns and column aliases.
 */
using System;

namespace Sage.Data.CRE
{
	/// <summary>The call string the data server publishes: dll;class;method and the [!Type:Column:Default|Original:@Name] parameters.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureCallAttribute : Attribute
	{
		public StoredProcedureCallAttribute(string call) { Call = call; }
		/// <summary>
		/// A public field, set by the constructor, holding the call string as given.
		/// </summary>
		public string Call;
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureTableNameAttribute : Attribute
	{
		public StoredProcedureTableNameAttribute(string tableName) { }
	}

	/// <summary>
	/// AllowMultiple lets one method list several original queries.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class StoredProcedureOriginalQueryAttribute : Attribute
	{
		public StoredProcedureOriginalQueryAttribute(string query) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureColumnsAttribute : Attribute
	{
		/// <summary>
		/// The params array lets the columns be listed directly, with no array written out.
		/// </summary>
		public StoredProcedureColumnsAttribute(params string[] columns) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureAliasInformationAttribute : Attribute
	{
		public StoredProcedureAliasInformationAttribute(string[] columnAliases, string[] columnNames, string[] aliasTables, string[] tableNames) { }
	}
}
