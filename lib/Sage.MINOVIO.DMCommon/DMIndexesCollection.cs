using System;
using System.Collections;
using System.Collections.Generic;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The DM indexes of a document or batch: index name to its values (one or more). Names compare without case.</summary>
	public class DMIndexesCollection : ICloneable
	{
		private readonly List<string> _names = new List<string>();
		private readonly Dictionary<string, DMIndexValuesCollection> _values = new Dictionary<string, DMIndexValuesCollection>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Gets the index's DMIndexValuesCollection (null if absent); sets a single value or a DMIndexValuesCollection in place of the old values (null removes the index).</summary>
		public object this[string name]
		{
			get
			{
				DMIndexValuesCollection vals;
				return _values.TryGetValue(name, out vals) ? vals : null;
			}
			set
			{
				if (value == null)
				{
					Remove(name);
					return;
				}
				DMIndexValuesCollection vals = value as DMIndexValuesCollection;
				if (vals != null)
					vals = vals.Copy();
				else
				{
					vals = new DMIndexValuesCollection();
					vals.Add(value);
				}
				if (!_values.ContainsKey(name))
					_names.Add(name);
				_values[name] = vals;
			}
		}

		/// <summary>Adds one more value to the index.</summary>
		public void Add(string name, object value)
		{
			DMIndexValuesCollection vals;
			if (!_values.TryGetValue(name, out vals))
			{
				vals = new DMIndexValuesCollection();
				_names.Add(name);
				_values[name] = vals;
			}
			vals.Add(value);
		}

		public void Remove(string name)
		{
			if (_values.Remove(name))
				_names.RemoveAll(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		}

		public void Clear()
		{
			_names.Clear();
			_values.Clear();
		}

		public int Count
		{
			get { return _names.Count; }
		}

		/// <summary>The index names, in the order they were added (a copy: the collection may change while it is walked).</summary>
		public ICollection Keys
		{
			get { return new List<string>(_names); }
		}

		/// <summary>The first value of the index, or null.</summary>
		public object GetSingleValue(string name)
		{
			DMIndexValuesCollection vals;
			if (_values.TryGetValue(name, out vals) && vals.Count > 0)
				return vals[0];
			return null;
		}

		/// <summary>A new collection with these indexes and those of <paramref name="other"/> this one lacks: this collection's values win.</summary>
		public DMIndexesCollection Merge(DMIndexesCollection other)
		{
			DMIndexesCollection merged = (DMIndexesCollection)Clone();
			if (other != null)
				foreach (string name in other._names)
					if (!merged._values.ContainsKey(name))
						merged[name] = other._values[name];
			return merged;
		}

		/// <summary>True when both hold the same index names with equal values.</summary>
		public bool IndexesAreEqual(DMIndexesCollection other)
		{
			if (other == null || other.Count != Count)
				return false;
			foreach (string name in _names)
			{
				DMIndexValuesCollection theirs;
				if (!other._values.TryGetValue(name, out theirs) || !_values[name].ObjectsAreEqual(theirs))
					return false;
			}
			return true;
		}

		public object Clone()
		{
			DMIndexesCollection copy = new DMIndexesCollection();
			foreach (string name in _names)
				copy[name] = _values[name];
			return copy;
		}
	}
}
