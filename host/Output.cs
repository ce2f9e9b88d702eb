/*
 * Format is the single rendering of cell values. Print uses it for each row of the table's
 * DefaultView, so that view's sort and filter decide which rows appear and in what order.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace BackEndHost
{
	/// <summary>Prints values and tables the way every command shows them.</summary>
	public static class Output
	{
		public static string Format(object value)
		{
			if (value == null || value == DBNull.Value)
				return "(null)";
			if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				// A value at midnight prints as the date only; any other time prints with seconds.
				return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static void Print(DataTable table)
		{
			Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
			foreach (DataRowView row in table.DefaultView)
				Console.WriteLine(string.Join("\t", row.Row.ItemArray.Select(Format)));
		}
	}
}
