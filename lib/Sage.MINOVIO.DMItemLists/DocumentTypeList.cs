/*
 * Reads and writes the DocumentTypes element of the settings document, turning each DocumentType
 * child into a DocumentType with its ActiveIndex entries and Security block, and back into
 * elements on save. Each ActiveIndex is linked to its definition by looking up its IndexId in the
 * IndexList given to the constructor. That list must therefore be loaded before this one, or
 * Parent stays null. Lookups by id scan in file order and return the first exact, case-sensitive
 * match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMItemLists
{
	/// <summary>An index as a document type uses it: &lt;ActiveIndex IndexId [DBTableName FieldName] InUse Coding HideInCoding ReadOnlyInCodingPane/&gt;.</summary>
	public class ActiveIndex
	{
		public string IndexId { get; private set; }
		public string DBTableName { get; private set; }
		public string FieldName { get; private set; }
		public bool InUse { get; private set; }
		/// <summary>Shown in the coding pane.</summary>
		public bool Coding { get; private set; }
		public bool HideInCoding { get; private set; }
		public bool ReadOnlyInCodingPane { get; private set; }
		/// <summary>The index definition.</summary>
		public Index Parent { get; private set; }

		internal static ActiveIndex FromXml(XmlElement el, IndexList indexes)
		{
			ActiveIndex idx = new ActiveIndex();
			// GetAttribute returns an empty string for a missing attribute, so none of these
			// strings is null after a load.
			idx.IndexId = el.GetAttribute("IndexId");
			idx.DBTableName = el.GetAttribute("DBTableName");
			idx.FieldName = el.GetAttribute("FieldName");
			// InUse defaults the other way from the flags below: only the exact text "false"
			// clears it, so a missing attribute or "False" leaves the index in use, while the
			// others need the exact text "true".
			idx.InUse = el.GetAttribute("InUse") != "false";
			idx.Coding = el.GetAttribute("Coding") == "true";
			idx.HideInCoding = el.GetAttribute("HideInCoding") == "true";
			idx.ReadOnlyInCodingPane = el.GetAttribute("ReadOnlyInCodingPane") == "true";
			// Resolved once, by id; a null list or an id the list lacks leaves Parent null.
			idx.Parent = indexes == null ? null : indexes[idx.IndexId];
			return idx;
		}

		internal XmlElement ToXml(XmlDocument doc)
		{
			XmlElement el = doc.CreateElement("ActiveIndex");
			el.SetAttribute("IndexId", IndexId);
			if (!String.IsNullOrEmpty(DBTableName))
				el.SetAttribute("DBTableName", DBTableName);
			if (!String.IsNullOrEmpty(FieldName))
				el.SetAttribute("FieldName", FieldName);
			// InUse and Coding are always written, so an element loaded without InUse is saved
			// back with InUse="true".
			el.SetAttribute("InUse", InUse ? "true" : "false");
			el.SetAttribute("Coding", Coding ? "true" : "false");
			if (HideInCoding)
				el.SetAttribute("HideInCoding", "true");
			if (ReadOnlyInCodingPane)
				el.SetAttribute("ReadOnlyInCodingPane", "true");
			return el;
		}
	}

	/// <summary>A document type's active indexes by index id; an unknown id gives null.</summary>
	public class ActiveIndexListCollection : IEnumerable
	{
		private readonly List<ActiveIndex> _items = new List<ActiveIndex>();

		public ActiveIndex this[string id]
		{
			get { return _items.Find(i => i.IndexId == id); }
		}

		/// <summary>
		/// The backing list, internal so that loading and RemoveSystemIndex can change it; code
		/// outside the assembly sees only the indexer and the enumeration.
		/// </summary>
		internal List<ActiveIndex> Items
		{
			get { return _items; }
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>
	/// A DM document type: &lt;DocumentType Id Description [Group LinkedDocType CodingStampId ReceivedStampId ReviewedStampId
	/// ApprovedStampId]&gt;&lt;ActiveIndex/&gt;...&lt;Security&gt;...&lt;/Security&gt;&lt;/DocumentType&gt;.
	/// </summary>
	public class DocumentType
	{
		private readonly ActiveIndexListCollection _activeIndexes = new ActiveIndexListCollection();
		private readonly SecurityItem _security = new SecurityItem();

		public string DocumentTypeId { get; private set; }
		public string Description { get; private set; }
		public string Group { get; private set; }
		/// <summary>A type whose documents are linked to accounting data (e.g. AP invoices).</summary>
		public bool LinkedDocType { get; private set; }
		public string CodingStampId { get; set; }
		public string ReceivedStampId { get; set; }
		public string ReviewedStampId { get; set; }
		public string ApprovedStampId { get; set; }

		public ActiveIndexListCollection ActiveIndexes
		{
			get { return _activeIndexes; }
		}

		/// <summary>The active indexes in use that the coding pane shows.</summary>
		public ArrayList CodingIndexesInUse
		{
			get
			{
				// A new list is built on each get, so changing it does not touch the document
				// type.
				ArrayList list = new ArrayList();
				foreach (ActiveIndex idx in _activeIndexes)
					if (idx.InUse && idx.Coding)
						list.Add(idx);
				return list;
			}
		}

		public SecurityItem Security
		{
			get { return _security; }
		}

		/// <summary>Drops a system index from the type.</summary>
		public void RemoveSystemIndex(string id)
		{
			// Removes every entry with this id, not just the first; an absent id changes nothing.
			_activeIndexes.Items.RemoveAll(i => i.IndexId == id);
		}

		internal static DocumentType FromXml(XmlElement el, IndexList indexes)
		{
			DocumentType dt = new DocumentType();
			dt.DocumentTypeId = el.GetAttribute("Id");
			dt.Description = el.GetAttribute("Description");
			dt.Group = el.GetAttribute("Group");
			dt.LinkedDocType = el.GetAttribute("LinkedDocType") == "true";
			dt.CodingStampId = el.GetAttribute("CodingStampId");
			dt.ReceivedStampId = el.GetAttribute("ReceivedStampId");
			dt.ReviewedStampId = el.GetAttribute("ReviewedStampId");
			dt.ApprovedStampId = el.GetAttribute("ApprovedStampId");
			foreach (XmlElement idx in el.SelectNodes("ActiveIndex"))
				dt._activeIndexes.Items.Add(ActiveIndex.FromXml(idx, indexes));
			// el["Security"] is the first Security child, or null when the type has none, and is
			// passed on as it is.
			dt._security.LoadFrom(el["Security"]);
			return dt;
		}

		internal XmlElement ToXml(XmlDocument doc)
		{
			XmlElement el = doc.CreateElement("DocumentType");
			el.SetAttribute("Id", DocumentTypeId);
			el.SetAttribute("Description", Description);
			if (!String.IsNullOrEmpty(Group))
				el.SetAttribute("Group", Group);
			if (LinkedDocType)
				el.SetAttribute("LinkedDocType", "true");
			// Parallel arrays pair each attribute name with the value at the same position; a null
			// or empty stamp id is left out and reads back as an empty string.
			string[] names = { "CodingStampId", "ReceivedStampId", "ReviewedStampId", "ApprovedStampId" };
			string[] values = { CodingStampId, ReceivedStampId, ReviewedStampId, ApprovedStampId };
			for (int i = 0; i < names.Length; i++)
				if (!String.IsNullOrEmpty(values[i]))
					el.SetAttribute(names[i], values[i]);
			foreach (ActiveIndex idx in _activeIndexes)
				el.AppendChild(idx.ToXml(doc));
			// Security is filled while still detached and appended only if SaveTo gave it
			// children, so a type with no security settings saves no empty element.
			XmlElement security = doc.CreateElement("Security");
			_security.SaveTo(security);
			if (security.HasChildNodes)
				el.AppendChild(security);
			return el;
		}
	}

	/// <summary>Document types by id; an unknown id gives null.</summary>
	public class DocumentTypeCollection : IEnumerable
	{
		private readonly List<DocumentType> _items = new List<DocumentType>();

		public bool Contains(string id)
		{
			return this[id] != null;
		}

		public DocumentType this[string id]
		{
			get { return _items.Find(d => d.DocumentTypeId == id); }
		}

		internal List<DocumentType> Items
		{
			get { return _items; }
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>The DM document types (&lt;DocumentTypes&gt;&lt;DocumentType/&gt;...).</summary>
	public class DocumentTypeList : ListBase, IEnumerable
	{
		private readonly DocumentTypeCollection _docTypes = new DocumentTypeCollection();
		private readonly IndexList _indexes;

		public DocumentTypeList(ServiceManager serviceManager, IndexList indexes, bool setupMode, DocumentGroupList groups)
		{
			_indexes = indexes;
		}

		public DocumentTypeCollection DocTypeCollection
		{
			get { return _docTypes; }
		}

		/// <summary>The document type of this description (as the CP_DM_TYPE index holds it), or null.</summary>
		public DocumentType FindFromDescription(string description)
		{
			// Unlike the id lookups, this match ignores case; when two types share a description,
			// the first in file order wins.
			return _docTypes.Items.Find(d => String.Equals(d.Description, description, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Whether some document type uses the index.</summary>
		public bool IsIndexActive(string id)
		{
			// The index must also be InUse, so a type that lists it switched off does not count.
			return _docTypes.Items.Exists(d => d.ActiveIndexes[id] != null && d.ActiveIndexes[id].InUse);
		}

		public IEnumerator GetEnumerator()
		{
			return _docTypes.GetEnumerator();
		}

		protected override string ElementName
		{
			get { return "DocumentTypes"; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			// Clearing first makes a reload replace the types instead of adding duplicates.
			_docTypes.Items.Clear();
			foreach (XmlElement dt in el.SelectNodes("DocumentType"))
				_docTypes.Items.Add(DocumentType.FromXml(dt, _indexes));
		}

		protected override void Save(XmlElement el)
		{
			// el is the fresh element created by ListPersist.SaveTo, so its OwnerDocument is the
			// document the children must be created in.
			foreach (DocumentType dt in _docTypes)
				el.AppendChild(dt.ToXml(el.OwnerDocument));
		}
	}
}
