/*
 * Loads a whole table from the session's company data folder and maps each row through the
 * caller's function.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Sage.Data.CRE.Connect;
using Stubs.DataServer;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>Reads master tables of the current session's company data folder into cloud entities.</summary>
	internal static class CompanyTables
	{
		public static T[] Read<T>(string table, Func<DataRow, T> entity)
		{
			// Uses whichever CRE session is current at the moment of the call.
			DataTable data = new DataFolderBridge(CRESessionFactory.GetCRESession().CompanyDataFolder).LoadTable(table);
			return data.Rows.Cast<DataRow>().Select(entity).ToArray();
		}

		public static string Text(this DataRow row, string column)
		{
			// Gives null both for a missing column and for DBNull; values convert with invariant
			// culture, so 1.5 becomes "1.5".
			return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToString(row[column], CultureInfo.InvariantCulture) : null;
		}
	}
}
