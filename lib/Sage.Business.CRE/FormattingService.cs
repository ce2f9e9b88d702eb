using System;
using System.Data;
using System.IO;
using System.Linq;
using Sage.Data.CRE.Connect;
using Stubs.DataServer;

namespace Sage.Business.CRE
{
	/// <summary>
	/// Field formats of the open company: a masked field (job, cost code...) is shown in sections with separators
	/// ("10-100" for the mask "XX-XXX") and stored without them. The masks are the company's FORMAT_MASK table
	/// (CODE, TABLE, FIELD, MASK: X is a character of a section, anything else a separator); the custom lists of
	/// alpha-choice fields its FORMAT_LIST table (CODE, Description).
	/// </summary>
	public class FormattingService
	{
		public enum Modifier { Quote }

		public static string ModifyString(string text, Modifier modifier)
		{
			return "\"" + text + "\"";
		}

		/// <summary>The stored form of a formatted value: the mask's separators taken out where the text has them.</summary>
		public string UnformatText(string table, string field, string text)
		{
			string mask = Mask(table, field);
			if (text == null || mask == null)
				return text ?? "";
			return new string(text.Where((c, i) => i >= mask.Length || mask[i] == 'X' || mask[i] != c).ToArray());
		}

		/// <summary>The shown form of stored values of a field: the mask's separators put back between its sections (the reverse of
		/// UnformatText), the mask read once for all the values.</summary>
		public Func<string, string> TextFormatter(string table, string field)
		{
			string mask = Mask(table, field);
			return text =>
			{
				if (text == null || mask == null)
					return text;
				string formatted = "";
				int next = 0;
				for (int i = 0; i < mask.Length && next < text.Length; i++)
					formatted += mask[i] == 'X' ? text[next++] : mask[i];
				return formatted + text.Substring(next);
			};
		}

		/// <summary>The length of one section (1, 2...) of the mask of a correspondence code, 0 when it has none.</summary>
		public int GetSectionLength(int code, int section)
		{
			string[] sections = Sections(Masks().Where(r => (int)r["CODE"] == code).Select(r => (string)r["MASK"]).FirstOrDefault());
			return section >= 1 && section <= sections.Length ? sections[section - 1].Length : 0;
		}

		public int GetSectionCount(string table, string field)
		{
			return Sections(Mask(table, field)).Length;
		}

		/// <summary>The custom list of a correspondence code (a Description column), null when it has none.</summary>
		public DataTable GetCustomListForFieldCode(int code)
		{
			DataTable lists = Load("FORMAT_LIST");
			if (lists == null || !lists.Rows.Cast<DataRow>().Any(r => (int)r["CODE"] == code))
				return null;
			DataTable list = lists.Clone();
			foreach (DataRow row in lists.Rows.Cast<DataRow>().Where(r => (int)r["CODE"] == code))
				list.ImportRow(row);
			return list;
		}

		private static string[] Sections(string mask)
		{
			return mask == null ? new string[0] : mask.Split(mask.Where(c => c != 'X').Distinct().ToArray(), StringSplitOptions.RemoveEmptyEntries);
		}

		private static string Mask(string table, string field)
		{
			return Masks().Where(r => (string)r["TABLE"] == table && (string)r["FIELD"] == field).Select(r => (string)r["MASK"]).FirstOrDefault();
		}

		private static DataRow[] Masks()
		{
			DataTable masks = Load("FORMAT_MASK");
			return masks == null ? new DataRow[0] : masks.Rows.Cast<DataRow>().ToArray();
		}

		private static DataTable Load(string table)
		{
			string folder = CRESessionFactory.GetCRESession().CompanyDataFolder;
			return File.Exists(Path.Combine(folder, table + ".xml")) ? new DataFolderBridge(folder).LoadTable(table) : null;
		}
	}
}
