namespace Sage.Data.MetaData
{
	/// <summary>The field definitions of one table.</summary>
	public interface IMetaDataTable
	{
		/// <summary>The field of that column; a DataException when the table has none.</summary>
		IDataField this[string columnName] { get; }
	}
}
