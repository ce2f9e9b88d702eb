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
			NativeMethods.CheckStatus(NativeMethods.exi_create(&handle, m_exclusive), "Initialize", m_folder);
			// The handle is kept before the folder is set, so it is still held when exi_sddefault
			// fails and CheckStatus throws.
			m_handle = new System.IntPtr(handle);
			MarshalString folder;
			NativeMethods.MarshalStringCreate(&folder, m_folder);
			try
			{
				int status = NativeMethods.exi_sddefault(handle, NativeMethods.MarshalStringValue(&folder), (short)(m_exclusive ? 1 : 0), m_upgradeControlFile);
				NativeMethods.CheckStatus(status, "Initialize", m_folder);
			}
			finally
			{
				NativeMethods.MarshalStringFree(&folder);
			}
		}
	}
}
