/*
 * Re-exposes the data layer's stored-procedure types under this namespace. It adds an empty
 * interface, plus attribute and exception subclasses that pass their arguments unchanged to their
 * bases, and a lock enum.
 */
using System;

namespace Sage.LiveCode.CodeSpace
{
	// The data-server contract under the LiveCode names the procedures write qualified.
	public interface IDataBridge : Sage.Data.CRE.Interfaces.IDataBridge { }
	/// <summary>
	/// Many names share a value, so the enum has only three distinct values, 0, 1 and 2. Converting
	/// one to text may give any alias of its value, so compare values, not names.
	/// </summary>
	public enum LockAction { None = 0, LockNone = 0, NoLock = 0, DontLock = 0, DefaultAction = 0, SqlDefault = 0, DatabaseDefault = 0, ReadOnly = 0, READONLY = 0, ReadLockDirty = 0, Lock = 1, Unlock = 2, UNLOCK = 2, UnLockOldStyle = 2 }
	public class StoredProcedureException : Sage.Data.CRE.StoredProcedureException { public StoredProcedureException(string message) : base(message) { } }

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureCallAttribute : Sage.Data.CRE.StoredProcedureCallAttribute { public StoredProcedureCallAttribute(string call) : base(call) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureTableNameAttribute : Sage.Data.CRE.StoredProcedureTableNameAttribute { public StoredProcedureTableNameAttribute(string tableName) : base(tableName) { } }
	/// <summary>
	/// Only this attribute allows several uses on one method; a second use of any of the others
	/// fails to compile.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class StoredProcedureOriginalQueryAttribute : Sage.Data.CRE.StoredProcedureOriginalQueryAttribute { public StoredProcedureOriginalQueryAttribute(string query) : base(query) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureColumnsAttribute : Sage.Data.CRE.StoredProcedureColumnsAttribute { public StoredProcedureColumnsAttribute(params string[] columns) : base(columns) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureAliasInformationAttribute : Sage.Data.CRE.StoredProcedureAliasInformationAttribute { public StoredProcedureAliasInformationAttribute(string[] columnAliases, string[] columnNames, string[] aliasTables, string[] tableNames) : base(columnAliases, columnNames, aliasTables, tableNames) { } }
}
