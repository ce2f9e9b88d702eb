namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Opens a TSIO file of the default data folder in a transaction group.
	/// </summary>
	public sealed partial class TsioDataFile
	{
		public unsafe void Open(string filename, int tgn, CursorMode mode, bool standardLookup)
		{
			tsio_open_def od = new tsio_open_def();
			NativeMethods.StringToBuffer(filename, od.FileName, 255);
			od.LockMode = (short)NativeMethods.CursorLockMode(mode);
			od.ReadMode = (short)NativeMethods.CursorReadMode(mode);
			od.TransactionGroup = (short)tgn;
			// The object's fields change only after the open succeeds. m_fileNum is set before the
			// dictionary and data objects that are built on it.
			NativeMethods.CheckStatus(NativeMethods.tsio_open_file(&od), 0, false, "Open", filename);
			m_filename = filename;
			m_mode = mode;
			m_tgn = tgn;
			m_fileNum = od.FileNum;
			m_dict = new TsioDictionary(m_fileNum);
			m_data = new TsioData(m_fileNum, m_dict);
		}
	}
}
