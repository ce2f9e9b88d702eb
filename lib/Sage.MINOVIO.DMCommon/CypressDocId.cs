/*
 * Holds a DocuVault object id, its kind and, for batches, a parent queue name, and round-trips
 * them through a one-element XML string: ToXml writes Id, Type and ParentName attributes, and
 * FromXml parses them back through the three-argument constructor.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>Identifies a DocuVault document or batch (with the queue a batch sits in); travels in messages as XML.</summary>
	public class CypressDocId
	{
		/// <summary>
		/// With these defaults the parameterless constructor gives Id 0, kind Document and an empty
		/// parent name.
		/// </summary>
		private CypressDocType _type = CypressDocType.Document;
		private string _parentName = "";

		public CypressDocId()
		{
		}

		public CypressDocId(int id, CypressDocType type)
		{
			Id = id;
			_type = type;
		}

		public CypressDocId(int id, CypressDocType type, string parentName)
			: this(id, type)
		{
			// Null becomes "", so ParentName and the XML attribute are never null.
			_parentName = parentName ?? "";
		}

		public int Id { get; set; }

		public CypressDocType Type
		{
			get { return _type; }
		}

		/// <summary>The queue name of a batch ("" for a document).</summary>
		public string ParentName
		{
			get { return _parentName; }
		}

		public string ToXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("CypressDocId");
			// Invariant culture keeps the Id readable by FromXml's invariant parse on any machine.
			root.SetAttribute("Id", Id.ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("Type", _type.ToString());
			root.SetAttribute("ParentName", _parentName);
			doc.AppendChild(root);
			return doc.OuterXml;
		}

		public static CypressDocId FromXml(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement root = doc.DocumentElement;
			// A missing Id reads as "", which makes int.Parse throw. Type is parsed by enum name,
			// so Type="Batch" gives 1, and a missing ParentName gives "".
			return new CypressDocId(int.Parse(root.GetAttribute("Id"), CultureInfo.InvariantCulture),
				(CypressDocType)Enum.Parse(typeof(CypressDocType), root.GetAttribute("Type")), root.GetAttribute("ParentName"));
		}
	}
}
