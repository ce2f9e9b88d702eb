using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The values of one DM index (an index may hold several).</summary>
	public class DMIndexValuesCollection : IEnumerable
	{
		private readonly List<object> _values = new List<object>();

		public DMIndexValuesCollection()
		{
		}

		public int Count
		{
			get { return _values.Count; }
		}

		public void Add(object value)
		{
			_values.Add(value);
		}

		public object this[int index]
		{
			get { return _values[index]; }
		}

		/// <summary>True when both hold the same values, in any order (numbers compare by value, text as written).</summary>
		public bool ObjectsAreEqual(DMIndexValuesCollection other)
		{
			if (other == null || other.Count != Count)
				return false;
			List<string> mine = Normalized(), theirs = other.Normalized();
			for (int i = 0; i < mine.Count; i++)
				if (mine[i] != theirs[i])
					return false;
			return true;
		}

		public IEnumerator GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		internal DMIndexValuesCollection Copy()
		{
			DMIndexValuesCollection copy = new DMIndexValuesCollection();
			copy._values.AddRange(_values);
			return copy;
		}

		private List<string> Normalized()
		{
			List<string> list = _values.ConvertAll(v => Convert.ToString(v, CultureInfo.InvariantCulture) ?? "");
			list.Sort(String.CompareOrdinal);
			return list;
		}
	}
}
