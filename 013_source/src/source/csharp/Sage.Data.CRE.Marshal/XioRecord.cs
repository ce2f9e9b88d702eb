using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Represents a record managed by the Bee TransData XIO layer.
	/// </summary>
	public sealed partial class XioRecord : BaseRecord, IVirtualRecord
	{
		/// <summary>
		/// Kept because every XIO native call needs this folder's handle.
		/// </summary>
		private Sage.Data.CRE.Transactional.IVirtualDataFolder m_df;
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;
		private Sage.Data.CRE.Transactional.FileDef m_fd;
		private string m_recordDescription;
		/// <summary>
		/// Overrides the base pointer with this record's data folder. It is read on each access, so
		/// a folder passed to Initialize takes effect immediately.
		/// </summary>
		protected override unsafe void* DataFolder
		{
			get
			{
				return m_df.Handle.ToPointer();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.XioRecord"/> class.
		/// </summary>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> object providing the
		/// data folder object containing the XIO record.
		/// </param>
		/// <param name="fileNum">
		/// A value providing the file number that the XIO record belongs to.
		/// </param>
		/// <param name="recNum">
		/// A value providing the record number of the XIO record.
		/// </param>
		/// <param name="dict">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object providing
		/// dictionary management for the XIO record.
		/// </param>
		public XioRecord(
			Sage.Data.CRE.Transactional.IVirtualDataFolder df,
			System.Int32 fileNum,
			System.Int32 recNum,
			Sage.Data.CRE.Transactional.IVirtualDictionary dict
		) : base(fileNum, recNum)
		{
			m_df = df;
			m_dict = dict;
			// With a null dictionary, m_fd keeps its default and Description returns null.
			if (dict != null)
				m_fd = dict.GetFileDef();
		}

		/// <summary>
		/// Initializes or reuses the XioRecord object.
		/// </summary>
		/// <remarks>
		/// This method has the effect of an invoking the object's destructor and thereafter calling the object's constructor.
		/// The method invokes it's equivalent of the destructor to release resources owned by the object.
		/// This object's equivalent of a destructor releases the current record (if any) back to stream pool and
		/// frees all resources owned by this object. The method then invokes the equivalent of a constructor to
		/// reinitialize the XioRecord object for a new file number, record number, transaction group number, and cursor mode.
		/// </remarks>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> object providing the
		/// data folder object containing the XIO record.
		/// </param>
		/// <param name="fileNum">
		/// A value providing the file number that the XIO record belongs to.
		/// </param>
		/// <param name="recNum">
		/// A value providing the record number of the XIO record.
		/// </param>
		/// <param name="dict">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object providing
		/// dictionary management for the XIO record.
		/// </param>
		public void Initialize(
			Sage.Data.CRE.Transactional.IVirtualDataFolder df,
			System.Int32 fileNum,
			System.Int32 recNum,
			Sage.Data.CRE.Transactional.IVirtualDictionary dict
		)
		{
			// The folder, the numbers and the dictionary must be set before GetRecordDescription,
			// which reads them through Description.
			m_df = df;
			m_fileNum = fileNum;
			m_recNum = recNum;
			m_dict = dict;
			// Clearing the cache forces Description to read the definition for the new record
			// number.
			m_recordDescription = null;
			// Called only to fill the description cache. The formatted result is discarded.
			GetRecordDescription();
			if (dict != null)
				m_fd = dict.GetFileDef();
		}

		[return:MarshalAs(UnmanagedType.U1)]
		private System.Boolean HandleError(
			System.Int32 status,
			System.Int16 dupKey,
			[MarshalAs(UnmanagedType.U1)] System.Boolean throwExceptionOnInvalidKey,
			System.String operation
		)
		{
			// Passes m_fd itself by reference, so any change CheckFileStatus makes to the file
			// definition is kept on this object.
			return global::NativeMethods.CheckFileStatus(status, dupKey, throwExceptionOnInvalidKey, operation, GetRecordDescription(), ref m_fd);
		}

		[return:MarshalAs(UnmanagedType.U1)]
		private System.Boolean HandleError(
			System.Int32 status,
			[MarshalAs(UnmanagedType.U1)] System.Boolean throwExceptionOnInvalidKey,
			System.String operation
		)
		{
			// Works on a copy, so any change CheckFileStatus makes to the file definition is not
			// kept. The two overloads differ on this point.
			Sage.Data.CRE.Transactional.FileDef fd = m_fd;
			return global::NativeMethods.CheckFileStatus(status, 0, throwExceptionOnInvalidKey, operation, GetRecordDescription(), ref fd);
		}

		private System.String GetRecordDescription()
		{
			// With no dictionary, the null description formats as empty, giving " record".
			return System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0} record", this.Description());
		}

		/// <summary>
		/// Gets the record number of the current record.
		/// </summary>
		/// <returns>
		/// A integer value providing the record number of the current record.
		/// </returns>
		public System.Int32 RecordNum
		{
			get
			{
				return m_recNum;
			}
		}

		/// <summary>
		/// Gets the <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object that
		/// manages the record layout dictionary for the current record.
		/// </summary>
		/// <returns>
		/// An object providing record layout dictionary for the current record.
		/// </returns>
		public Sage.Data.CRE.Transactional.IVirtualDictionary Dictionary
		{
			get
			{
				return m_dict;
			}
		}

		/// <summary>
		/// Determines whether the current record is a custom record.
		/// </summary>
		/// <returns>
		/// True if the current record is a custom record; otherwise, false.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public System.Boolean IsCustom()
		{
			// Needs a dictionary. A null m_dict throws NullReferenceException here.
			Sage.Data.CRE.Transactional.RecordDef rd = m_dict.GetRecordDef(m_recNum);
			return rd.CustomRecord;
		}

		/// <summary>
		/// Allows subclasses to fetch the next record.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the next record.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the next record.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchNext(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			// File, record and key numbers are narrowed to 16 bits. For example, a key number of
			// 40000 becomes -25536.
			System.Int32 status = global::NativeMethods.exi_rd_next(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			// Rejected records are skipped by reading on with the same key and lock flag. The
			// first non-zero status ends the loop and is the one reported.
			if (m_filterManager.InUse())
			{
				while (!m_filterManager.EvaluateRecord(this))
				{
					status = global::NativeMethods.exi_rd_next(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
					if (status != 0) break;
				}
			}
			return HandleError(status, true, "FetchNext");
		}

		/// <summary>
		/// Allows subclasses to fetch the previous record.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the previous record.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the previous record.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchPrevious(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			System.Int32 status = global::NativeMethods.exi_rd_previous(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			// Same skipping rule as FetchNext, but reading backwards. A failed read ends the loop
			// and its status is reported.
			if (m_filterManager.InUse())
			{
				while (!m_filterManager.EvaluateRecord(this))
				{
					status = global::NativeMethods.exi_rd_previous(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
					if (status != 0) break;
				}
			}
			return HandleError(status, true, "FetchPrevious");
		}

		/// <summary>
		/// Allows subclasses to fetch the first record.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the first record.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the first record.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchFirst(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			// Unlike FetchNext and FetchPrevious, the filter is not consulted here.
			System.Int32 status = global::NativeMethods.exi_rd_first(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			return HandleError(status, true, "FetchFirst");
		}

		/// <summary>
		/// Allows subclasses to fetch the last record.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the last record.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the last record.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchLast(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			// Uses a dedicated native last-record read, whereas the TSIO record resets its buffer
			// and reads backwards.
			System.Int32 status = global::NativeMethods.exi_rd_last(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			return HandleError(status, true, "FetchLast");
		}

		/// <summary>
		/// Allows subclasses to fetch the record pointed to by the equal to constraint.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the record via the equal to constraint.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the record via the equal to constraint.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchEQ(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			System.Int32 status = global::NativeMethods.exi_rd_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			// This is the only fetch that passes false for throwExceptionOnInvalidKey, so a key
			// with no exact match is handled differently from the other fetches.
			return HandleError(status, false, "FetchEQ");
		}

		/// <summary>
		/// Allows subclasses to fetch the current record indicated by current pointers.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the current record.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the current record.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchCurrent(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			System.Int32 status = global::NativeMethods.exi_rd_current(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			return HandleError(status, true, "FetchCurrent");
		}

		/// <summary>
		/// Allows subclasses to fetch the record pointed to by the greater than constraint.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the record via the greater than constraint.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the record via the greater than constraint.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchGT(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			System.Int32 status = global::NativeMethods.exi_rd_gt(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			return HandleError(status, true, "FetchGT");
		}

		/// <summary>
		/// Allows subclasses to fetch the record pointed to by the greater than or equal to constraint.
		/// </summary>
		/// <param name="keyNum">
		/// An index providing the key number to use for fetching the record via the greater than or equal to constraint.
		/// </param>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the record via the greater than or equal to constraint.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchGE(
			System.Int32 keyNum,
			[MarshalAs(UnmanagedType.U1)] System.Boolean doLock
		)
		{
			System.Int32 status = global::NativeMethods.exi_rd_ge(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)keyNum, doLock);
			return HandleError(status, true, "FetchGE");
		}

		/// <summary>
		/// Allows subclasses to fetch a record containing defaults for all fields.
		/// </summary>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean FetchDefaults()
		{
			// Same native call as Clear. Only this method returns the result.
			System.Int32 status = global::NativeMethods.exi_init_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			return HandleError(status, true, "FetchDefaults");
		}

		/// <summary>
		/// Allows subclasses to lock the current record.
		/// </summary>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean LockRecord()
		{
			System.Int32 status = global::NativeMethods.exi_lock_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			return HandleError(status, true, "LockRecord");
		}

		/// <summary>
		/// Allows subclasses to release all locked records back to the server.
		/// </summary>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe System.Boolean UnlockAllRecords()
		{
			// Called with this record's file and record numbers.
			System.Int32 status = global::NativeMethods.exi_unlock_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			return HandleError(status, true, "UnlockAllRecords");
		}

		/// <summary>
		/// Allows subclasses to clear the current record in memory.
		/// </summary>
		public unsafe void Clear()
		{
			System.Int32 status = global::NativeMethods.exi_init_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			HandleError(status, true, "Clear");
		}

		/// <summary>
		/// Allows subclasses to delete the current record.
		/// </summary>
		public unsafe void Delete()
		{
			System.Int32 status = global::NativeMethods.exi_del_record(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			HandleError(status, true, "Delete");
		}

		/// <summary>
		/// Allows subclasses to free notes used by the current record.
		/// </summary>
		public unsafe void FreeNotes()
		{
			// Acts on the whole file, because only the file number is passed.
			System.Int32 status = global::NativeMethods.exi_free_notes(DataFolder, (System.Int16)m_fileNum);
			HandleError(status, true, "FreeNotes");
		}

		/// <summary>
		/// Allows subclasses to free linkages from the current record.
		/// </summary>
		public unsafe void FreeLinks()
		{
			// Acts on the whole file, because only the file number is passed.
			System.Int32 status = global::NativeMethods.exi_free_file_links(DataFolder, (System.Int16)m_fileNum);
			HandleError(status, true, "FreeLinks");
		}

		/// <summary>
		/// Allows subclasses to enable rowlevel security (RLS) for the current record.
		/// </summary>
		public void EnableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
		{
			// The same helper is used to disable, with 0 in place of 1.
			SetRLS(listOfFileAndAuthNumbers, 1);
		}

		/// <summary>
		/// Allows subclasses to disable rowlevel security (RLS) for the current record.
		/// </summary>
		public void DisableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
		{
			SetRLS(listOfFileAndAuthNumbers, 0);
		}

		/// <summary>
		/// Allows subclasses to retrieve the record description from the record layout dictionary.
		/// </summary>
		/// <returns>
		/// A string value providing the description of the current record as provided by the record layout dictionary.
		/// </returns>
		public System.String Description()
		{
			// Cached after the first lookup. It stays null with no dictionary, so the lookup
			// repeats on each call.
			if (m_recordDescription == null)
			{
				if (m_dict != null)
				{
					Sage.Data.CRE.Transactional.RecordDef rd = m_dict.GetRecordDef(m_recNum);
					m_recordDescription = rd.RecordDescription;
				}
			}
			return m_recordDescription;
		}

		/// <summary>
		/// Clears an expression based filter.
		/// </summary>
		public override unsafe void ClearFilter()
		{
			// The native filter is cleared before the base class clears its own filter state.
			global::NativeMethods.ClearFilter(DataFolder, (System.Int16)m_fileNum, (System.Int16)m_recNum);
			base.ClearFilter();
		}
	}
}
