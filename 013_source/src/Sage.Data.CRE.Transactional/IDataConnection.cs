namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A connection to the data: the transaction group its files are opened in.
	/// </summary>
	public interface IDataConnection
	{
		int TransactionGroup { get; }
	}
}
