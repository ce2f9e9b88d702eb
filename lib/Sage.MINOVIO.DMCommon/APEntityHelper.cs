using System;
using System.IO;
using System.Xml;
using Sage.MINOVIO.DMItemLists;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>
	/// Reads one AP invoice from the accounting AP named files (the new-invoice file, then the history file; each a table
	/// file <c>&lt;Table&gt;&lt;Row Vendor=".." Invoice=".." .../&gt;&lt;/Table&gt;</c>) and gives it as the AP document type's indexes.
	/// </summary>
	public class APEntityHelper : IDisposable
	{
		private readonly string _vendorId, _invoiceId, _newNamedFile, _historyNamedFile;

		public APEntityHelper(string vendorId, string invoiceId, string newNamedFile, string historyNamedFile, bool newOnly)
		{
			_vendorId = vendorId;
			_invoiceId = invoiceId;
			_newNamedFile = newNamedFile;
			_historyNamedFile = newOnly ? null : historyNamedFile;
		}

		/// <summary>The invoice's fields for the active indexes of the AP document type, with the type, vendor and invoice; null if the invoice isn't found.</summary>
		public DMIndexesCollection GetDMIndexesForAPInvoice(DocumentType apDocType)
		{
			XmlElement row = FindRow(_newNamedFile) ?? FindRow(_historyNamedFile);
			if (row == null)
				return null;
			DMIndexesCollection idxs = new DMIndexesCollection();
			idxs["CP_DM_TYPE"] = apDocType.Description;
			idxs[DMIndexNames.APVendor] = _vendorId;
			idxs[DMIndexNames.APInvoice] = _invoiceId;
			foreach (ActiveIndex idx in apDocType.ActiveIndexes)
				if (!String.IsNullOrEmpty(idx.FieldName) && row.HasAttribute(idx.FieldName))
					idxs[idx.IndexId] = row.GetAttribute(idx.FieldName);
			return idxs;
		}

		private XmlElement FindRow(string namedFile)
		{
			if (String.IsNullOrEmpty(namedFile) || !File.Exists(namedFile))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(namedFile);
			foreach (XmlElement row in doc.DocumentElement.SelectNodes("Row"))
				if (row.GetAttribute("Vendor") == _vendorId && row.GetAttribute("Invoice") == _invoiceId)
					return row;
			return null;
		}

		public void Dispose()
		{
			// the named files are read and closed by each look-up
		}
	}
}
