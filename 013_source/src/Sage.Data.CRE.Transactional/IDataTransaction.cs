namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A transaction on a connection's transaction group.
	/// </summary>
	public interface IDataTransaction
	{
		IDataConnection Connection { get; }
		TransactionMode Mode { get; }
		void Commit();
		void Rollback();
	}
}
