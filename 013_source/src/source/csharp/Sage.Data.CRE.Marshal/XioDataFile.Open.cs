/*
 * Open fills an open definition from the name and cursor mode and opens the file in the data
 * folder within transaction group tgn. It then builds the dictionary and data objects on the file
 * number the engine returns.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Opens and closes an XIO file of the data folder.
	/// </summary>
	public sealed partial class XioDataFile
	{
		public unsafe void Open(string filename, int tgn, CursorMode mode, bool standardLookup)
		{
			xio_open_def od = new xio_open_def();
			NativeMethods.StringToBuffer(filename, od.FileName, 255);
			od.LockMode = (short)NativeMethods.CursorLockMode(mode);
			od.ReadMode = (short)NativeMethods.CursorReadMode(mode);
			od.TransactionGroup = (short)tgn;
			NativeMethods.CheckStatus(NativeMethods.exi_open_file(DataFolder, &od), 0, false, "Open", filename);
			m_filename = filename;
			m_mode = mode;
			m_tgn = tgn;
			m_fileNum = od.FileNum;
			m_dict = new XioDictionary(m_df, m_fileNum, standardLookup);
			m_data = new XioData(m_df, m_fileNum, m_dict);
		}

		public unsafe void Close()
		{
			// Zero means no file is open, so Close on a closed object does nothing.
			if (m_fileNum != 0)
			{
				int status = NativeMethods.exi_cls_file(DataFolder, (short)m_fileNum);
				// State is cleared only on success; after a failed close the object still holds
				// the file number, and the status is checked afterwards.
				if (status == 0)
				{
					m_dict = null;
					m_data = null;
					m_filename = System.String.Empty;
					m_mode = (CursorMode)0;
					m_fileNum = 0;
				}
				NativeMethods.CheckStatus(status, 0, false, "Close", "");
			}
		}
	}
}
