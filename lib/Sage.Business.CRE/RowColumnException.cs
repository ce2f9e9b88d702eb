using System;
using System.Data;

namespace Sage.Business.CRE
{
	/// <summary>A rule broken by one column of a row, posted to the message board and thrown.</summary>
	public class RowColumnException : Exception
	{
		public enum MessageType { Validator }
		public enum MessageHint { None, ParentChildRelation }

		public RowColumnException(DataRow row, string columnName, string message, DataRowAction action)
			: this(row, columnName, message, action, MessageType.Validator, MessageHint.None)
		{
		}

		public RowColumnException(DataRow row, string columnName, string message, DataRowAction action, MessageType type, MessageHint hint)
			: base(message)
		{
			Row = row;
			ColumnName = columnName;
			Hint = hint;
		}

		public DataRow Row { get; private set; }
		public string ColumnName { get; private set; }
		public MessageHint Hint { get; private set; }
	}
}
