using System.Collections;
using System.Collections.Generic;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// The elements of a stamp layout, in drawing order.
	/// </summary>
	public class StampElementCollection : IEnumerable
	{
		private readonly List<StampElement> _elements = new List<StampElement>();

		/// <summary>
		/// Entries are kept in insertion order, which is the drawing order; no null or duplicate
		/// check is made.
		/// </summary>
		public void Add(StampElement element)
		{
			_elements.Add(element);
		}

		public int Count
		{
			get { return _elements.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _elements.GetEnumerator();
		}
	}
}
