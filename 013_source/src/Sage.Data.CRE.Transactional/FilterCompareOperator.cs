/*
 * Comparison operators numbered from 1: Equal is 1, LessThanOrEqual is 6.
 */
namespace Sage.Data.CRE.Transactional
{
	public enum FilterCompareOperator
	{
		filterCompareEqual = 1,
		filterCompareNotEqual,
		filterCompareGreaterThan,
		filterCompareGreaterThanOrEqual,
		filterCompareLessThan,
		filterCompareLessThanOrEqual
	}
}
