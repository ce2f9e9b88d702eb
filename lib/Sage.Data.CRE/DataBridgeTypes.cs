using System;

namespace Sage.Data.CRE
{
	// The same data-server contract under the names the procedures in Sage.Data.CRE.* bind to first.
	public interface IDataBridge : Sage.Data.CRE.Interfaces.IDataBridge { }
	public enum LockAction { None = 0, LockNone = 0, NoLock = 0, DontLock = 0, DefaultAction = 0, SqlDefault = 0, DatabaseDefault = 0, ReadOnly = 0, READONLY = 0, ReadLockDirty = 0, Lock = 1, Unlock = 2, UNLOCK = 2, UnLockOldStyle = 2 }
	public enum QueryType { Insert = 1, INSERT = 1, Normal = 1, Update = 2, UPDATE = 2, UPDATEQUERY = 2, Standard = 2, Local = 2 }

	public class StoredProcedureException : Exception
	{
		public StoredProcedureException(string message) : base(message) { }
	}
}
