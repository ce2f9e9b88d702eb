using System;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Interface to the Bee TransSQL TSIO data file.
	/// </summary>
	/// <remarks>
	/// The <see cref="Sage.Data.CRE.Transactional.TsioDataFile"/> object creates, opens,
	/// manages, and closes a TSIO data file.
	/// </remarks>
	public sealed partial class TsioDataFile : Sage.Data.CRE.Transactional.IVirtualDataFile
	{
		private System.String m_filename;
		private Sage.Data.CRE.Transactional.CursorMode m_mode;
		private System.Int32 m_tgn;
		/// <summary>
		/// Zero means no file is open. Close depends on this to skip the native call.
		/// </summary>
		private System.Int32 m_fileNum;
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;
		private Sage.Data.CRE.Transactional.IVirtualData m_data;

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.TsioDataFile"/> class.
		/// </summary>
		/// <remarks>
		/// Once the constructor has executed the resulting TsioDataFile object has been properly
		/// initialized and is ready to use.
		/// </remarks>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> object providing access
		/// to the Bee environment and functions.
		/// </param>
		public TsioDataFile(Sage.Data.CRE.Transactional.IVirtualDataFolder df)
		{
			// The data folder argument is not stored. The TSIO calls in this class use only the
			// file number.
			m_filename = String.Empty;
			m_mode = (Sage.Data.CRE.Transactional.CursorMode)0;
			// Stays -1 until a transaction group is assigned. The constructor never sets a real
			// one.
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
		/// Zero is returned since this method is silently ignored and has no effect.
		/// </returns>
		public System.Int32 ActivateKey(System.Int32 keyNumber,[MarshalAs(UnmanagedType.U1)] System.Boolean activate)
		{
			// Method has no effect and always returns zero
			return 0;
		}

		/// <summary>
		/// Reads the state of an index maintenance flag.
		/// </summary>
		/// <param name="keynumber">
		/// An index to use when reading the state of the index maintenance flag.
		/// </param>
		/// <param name="result">
		/// False is always returned as an output parameter value.
		/// </param>
		/// <returns>
		/// Zero is always returned.
		/// </returns>
		public System.Int32 IsKeyActive(System.Int32 keynumber, ref System.Boolean result)
		{
			// The key state is never queried, so every key reports as inactive along with a
			// success status of zero.
			result = false;
			return 0;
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
		/// A enumerated value providing the requested I/O mode of the file.
		/// </param>
		/// <exception cref="Sage.Data.CRE.Transactional.VirtualDataLayerException">
		/// The following exceptions may be thrown by this constructor:
		/// - There was a file error, for example, the file extension is incorrect or the .DES or .FIL specification not found;
		/// - There was a system error, for example, insufficient system memory or the TSIO control file (TSIO.CTL) is corrupt;
		/// - There was a I/O error, for example, if a disk or network error occurred in the center of an I/O operation.
		/// </exception>
		public void Open(System.String filename, Sage.Data.CRE.Transactional.CursorMode mode)
		{
			// Forwards to the four-argument overload, passing 0 and true for its extra parameters.
			Open(filename, 0, mode, true);
		}

		/// <summary>
		/// Closes the TSIO file and releases the file descriptor for use by the Bee TransSQL TSIO layer.
		/// </summary>
		/// <exception cref="Sage.Data.CRE.Transactional.VirtualDataLayerException">
		/// The following exceptions may be thrown by this method:
		/// - There was a file error, for example, the specified file number does not identify a valid TSIO file;
		/// - There was a system error, for example, insufficient system memory or the TSIO control file (TSIO.CTL) is corrupt.
		/// </exception>
		public void Close()
		{
			System.Int32 status;
			System.Int32 fileNum = m_fileNum;
			// A zero file number means nothing is open, so repeated Close or Dispose calls do
			// nothing.
			if (fileNum != 0)
			{
				// The native layer takes a 16-bit file number, and the cast keeps only the low 16
				// bits.
				status = global::NativeMethods.tsio_cls_file((System.Int16)fileNum);
				// State is cleared only when the close succeeds. After a failed close the object
				// still holds the file number, so Close can target the same file again.
				if (status == 0)
				{
					m_dict = null;
					m_data = null;
					m_filename = String.Empty;
					m_mode = (Sage.Data.CRE.Transactional.CursorMode)0;
					m_fileNum = 0;
				}
				System.String empty = "";
				// Runs for both outcomes. A non-zero status is reported here after the fields were
				// left unchanged.
				global::NativeMethods.CheckStatus(status, 0, false, empty, empty);
			}
		}

		/// <summary>
		/// Implements the <see cref="System.IDisposable"/> interface.
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed before Close runs, so it stays suppressed even if Close
			// throws.
			System.GC.SuppressFinalize(this);
			Close();
		}
	}
}
