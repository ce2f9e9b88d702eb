using System;
using System.Globalization;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>DocuVault value encodings: booleans are numbers (1/0), dates are OLE Automation dates.</summary>
	public static class CypressTypeConverter
	{
		public static object GetCypressBoolean(string value)
		{
			return IsTrue(value) ? 1.0 : 0.0;
		}

		public static object GetCypressDate(DateTime value)
		{
			return value.ToOADate();
		}

		/// <summary>A date written in the current culture (or invariantly) as a DocuVault date.</summary>
		public static object GetCypressDate(string value)
		{
			DateTime date;
			if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
				date = DateTime.Parse(value, CultureInfo.InvariantCulture);
			return date.ToOADate();
		}

		public static bool GetBooleanFromCypressBoolean(object value)
		{
			if (value == null)
				return false;
			if (value is string)
				return IsTrue((string)value);
			return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
		}

		/// <summary>A DocuVault date in the current culture: the date alone at midnight, else date and time.</summary>
		public static string GetFormattedDateFromCypressDate(double value)
		{
			DateTime date = DateTime.FromOADate(value);
			return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", CultureInfo.CurrentCulture) : date.ToString("G", CultureInfo.CurrentCulture);
		}

		private static bool IsTrue(string value)
		{
			double number;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number != 0;
			value = (value ?? "").Trim();
			return String.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || String.Equals(value, "Y", StringComparison.OrdinalIgnoreCase)
				|| String.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);
		}
	}
}
