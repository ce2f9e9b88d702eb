using System;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Interface to the Bee TransData XIO data file.
	/// </summary>
	/// <remarks>
	/// The <see cref="Sage.Data.CRE.Transactional.XioDataFile"/> object creates, opens,
	/// manages, and closes a XIO data file.
	/// </remarks>
	public sealed partial class XioDataFile : Sage.Data.CRE.Transactional.IVirtualDataFile
	{
		private Sage.Data.CRE.Transactional.IVirtualDataFolder m_df;
		private System.String m_filename;
		private Sage.Data.CRE.Transactional.CursorMode m_mode;
		private System.Int32 m_tgn;
		/// <summary>
		/// Zero means no file is open.
		/// </summary>
		private System.Int32 m_fileNum;
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;
		private Sage.Data.CRE.Transactional.IVirtualData m_data;
		/// <summary>
		/// Reads m_df.Handle on every access, so a null data folder throws here.
		/// </summary>
		private unsafe void* DataFolder
		{
			get
			{
				return m_df.Handle.ToPointer();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.XioDataFile"/> class.
		/// </summary>
		/// <remarks>
		/// Once the constructor has executed the resulting XioDataFile object has been properly
		/// initialized and is ready to use.
		/// </remarks>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> object providing access
		/// to the Bee environment and functions.
		/// </param>
		public XioDataFile(Sage.Data.CRE.Transactional.IVirtualDataFolder df)
		{
			// Unlike the TSIO classes, the data folder is kept because every XIO native call needs
			// its handle.
			m_df = df;
			m_filename = String.Empty;
			m_mode = (Sage.Data.CRE.Transactional.CursorMode)0;
			// Stays -1 until a transaction group is assigned.
			m_tgn = -1;
			m_fileNum = 0;
			m_dict = null;
			m_data = null;
		}

		/// <summary>
		/// Gets the filename for the current data file.
		/// </summary>
		public System.String FileName
		{
			get
			{
				return m_filename;
			}
		}

		/// <summary>
		/// Gets the cursor mode for the current data file.
		/// </summary>
		public Sage.Data.CRE.Transactional.CursorMode Mode
		{
			get
			{
				return m_mode;
			}
		}

		/// <summary>
		/// Gets the transaction group number for the current data file.
		/// </summary>
		public System.Int32 TransactionGroup
		{
			get
			{
				return m_tgn;
			}
		}

		/// <summary>
		/// Gets the file number for the current data file.
		/// </summary>
		public System.Int32 FileNum
		{
			get
			{
				return m_fileNum;
			}
		}

		/// <summary>
		/// Gets the <see cref="Sage.Data.CRE.Transactional.IVirtualDictionary"/> object that
		/// manages the file layout dictionary for the current data file.
		/// </summary>
		public Sage.Data.CRE.Transactional.IVirtualDictionary Dictionary
		{
			get
			{
				return m_dict;
			}
		}

		/// <summary>
		/// Gets the record data for the current data file.
		/// </summary>
		public Sage.Data.CRE.Transactional.IVirtualData Data
		{
			get
			{
				return m_data;
			}
		}

		/// <summary>
		/// Activates or suspends the further maintenance of an index for the current data file.
		/// </summary>
		/// <param name="keyNumber">
		/// An index identifying the index to use when activating or suspending the index.
		/// </param>
		/// <param name="activate">
		/// True to activate an relationship index otherwise false to suspend the relationship index.
		/// An index must be active in order to open and use it.
		/// </param>
		/// <returns>
		/// Zero if the method executed successfully; otherwise, an error occurred.
		/// </returns>
		public unsafe System.Int32 ActivateKey(System.Int32 keyNumber, [MarshalAs(UnmanagedType.U1)] System.Boolean activate)
		{
			// The native status is returned unchanged and is not passed through an error check, so
			// callers must test for non-zero themselves.
			if (activate)
				return global::NativeMethods.ActivateKey((void*)m_df.Handle.ToPointer(), (System.Int16)m_fileNum, (System.Int16)keyNumber);
			return global::NativeMethods.SuspendKey((void*)m_df.Handle.ToPointer(), (System.Int16)m_fileNum, (System.Int16)keyNumber);
		}

		/// <summary>
		/// Opens a file for unit of transaction (UOT) with default control of record locking.
		/// </summary>
		/// <param name="filename">
		/// A string value providing the filename of the file to open. The filename can include
		/// both the folder and filename for the file. For example, you can specify the file as
		/// ARCUST or as \TransaxSMB\ARCUST. ARCUST refers to the Accounts Receivable Customer
		/// file often found in the \TransaxSMB folder.
		/// </param>
		/// <param name="mode">
		/// A enumerated value providing the requested I/O mode of the file. Additionally, using
		/// MODE_TEXT causes the data file to throw an exception because the logic does not
		/// apply to XIO files. The presence of the flag is merely for compatibility with TSIO
		/// files.
		/// </param>
		/// <exception cref="Sage.Data.CRE.Transactional.VirtualDataLayerException">
		/// The following exceptions may be thrown by this constructor:
		/// - The method could not execute due to communications issues with the remote server;
		/// - There were insufficient rights supplied by AuthInfo;
		/// - There were problems accessing the AUTHORITY file;
		/// - There was a Unit of Work control error;
		/// - The file specification supplied in the method parameter filename could not be found.
		/// </exception>
		public void Open(System.String filename, Sage.Data.CRE.Transactional.CursorMode mode)
		{
			// Forwards to the four-argument overload, passing 0 and true for its extra parameters.
			Open(filename, 0, mode, true);
		}

		/// <summary>
		/// Implements the <see cref="System.IDisposable"/> interface.
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed first, so it stays suppressed if Close throws.
			System.GC.SuppressFinalize(this);
			Close();
		}
	}
}
