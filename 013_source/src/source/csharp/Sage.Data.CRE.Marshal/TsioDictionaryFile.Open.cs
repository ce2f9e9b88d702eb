namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Opens the dictionary of a TSIO file of the default data folder.
	/// </summary>
	public sealed partial class TsioDictionaryFile
	{
		public unsafe void Open(string filename, CursorMode mode)
		{
			xio_open_dict_def od = new xio_open_dict_def();
			NativeMethods.StringToBuffer(filename, od.FileName, 255);
			od.LockMode = (short)NativeMethods.CursorLockMode(mode);
			od.ReadMode = (short)NativeMethods.CursorReadMode(mode);
			// Fields are set only after a successful open. The file number returned in od is what
			// the dictionary is built on.
			NativeMethods.CheckStatus(NativeMethods.tsio_open_dictionary(&od), 0, false, "Open", filename);
			m_filename = filename;
			m_mode = mode;
			m_fileNum = od.FileNum;
			m_dict = new TsioDictionary(m_fileNum);
		}
	}
}
