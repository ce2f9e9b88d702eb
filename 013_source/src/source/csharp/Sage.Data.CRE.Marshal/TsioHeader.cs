using System;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Represents a header managed by the TransSQL TSIO layer.
	/// </summary>
	public sealed partial class TsioHeader : BaseRecord, IVirtualHeader
	{
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;
		private Sage.Data.CRE.Transactional.FileDef m_fd;
		/// <summary>
		/// Cached "&lt;description&gt; header" text. It is null until built from the dictionary and
		/// stays null while there is no dictionary.
		/// </summary>
		private string m_headerDescription;

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.TsioHeader"/> class.
		/// </summary>
		/// <remarks>
		/// Once the constructor has executed the resulting TsioHeader object has been properly
		/// initialized and is ready to use.
		/// </remarks>
		/// <param name="fileNum">
		/// A value providing the file number that the TSIO header belongs to.
		/// </param>
		/// <param name="recNum">
		/// A value providing the record number of the TSIO header.
		/// </param>
		/// <param name="dict">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object providing
		/// dictionary management for the TSIO header.
		/// </param>
		public TsioHeader(
			System.Int32 fileNum,
			System.Int32 recNum,
			Sage.Data.CRE.Transactional.IVirtualDictionary dict
		) : base(fileNum, recNum)
		{
			m_dict = dict;
			// With a null dictionary, m_fd keeps its default and no description can be built.
			if (dict != null)
				m_fd = dict.GetFileDef();
		}

		/// <summary>
		/// Initializes or reuses the TsioHeader object.
		/// </summary>
		/// <remarks>
		/// This method has the effect of an invoking the object's destructor and thereafter calling the object's constructor.
		/// The method invokes it's equivalent of the destructor to release resources owned by the object.
		/// This object's equivalent of a destructor frees all resources owned by this object.
		/// The method then invokes the equivalent of a constructor to
		/// reinitialize the TsioHeader object for a new file number, record number, transaction group number, and cursor mode.
		/// </remarks>
		/// <param name="fileNum">
		/// A value providing the file number that the TSIO header belongs to.
		/// </param>
		/// <param name="headNum">
		/// A value providing the record number of the TSIO header.
		/// </param>
		/// <param name="dict">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object providing
		/// dictionary management for the TSIO header.
		/// </param>
		public void Initialize(
			System.Int32 fileNum,
			System.Int32 headNum,
			Sage.Data.CRE.Transactional.IVirtualDictionary dict
		)
		{
			// The file and header numbers must be set before GetHeaderDescription, which looks up
			// the header definition by m_recNum.
			m_fileNum = fileNum;
			m_recNum = headNum;
			m_dict = dict;
			// Clearing the cache forces the description to be rebuilt for the new header number.
			m_headerDescription = null;
			GetHeaderDescription();
			if (dict != null)
				m_fd = dict.GetFileDef();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private System.Boolean HandleError(
			System.Int16 status,
			System.String operation
		)
		{
			// Attaches the operation name and the header description to the error. It passes 0 for
			// the duplicate key and false for throwExceptionOnInvalidKey.
			System.String headerDescription = GetHeaderDescription();
			return global::NativeMethods.CheckStatus(status, 0, false, operation, headerDescription);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private System.Boolean HandleError(
			System.Int16 status
		)
		{
			// Used when no error context is wanted, so both context strings are empty.
			System.String empty = "";
			return global::NativeMethods.CheckStatus(status, 0, false, empty, empty);
		}

		private System.String GetHeaderDescription()
		{
			// Built once and cached. The dictionary lookup repeats only while the cache is still
			// null.
			if (m_headerDescription == null)
			{
				if (m_dict != null)
				{
					Sage.Data.CRE.Transactional.HeadDef hd = m_dict.GetHeadDef(m_recNum);
					m_headerDescription = System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0} header", hd.HeaderDescription);
				}
			}
			return m_headerDescription;
		}

		/// <summary>
		/// Gets the header number of the current header.
		/// </summary>
		/// <returns>
		/// A integer value providing the header number of the current header.
		/// </returns>
		public int HeaderNum
		{
			get
			{
				return m_recNum;
			}
		}

		/// <summary>
		/// Gets the <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object that
		/// manages the header layout dictionary for the current header.
		/// </summary>
		/// <returns>
		/// An object providing header layout dictionary for the current header.
		/// </returns>
		public Sage.Data.CRE.Transactional.IVirtualDictionary Dictionary
		{
			get
			{
				return m_dict;
			}
		}

		/// <summary>
		/// Allows subclasses to fetch the current header held in memory.
		/// </summary>
		/// <param name="doLock">
		/// A boolean value providing the locking strategy to use when fetching the current header.
		/// </param>
		/// <returns>
		/// True if the method succeeds; otherwise, false.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool FetchCurrent([MarshalAs(UnmanagedType.U1)] System.Boolean doLock)
		{
			// The native read takes the lock flag as a 16-bit 1 or 0.
			System.Int16 status = global::NativeMethods.tsio_rd_header((System.Int16)m_fileNum, (System.Int16)m_recNum, (System.Int16)(doLock == true ? 1 : 0));
			// When the filter rejects the header, the method returns false before the read status
			// reaches HandleError.
			if (m_filterManager.InUse())
			{
				System.Boolean result = m_filterManager.EvaluateRecord(this);
				if (result == false)
				{
					return false;
				}
			}
			return HandleError(status, "FetchCurrent");
		}

		/// <summary>
		/// Allows subclasses to release the current header back to the data folder stream pool.
		/// </summary>
		public void ReleaseCurrent()
		{
			System.Int16 status = global::NativeMethods.tsio_free_header((System.Int16)m_fileNum, (System.Int16)m_recNum);
			// The status goes through HandleError, but its boolean result is discarded.
			HandleError(status, "ReleaseCurrent");
		}

		/// <summary>
		/// Allows subclasses to write the current header to the data file.
		/// </summary>
		public void Update()
		{
			System.Int16 status = global::NativeMethods.tsio_wr_header((System.Int16)m_fileNum, (System.Int16)m_recNum);
			HandleError(status, "Update");
		}
	}
}
