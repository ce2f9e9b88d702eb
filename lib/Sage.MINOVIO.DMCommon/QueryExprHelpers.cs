using System;
using System.Xml;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The DM query XML that asks for every document.</summary>
	public static class DMXmlQueryExprHelper
	{
		public static string AllDocs()
		{
			return "<Query AllDocs=\"true\" />";
		}

		public static bool IsQryExprAllDocs(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return String.Equals(doc.DocumentElement.GetAttribute("AllDocs"), "true", StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>DocuVault query expressions built from DM values.</summary>
	public static class CypressQueryExprHelper
	{
		/// <summary>The expression finding the document with this DM document id.</summary>
		public static string DocId(string dmDocId)
		{
			return "[TS_DM_DocID] = " + Quote(dmDocId);
		}

		/// <summary>A text value in a DocuVault expression.</summary>
		public static string Quote(string value)
		{
			return "'" + (value ?? "").Replace("'", "''") + "'";
		}
	}
}
