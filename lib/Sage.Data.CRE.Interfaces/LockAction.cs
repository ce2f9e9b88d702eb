namespace Sage.Data.CRE.Interfaces
{
	/// <summary>Lock behaviour of a scan: 0 reads, 1 reads and locks, 2 releases the locks.</summary>
	public enum LockAction { None = 0, LockNone = 0, NoLock = 0, DontLock = 0, DefaultAction = 0, SqlDefault = 0, DatabaseDefault = 0, ReadOnly = 0, READONLY = 0, ReadLockDirty = 0, Lock = 1, Unlock = 2, UNLOCK = 2, UnLockOldStyle = 2 }
}
