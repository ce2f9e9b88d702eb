/*
 * Collects CypressDocIds in insertion order and skips any whose Id and Type match one already
 * held; Merge feeds another collection through that same check.
 */
using System.Collections;
using System.Collections.Generic;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The documents and batches a DocuVault query found, each once.</summary>
	public class DMQueryResultsCollection : IEnumerable<CypressDocId>
	{
		private readonly List<CypressDocId> _ids = new List<CypressDocId>();

		public void Add(CypressDocId id)
		{
			// ParentName is ignored here: Batch 7 in queue A followed by Batch 7 in queue B keeps
			// only the first, while Document 7 and Batch 7 are both kept.
			if (!_ids.Exists(i => i.Id == id.Id && i.Type == id.Type))
				_ids.Add(id);
		}

		public void Merge(DMQueryResultsCollection other)
		{
			if (other != null)
				foreach (CypressDocId id in other)
					Add(id);
		}

		public int Count
		{
			get { return _ids.Count; }
		}

		public IEnumerator<CypressDocId> GetEnumerator()
		{
			return _ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _ids.GetEnumerator();
		}
	}
}
