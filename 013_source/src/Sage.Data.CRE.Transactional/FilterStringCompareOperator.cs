namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// How a string field is compared: by value, or by a SQL LIKE pattern.
	/// </summary>
	public enum FilterStringCompareOperator
	{
		/// <summary>
		/// Value is 0, so an unset operator compares by value.
		/// </summary>
		filterStringCompareValue,
		filterStringCompareLike
	}
}
