/*
 * Two IVirtualData implementations: one for Xio data, reached through a data folder, and one for
 * Tsio data, which needs none. Each creates a single header object and a single record object at
 * construction. GetHeader and GetRecord re-initialize that same instance for the requested number
 * and return it, so callers share one object per kind.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Xio D version data implmentation.
	/// </summary>
	public sealed class XioData : IVirtualData
	{
		private IVirtualDataFolder	m_df;
		private int		m_fileNum;
		private IVirtualDictionary		m_dict;
		private IVirtualHeader			m_Header;
		private IVirtualRecord			m_Record;

		public XioData(IVirtualDataFolder df, int fileNum, IVirtualDictionary dict)
		{
			m_df = df;
			m_fileNum = fileNum;
			m_dict = dict;
			
			InitContainers();
		}

		#region DataMEthods
		public IVirtualHeader GetHeader(int num)
		{
			((XioHeader)m_Header).Initialize(m_df, m_fileNum, num, m_dict);
			return m_Header;
		}

		public IVirtualRecord GetRecord(int num)
		{
			((XioRecord)m_Record).Initialize(m_df, m_fileNum, num, m_dict);
			return m_Record;
		}
		#endregion

		#region InternalMethods
		
		/// <summary>
		/// Both containers start at number 0, and the casts in GetHeader and GetRecord rely on
		/// these concrete types.
		/// </summary>
		private void InitContainers()
		{
			m_Header = new XioHeader(m_df, m_fileNum, 0, m_dict);
			m_Record = new XioRecord(m_df, m_fileNum, 0, m_dict);
		}
		#endregion
	}


	/// <summary>
	/// Tsio version data implmentation.
	/// </summary>
	public sealed class TsioData : IVirtualData
	{
		private int		m_fileNum;
		private IVirtualDictionary		m_dict;
		private IVirtualHeader			m_Header;
		private IVirtualRecord			m_Record;

		public TsioData(int fileNum, IVirtualDictionary dict)
		{
			m_fileNum = fileNum;
			m_dict = dict;
			
			InitContainers();
		}

		#region DataMEthods
		public IVirtualHeader GetHeader(int num)
		{
			((TsioHeader)m_Header).Initialize(m_fileNum, num, m_dict);
			return m_Header;
		}

		public IVirtualRecord GetRecord(int num)
		{
			((TsioRecord)m_Record).Initialize(m_fileNum, num, m_dict);
			return m_Record;
		}
		#endregion

		#region InternalMethods
		
		/// <summary>
		/// Same as the Xio version, but without a data folder.
		/// </summary>
		private void InitContainers()
		{
			m_Header = new TsioHeader(m_fileNum, 0, m_dict);
			m_Record = new TsioRecord(m_fileNum, 0, m_dict);
		}
		#endregion
	}
}
