/*
 * Reads every field definition from one Column XElement on each property access rather than once:
 * numbers and flags come from attributes, defaulting to 0 and false when absent, and the item list
 * is rebuilt from the Item children each time ListData is read.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Sage.Data.MetaData
{
	/// <summary>A field read from a table file's Column element: Name, Type and the FieldDef values as attributes, Item children for a list.</summary>
	internal class DataField : IDataField
	{
		private readonly XElement _column;

		public DataField(string tableName, XElement column)
		{
			BaseTableName = tableName;
			_column = column;
		}

		public string BaseTableName { get; private set; }
		public string FieldName { get { return (string)_column.Attribute("Name"); } }
		public string ColumnName { get { return FieldName; } }
		/// <summary>
		/// Prefixes "System.", so Type="Int32" gives System.Int32; with throwOnError true an
		/// unknown name throws instead of returning null.
		/// </summary>
		public Type DataType { get { return Type.GetType("System." + (string)_column.Attribute("Type"), true); } }
		public string FieldType { get { return (string)_column.Attribute("FieldType") ?? ""; } }
		public bool IsKeyColumn { get { return Flag("PrimaryKeyField"); } }
		public int ColumnSize { get { return FieldLength; } }
		public int FieldLength { get { return Number("FieldLength"); } }
		public int CorrespondenceCode { get { return Number("CorrespondenceCode"); } }
		public int SectionNumber { get { return Number("SectionNumber"); } }
		public int AlphaTextType { get { return Number("AlphaTextType"); } }
		public bool AlphaCapitals { get { return Flag("AlphaCapitals"); } }
		public bool AlphaChoice { get { return Flag("AlphaChoice"); } }
		public int NumericDecimalPlaces { get { return Number("NumericDecimalPlaces"); } }
		public bool NumericSigned { get { return Flag("NumericSigned"); } }
		public bool Required { get { return Flag("Required"); } }
		public int NumItems { get { return _column.Elements("Item").Count(); } }

		public DataSet ListData
		{
			get
			{
				DataTable items = new DataTable("Items");
				items.Columns.Add("Id", typeof(int));
				items.Columns.Add("Description", typeof(string));
				foreach (XElement item in _column.Elements("Item"))
					items.Rows.Add(items.Rows.Count + 1, (string)item.Attribute("Description"));
				DataSet list = new DataSet();
				list.Tables.Add(items);
				return list;
			}
		}

		private int Number(string name)
		{
			// An absent attribute gives 0; text that is not an integer throws FormatException.
			return (int?)_column.Attribute(name) ?? 0;
		}

		private bool Flag(string name)
		{
			// Accepts XML boolean text such as true or 1; an absent attribute gives false.
			return (bool?)_column.Attribute(name) ?? false;
		}
	}
}
