/*
 * Lists the states a data transaction reports through its Mode property.
 */
namespace Sage.Data.CRE.Transactional
{
	public enum TransactionMode
	{
		None,
		Empty,
		Full,
		Committed,
		Rolled
	}
}
