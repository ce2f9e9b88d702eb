/*
 * Declares a cursor over one record type: fetches move along a numbered key with optional locking,
 * alongside record locks, clearing, deletion, default values, row-level security switches and the
 * field and filter access shared with headers.
 */
using System.Collections;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A cursor over one record type of a data file.
	/// </summary>
	public interface IVirtualRecord : IVirtualBaseRecord
	{
		int RecordNum { get; }
		IVirtualDictionary Dictionary { get; }
		bool IsCustom();
		bool FetchNext(int keyNum, bool doLock);
		bool FetchPrevious(int keyNum, bool doLock);
		bool FetchFirst(int keyNum, bool doLock);
		bool FetchLast(int keyNum, bool doLock);
		bool FetchEQ(int keyNum, bool doLock);
		bool FetchCurrent(int keyNum, bool doLock);
		bool FetchGT(int keyNum, bool doLock);
		bool FetchGE(int keyNum, bool doLock);
		bool FetchDefaults();
		bool LockRecord();
		bool UnlockAllRecords();
		void Clear();
		void Delete();
		void FreeNotes();
		void FreeLinks();
		void EnableRLS(ArrayList listOfFileAndAuthNumbers);
		void DisableRLS(ArrayList listOfFileAndAuthNumbers);
		string Description();
	}
}
