using System.Collections;
using Sage.MINOVIO.DMCommon;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// </summary>
	internal static class MessageProcessorHelper 
	{
		/// <summary>
		/// </summary>
		/// <param name="qSource"></param>
		/// <param name="msgQMgr"></param>
		/// <param name="msgQNormalized"></param>
		/// <param name="msgQ"></param>
		public static void UpdateRealQBasedOnNormalizedQ(string qSource, TSMessageQueueManager msgQMgr, 
			Hashtable msgQNormalized, System.Collections.SortedList msgQ)
		{
			// Removal waits for a second pass so that msgQ is not changed while it is being
			// enumerated.
			ArrayList keysToBeRemoved = new ArrayList();
			foreach (DictionaryEntry entry in msgQ)
			{ 
				// The normalized table is keyed by the string form of each key, so a msgQ key only
				// matches if its ToString equals that entry's key.
				if (msgQNormalized.ContainsKey(entry.Key.ToString()))
				{
					MessageQueueItem itemToBeUpdated = msgQNormalized[entry.Key.ToString()] as MessageQueueItem;
					msgQMgr.SetMessageXml(entry.Key, qSource, itemToBeUpdated.MsgXml);
				}
				else
				{
					keysToBeRemoved.Add(entry.Key);
				}
			}
			// removing the mssages that are no longer in the
			// normalized q
			foreach (object key in keysToBeRemoved)
			{
				msgQMgr.GetMessage(key, qSource);
				msgQMgr.RemoveMessage(key, qSource);
			}
		}
	}
}
