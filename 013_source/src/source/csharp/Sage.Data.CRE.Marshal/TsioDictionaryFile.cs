using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Interface to the Bee TransSQL TSIO dictionary file.
	/// </summary>
	/// <remarks>
	/// The <see cref="Sage.Data.CRE.Transactional.TsioDictionaryFile"/> object creates, opens,
	/// manages, and closes a TSIO dictionary file. Additionally, this class opens and
	/// closes the accompanying data file.
	/// </remarks>
	public sealed partial class TsioDictionaryFile : Sage.Data.CRE.Transactional.IVirtualDictionaryFile
	{
		private System.String m_filename;
		private Sage.Data.CRE.Transactional.CursorMode m_mode;
		/// <summary>
		/// Zero means no dictionary file is open.
		/// </summary>
		private System.Int32 m_fileNum;
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.TsioDictionaryFile"/> class.
		/// </summary>
		/// <remarks>
		/// Once the constructor has executed the resulting TsioDictionaryFile object has been
		/// properly initialized and is ready to use.
		/// </remarks>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> providing access
		/// to the Bee environment and functions. This parameter is currently ignored for TSIO
		/// files.
		/// </param>
		public TsioDictionaryFile(Sage.Data.CRE.Transactional.IVirtualDataFolder df)
		{
			// The data folder argument is not stored. The TSIO dictionary calls need only the file
			// number.
			m_filename = String.Empty;
			m_mode = (Sage.Data.CRE.Transactional.CursorMode)0;
			m_fileNum = 0;
			m_dict = null;
		}

		/// <summary>
		/// Gets the filename for the current dictionary file.
		/// </summary>
		public System.String FileName
		{
			get
			{
				return m_filename;
			}
		}

		/// <summary>
		/// Gets the cursor mode for the current dictionary file.
		/// </summary>
		public Sage.Data.CRE.Transactional.CursorMode Mode
		{
			get
			{
				return m_mode;
			}
		}

		/// <summary>
		/// Gets the file number for the current dictionary file.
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
			// A zero file number leaves nothing to close, so Close and Dispose can be called
			// repeatedly.
			if (fileNum != 0)
			{
				status = global::NativeMethods.tsio_cls_file((System.Int16)fileNum);
				// Fields are reset only on success. The file number stays in place after a failed
				// close.
				if (status == 0)
				{
					m_dict = null;
					m_filename = String.Empty;
					m_mode = (Sage.Data.CRE.Transactional.CursorMode)0;
					m_fileNum = 0;
				}
				System.String empty = "";
				// Reports the status whether or not the close succeeded.
				global::NativeMethods.CheckStatus(status, 0, false, empty, empty);
			}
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
