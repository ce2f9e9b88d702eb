using System;
using System.Collections.Generic;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The DocuVault a Cypress control is connected to ("DVName=...;DVServer=...").</summary>
	public class CypressConnectionInfo
	{
		public CypressConnectionInfo(string dvName, string dvServer)
		{
			DVName = dvName;
			DVServer = dvServer;
		}

		public string DVName { get; private set; }

		public string DVServer { get; private set; }
	}

	/// <summary>Index names and values as the parallel object arrays the DocuVault API takes.</summary>
	public class IndexNameValuePair
	{
		public IndexNameValuePair(object[] names, object[] values)
		{
			IndexNames = names;
			IndexValues = values;
		}

		public object IndexNames { get; private set; }

		public object IndexValues { get; private set; }
	}

	/// <summary>Converts between the DocuVault API's object arrays and the DM collections.</summary>
	public static class CypressAdapterHelper
	{
		public static CypressConnectionInfo ParseConnectionString(string connectionString)
		{
			string dvName = "", dvServer = "";
			foreach (string part in (connectionString ?? "").Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq < 0)
					continue;
				string key = part.Substring(0, eq).Trim(), value = part.Substring(eq + 1).Trim();
				if (String.Equals(key, "DVName", StringComparison.OrdinalIgnoreCase))
					dvName = value;
				else if (String.Equals(key, "DVServer", StringComparison.OrdinalIgnoreCase))
					dvServer = value;
			}
			return new CypressConnectionInfo(dvName, dvServer);
		}

		/// <summary>Ids (and, for batches, their queue names) as query results.</summary>
		public static DMQueryResultsCollection GetDMQueryResultsForObjects(object ids, object names, CypressDocType type)
		{
			DMQueryResultsCollection results = new DMQueryResultsCollection();
			object[] idArray = ids as object[];
			object[] nameArray = names as object[];
			if (idArray != null)
				for (int i = 0; i < idArray.Length; i++)
					if (idArray[i] != null)
						results.Add(new CypressDocId(Convert.ToInt32(idArray[i]), type,
							nameArray != null && i < nameArray.Length ? Convert.ToString(nameArray[i]) : ""));
			return results;
		}

		/// <summary>The indexes the names and values give, null when there are none (as RBRDocumentHelper's twin answers).</summary>
		public static DMIndexesCollection GetDMIndexesForObjects(object names, object values)
		{
			if (names == null || values == null)
				return null;
			DMIndexesCollection idxs = new DMIndexesCollection();
			object[] nameArray = names as object[];
			object[] valueArray = values as object[];
			if (nameArray != null && valueArray != null)
				for (int i = 0; i < nameArray.Length && i < valueArray.Length; i++)
					if (nameArray[i] != null)
						idxs.Add(nameArray[i].ToString(), valueArray[i]);
			return idxs;
		}

		public static IndexNameValuePair GetIndexObjectsForDMIndexes(DMIndexesCollection idxs)
		{
			List<object> names = new List<object>(), values = new List<object>();
			if (idxs != null)
				foreach (string name in idxs.Keys)
					foreach (object value in (DMIndexValuesCollection)idxs[name])
					{
						names.Add(name);
						values.Add(value);
					}
			return new IndexNameValuePair(names.ToArray(), values.ToArray());
		}
	}
}
