using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>
	/// A hash of a list of entities that stays the same across calls and processes while their values do not
	/// change (the cloud sends it back on its next call): FNV-1a over every public property value in order.
	/// </summary>
	public static class HashCode
	{
		public static int GenerateHashCode<T>(IEnumerable<T> items)
		{
			unchecked
			{
				uint hash = 2166136261;
				foreach (T item in items ?? new T[0])
				{
					IEnumerable<string> values = item == null ? new[] { "" } : item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
						.OrderBy(p => p.Name).Select(p => p.Name + "=" + System.Convert.ToString(p.GetValue(item, null), CultureInfo.InvariantCulture));
					foreach (char c in string.Join("\u0001", values) + "\u0002")
						hash = (hash ^ c) * 16777619;
				}
				return (int)(hash & 0x7FFFFFFF);
			}
		}
	}
}
