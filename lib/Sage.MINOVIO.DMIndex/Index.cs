using System;
using System.Globalization;
using System.Xml;

namespace Sage.MINOVIO.DMIndex
{
	/// <summary>A DM index definition: &lt;Index Id Description DisplayType [OverrideDocType OverrideLength DefaultValue Used]/&gt;.</summary>
	public class Index
	{
		public enum IndexDisplayType
		{
			CommaSeparatedString, Decimal, HyperLink, MultiLineString, SingleLineString, Currency, Date, Number, YesNo
		}

		public string Id { get; private set; }
		public string Description { get; private set; }
		public string OverrideDocType { get; private set; }
		/// <summary>The maximum length of the value when the document comes from <see cref="OverrideDocType"/>; -1 for none.</summary>
		public int OverrideLength { get; private set; }
		public string DefaultValue { get; private set; }
		public IndexDisplayType DisplayType { get; private set; }
		/// <summary>Set to drop the index from the settings at the next save.</summary>
		public bool DeleteIndex { get; set; }
		/// <summary>Whether a custom index has been used on a document.</summary>
		public bool Used { get; set; }

		/// <summary>A text index known only by its id (one the settings don't define).</summary>
		internal static Index Unknown(string id)
		{
			return new Index { Id = id, Description = id, OverrideLength = -1, DisplayType = IndexDisplayType.SingleLineString };
		}

		public static Index FromXml(XmlElement el)
		{
			Index idx = new Index();
			idx.Id = el.GetAttribute("Id");
			idx.Description = el.GetAttribute("Description");
			idx.DisplayType = el.HasAttribute("DisplayType") ? (IndexDisplayType)Enum.Parse(typeof(IndexDisplayType), el.GetAttribute("DisplayType")) : IndexDisplayType.SingleLineString;
			idx.OverrideDocType = el.GetAttribute("OverrideDocType");
			idx.OverrideLength = el.HasAttribute("OverrideLength") ? int.Parse(el.GetAttribute("OverrideLength"), CultureInfo.InvariantCulture) : -1;
			idx.DefaultValue = el.GetAttribute("DefaultValue");
			idx.Used = el.GetAttribute("Used") == "true";
			return idx;
		}

		public XmlElement ToXml(XmlDocument doc)
		{
			XmlElement el = doc.CreateElement("Index");
			el.SetAttribute("Id", Id);
			el.SetAttribute("Description", Description);
			el.SetAttribute("DisplayType", DisplayType.ToString());
			if (!String.IsNullOrEmpty(OverrideDocType))
				el.SetAttribute("OverrideDocType", OverrideDocType);
			if (OverrideLength > -1)
				el.SetAttribute("OverrideLength", OverrideLength.ToString(CultureInfo.InvariantCulture));
			if (!String.IsNullOrEmpty(DefaultValue))
				el.SetAttribute("DefaultValue", DefaultValue);
			if (Used)
				el.SetAttribute("Used", "true");
			return el;
		}
	}
}
