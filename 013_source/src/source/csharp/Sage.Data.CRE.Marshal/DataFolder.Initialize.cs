namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Creates the Bee environment and makes the folder its data folder (and the default one for TSIO files).
	/// </summary>
	public sealed partial class DataFolder
	{
		private unsafe void Initialize(string uid, string pwd)
		{
			void* handle = null;
			Module1.CheckStatus(Module1.exi_create(&handle, m_exclusive), "Initialize", m_folder);
			m_handle = new System.IntPtr(handle);
			MarshalString folder;
			Module1.MarshalStringCreate(&folder, m_folder);
			try
			{
				int status = Module1.exi_sddefault(handle, Module1.MarshalStringValue(&folder), (short)(m_exclusive ? 1 : 0), m_upgradeControlFile);
				Module1.CheckStatus(status, "Initialize", m_folder);
			}
			finally
			{
				Module1.MarshalStringFree(&folder);
			}
		}
	}
}
