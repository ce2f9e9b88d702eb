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
			Module1.StringToBuffer(filename, od.FileName, 255);
			od.LockMode = (short)Module1.CursorLockMode(mode);
			od.ReadMode = (short)Module1.CursorReadMode(mode);
			Module1.CheckStatus(Module1.tsio_open_dictionary(&od), 0, false, "Open", filename);
			m_filename = filename;
			m_mode = mode;
			m_fileNum = od.FileNum;
			m_dict = new TsioDictionary(m_fileNum);
		}
	}
}
