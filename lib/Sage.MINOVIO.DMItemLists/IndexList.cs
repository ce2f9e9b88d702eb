using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMItemLists
{
	/// <summary>The DM index definitions (&lt;Indexes&gt;&lt;Index/&gt;...), by id; an unknown id gives null. Indexes marked DeleteIndex are not saved.</summary>
	public class IndexList : ListBase, IEnumerable
	{
		private readonly List<Index> _indexes = new List<Index>();

		public IndexList(ServiceManager serviceManager, OperatorList operators)
		{
		}

		public Index this[string id]
		{
			get { return _indexes.Find(i => i.Id == id); }
		}

		/// <summary>Marks a custom index as used on a document.</summary>
		public void SetCustomIndexUsed(string id)
		{
			Index idx = this[id];
			if (idx != null)
				idx.Used = true;
		}

		public IEnumerator GetEnumerator()
		{
			return _indexes.GetEnumerator();
		}

		protected override string ElementName
		{
			get { return "Indexes"; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			_indexes.Clear();
			foreach (XmlElement idx in el.SelectNodes("Index"))
				_indexes.Add(Index.FromXml(idx));
		}

		protected override void Save(XmlElement el)
		{
			foreach (Index idx in _indexes)
				if (!idx.DeleteIndex)
					el.AppendChild(idx.ToXml(el.OwnerDocument));
		}
	}
}
