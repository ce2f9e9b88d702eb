namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Field values as .NET objects, and the filters a fetch applies.
	/// </summary>
	public abstract partial class BaseRecord
	{
		/// <summary>
		/// gets the value of a field of the current record, converted to its .NET type
		/// </summary>
		public unsafe object GetValue(int fieldNumber)
		{
			SimpleFieldDefinition fieldDef = GetFieldDefinition(fieldNumber);
			x_value_def value;
			GetRawField(fieldNumber, &value);
			return Converter.ValueToObject(fieldDef, &value);
		}

		/// <summary>
		/// adds a condition that the next and previous fetches apply
		/// </summary>
		public void AddFilter(ValueFilter filter)
		{
			ValueFilterInternal internalFilter = new ValueFilterInternal(filter);
			SimpleFieldDefinition fieldDef = GetFieldDefinition(filter._fieldNumber);
			internalFilter.SetFieldDefinition(fieldDef);
			SetInnerFilter(internalFilter, filter, fieldDef);
			m_filterManager.AddFilter(internalFilter);
		}
	}
}
