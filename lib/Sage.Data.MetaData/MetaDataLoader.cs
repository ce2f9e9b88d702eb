using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage.AOF;

namespace Sage.Data.MetaData
{
	/// <summary>
	/// Loads the field definitions of a table of the current company (the session's "DataFolderPath"):
	/// the Column elements of its table file, whose attributes carry the dictionary's field definition.
	/// </summary>
	public class MetaDataLoader
	{
		public enum ConnectionType { Command }

		/// <summary>The table's fields, or null when the company has no such table.</summary>
		public IMetaDataTable GetMetaData(string sourceTable, ConnectionType connectionType)
		{
			WorkingSet session = new WorkingSet();
			if (!session.Contains("DataFolderPath", WorkingSetScope.Global))
				throw new InvalidOperationException("No company data folder is open");
			string path = Path.Combine((string)session.GetValue("DataFolderPath", WorkingSetScope.Global), sourceTable + ".xml");
			return File.Exists(path) ? new MetaDataTable(sourceTable, XElement.Load(path)) : null;
		}

		private class MetaDataTable : IMetaDataTable
		{
			private readonly string _tableName;
			private readonly XElement _table;

			public MetaDataTable(string tableName, XElement table)
			{
				_tableName = tableName;
				_table = table;
			}

			public IDataField this[string columnName]
			{
				get
				{
					XElement column = _table.Elements("Column").FirstOrDefault(c => (string)c.Attribute("Name") == columnName);
					if (column == null)
						throw new DataException(string.Format("{0} has no field {1}", _tableName, columnName));
					return new DataField(_tableName, column);
				}
			}
		}
	}
}
