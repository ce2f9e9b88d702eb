namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// What headers and records share: raw field values and filters.
	/// </summary>
	public unsafe interface IVirtualBaseRecord
	{
		void GetRawField(int fieldNumber, x_value_def* valueDef);
		object GetValue(int fieldNumber);
		void AddFilter(ValueFilter filter);
		void ClearFilter();
	}
}
