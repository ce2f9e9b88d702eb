namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A header of a data file.
	/// </summary>
	public interface IVirtualHeader : IVirtualBaseRecord
	{
		int HeaderNum { get; }
		IVirtualDictionary Dictionary { get; }
		bool FetchCurrent(bool doLock);
		void ReleaseCurrent();
		void Update();
	}
}
