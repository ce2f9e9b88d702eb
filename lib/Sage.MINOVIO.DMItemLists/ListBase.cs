using System.Xml;
using Sage.MINOVIO.DMData;

namespace Sage.MINOVIO.DMItemLists
{
	/// <summary>Reads and writes one list's element under the settings root (a missing element reads as an empty list).</summary>
	public abstract class ListPersist : IXmlDocumentPersist
	{
		private readonly string _elementName;

		protected ListPersist(string elementName)
		{
			_elementName = elementName;
			LoadServiceTargets = true;
		}

		/// <summary>Whether to read the routing-service targets (operators' e-mail and inbox) too.</summary>
		public bool LoadServiceTargets { get; set; }

		public void LoadFrom(XmlDocument doc)
		{
			Load(doc.DocumentElement[_elementName] ?? doc.CreateElement(_elementName), LoadServiceTargets);
		}

		public void SaveTo(XmlDocument doc)
		{
			XmlElement fresh = doc.CreateElement(_elementName);
			Save(fresh);
			XmlElement old = doc.DocumentElement[_elementName];
			if (old != null)
				doc.DocumentElement.ReplaceChild(fresh, old);
			else
				doc.DocumentElement.AppendChild(fresh);
		}

		public XmlNode GetFragment(XmlDocument doc)
		{
			return doc.DocumentElement[_elementName] ?? doc.CreateElement(_elementName);
		}

		protected abstract void Load(XmlElement el, bool loadServiceTargets);

		protected abstract void Save(XmlElement el);
	}

	/// <summary>A settings list; its persist reads and writes it through the list's own Load and Save.</summary>
	public abstract class ListBase
	{
		public ListPersist CreateListPersist()
		{
			return new ListBasePersist(this);
		}

		protected abstract string ElementName { get; }

		protected abstract void Load(XmlElement el, bool loadServiceTargets);

		protected abstract void Save(XmlElement el);

		private class ListBasePersist : ListPersist
		{
			private readonly ListBase _list;

			public ListBasePersist(ListBase list)
				: base(list.ElementName)
			{
				_list = list;
			}

			protected override void Load(XmlElement el, bool loadServiceTargets)
			{
				_list.Load(el, loadServiceTargets);
			}

			protected override void Save(XmlElement el)
			{
				_list.Save(el);
			}
		}
	}
}
