using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Interface to the Bee TransData XIO dictionary file.
	/// </summary>
	/// <remarks>
	/// The <see cref="Sage.Data.CRE.Transactional.XioDictionaryFile"/> object creates, opens,
	/// manages, and closes a XIO dictionary file. Additionally, this class opens and
	/// closes the accompanying data file.
	/// </remarks>
	public sealed partial class XioDictionaryFile : Sage.Data.CRE.Transactional.IVirtualDictionaryFile
	{
		/// <summary>
		/// Kept because the XIO native calls need the data folder handle.
		/// </summary>
		private Sage.Data.CRE.Transactional.IVirtualDataFolder m_df;
		private System.String m_filename;
		private Sage.Data.CRE.Transactional.CursorMode m_mode;
		/// <summary>
		/// Zero means no dictionary file is open.
		/// </summary>
		private System.Int32 m_fileNum;
		private Sage.Data.CRE.Transactional.IVirtualDictionary m_dict;
		/// <summary>
		/// Reads m_df.Handle on each use, so a null data folder throws NullReferenceException here.
		/// </summary>
		private unsafe void* DataFolder
		{
			get
			{
				return m_df.Handle.ToPointer();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.XioDictionaryFile"/> class using
		/// the specified <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/>
		/// object to manage the Bee environment and functions.
		/// </summary>
		/// <param name="df">
		/// A <see cref="Sage.Data.CRE.Transactional.IVirtualDataFolder"/> object providing
		/// access to the Bee environment and functions.
		/// </param>
		public XioDictionaryFile(Sage.Data.CRE.Transactional.IVirtualDataFolder df)
		{
			// Construction opens nothing. The data folder is only stored.
			m_df = df;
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
		/// Implements the <see cref="System.IDisposable"/> interface.
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed before Close, so it stays suppressed if Close throws.
			System.GC.SuppressFinalize(this);
			Close();
		}
	}
}
