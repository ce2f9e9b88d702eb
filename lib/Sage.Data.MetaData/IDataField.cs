using System;
using System.Data;

namespace Sage.Data.MetaData
{
	/// <summary>The dictionary definition of one field (column) of a table.</summary>
	public interface IDataField
	{
		string BaseTableName { get; }
		string FieldName { get; }
		string ColumnName { get; }
		Type DataType { get; }
		string FieldType { get; }
		bool IsKeyColumn { get; }
		int ColumnSize { get; }
		int FieldLength { get; }
		int CorrespondenceCode { get; }
		int SectionNumber { get; }
		int AlphaTextType { get; }
		bool AlphaCapitals { get; }
		bool AlphaChoice { get; }
		int NumericDecimalPlaces { get; }
		bool NumericSigned { get; }
		bool Required { get; }
		int NumItems { get; }
		/// <summary>The item list: Tables[0] has a row per item, Id (1, 2, ...) and Description.</summary>
		DataSet ListData { get; }
	}
}
