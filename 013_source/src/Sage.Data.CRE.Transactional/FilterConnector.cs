/*
 * Two connectors with implicit values: And is 0, Or is 1.
 */
namespace Sage.Data.CRE.Transactional
{
	public enum FilterConnector
	{
		filterConnectionAnd,
		filterConnectionOr
	}
}
