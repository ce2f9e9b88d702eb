/*
 * Renders any object as indented text by recursing through reflection. Scalars print on one line,
 * collections print their items as [0], [1] and so on, and other objects print each public
 * non-indexed property, two spaces deeper per level.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Sage.MINOVIO.CloudIntegration
{
	/// <summary>Plain text of the data exchanged with the cloud, one "name: value" line per value, nested objects and lists indented (lines end in CRLF).</summary>
	internal static class OutputText
	{
		public static string Generate<T>(T entity)
		{
			StringBuilder text = new StringBuilder();
			Write(text, "", typeof(T).Name, entity, 0);
			// Only trailing line breaks are trimmed: a root of type T with one property A = 1
			// gives "T:\r\n  A: 1".
			return text.ToString().TrimEnd('\r', '\n');
		}

		private static void Write(StringBuilder text, string indent, string name, object value, int depth)
		{
			// Strings are tested before IEnumerable so they print whole rather than char by char.
			// Beyond depth 5 any value prints through Convert.ToString, which bounds the recursion
			// even for self-referencing objects.
			if (value == null || value is string || value.GetType().IsPrimitive || value is decimal || value is DateTime || value is TimeSpan || value is Enum || depth > 5)
			{
				text.Append(indent).Append(name).Append(": ").Append(value == null ? "(null)" : Convert.ToString(value, CultureInfo.InvariantCulture)).Append("\r\n");
				return;
			}
			text.Append(indent).Append(name).Append(":\r\n");
			if (value is IEnumerable)
			{
				int index = 0;
				foreach (object item in (IEnumerable)value)
					Write(text, indent + "  ", "[" + index++ + "]", item, depth + 1);
				return;
			}
			foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
				Write(text, indent + "  ", property.Name, property.GetValue(value, null), depth + 1);
		}
	}
}
