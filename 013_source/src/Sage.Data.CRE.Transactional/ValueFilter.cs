namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// One condition on a field of a record: field, operator, value (or another field's number) and
	/// how it joins the next condition.
	/// </summary>
	public class ValueFilter
	{
		public int _fieldNumber;
		public object _value;
		public FilterConnector _connector;
		public FilterCompareOperator _compareOperator;
		public FilterStringCompareOperator _stringCompareOperator;
		public bool _valueIsFieldNumber;
	}
}
