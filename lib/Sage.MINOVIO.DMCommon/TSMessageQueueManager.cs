/*
 * Stores each source's messages in an XML file whose Message elements carry an integer Key
 * attribute and hold the message XML as text. An instance caches each source's SortedList of keys
 * to MessageQueueItem, loading it on the first GetQueue. SetMessageXml and RemoveMessage change
 * that cached list and then rewrite the whole file. AddMessage instead reads the file afresh,
 * appends the message, writes the file, and adds the item to the cache only if that source is
 * already loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>
	/// Message queues by source ("APInvoice", "SageSecurity"), kept as one file per source in <see cref="StoreFolder"/>
	/// so that they outlive the call that queued them. GetQueue hands out the live list (key to MessageQueueItem) that
	/// RemoveMessage updates; SetMessageXml changes the item, never the list.
	/// </summary>
	public class TSMessageQueueManager
	{
		private static string _storeFolder;
		private readonly Dictionary<string, SortedList> _queues = new Dictionary<string, SortedList>();

		/// <summary>The folder of the queue files (default: Queues in the DM services' folder).</summary>
		public static string StoreFolder
		{
			get { return _storeFolder ?? Path.Combine(Stubs.DMServices.ServiceFolder.Path, "Queues"); }
			set { _storeFolder = value; }
		}

		public SortedList GetQueue(string source)
		{
			SortedList queue;
			if (!_queues.TryGetValue(source, out queue))
			{
				queue = Read(source);
				_queues[source] = queue;
			}
			return queue;
		}

		/// <summary>
		/// Returns null when no message has that key, because SortedList's indexer yields null for
		/// a missing key. Any key that Convert.ToInt32 accepts works, such as the string "3".
		/// </summary>
		public MessageQueueItem GetMessage(object key, string source)
		{
			return (MessageQueueItem)GetQueue(source)[Convert.ToInt32(key, CultureInfo.InvariantCulture)];
		}

		public void SetMessageXml(object key, string source, string xml)
		{
			MessageQueueItem item = GetMessage(key, source);
			if (item != null)
			{
				item.MsgXml = xml;
				Write(source, GetQueue(source));
			}
		}

		/// <summary>
		/// Removing a key that is absent leaves the list unchanged but still rewrites the file.
		/// </summary>
		public void RemoveMessage(object key, string source)
		{
			SortedList queue = GetQueue(source);
			queue.Remove(Convert.ToInt32(key, CultureInfo.InvariantCulture));
			Write(source, queue);
		}

		public void AddMessage(string mtdXml, string source)
		{
			SortedList queue = Read(source);
			// Keys follow the highest key present, since SortedList orders them: keys 1, 2 and 5
			// give 6, and an empty queue starts at 1.
			int key = queue.Count == 0 ? 1 : (int)queue.GetKey(queue.Count - 1) + 1;
			MessageQueueItem item = new MessageQueueItem();
			item.MsgXml = mtdXml;
			queue.Add(key, item);
			Write(source, queue);
			// The cached list gets the same item object that went into the file. A source that is
			// not yet cached will pick the message up from the file on its first GetQueue.
			if (_queues.ContainsKey(source))
				_queues[source][key] = item;
		}

		private static string FileFor(string source)
		{
			return Path.Combine(StoreFolder, source + ".queue.xml");
		}

		private static SortedList Read(string source)
		{
			SortedList queue = new SortedList();
			if (File.Exists(FileFor(source)))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(FileFor(source));
				foreach (XmlElement message in doc.DocumentElement.SelectNodes("Message"))
				{
					MessageQueueItem item = new MessageQueueItem();
					item.MsgXml = message.InnerText;
					// int.Parse throws on a missing or non-numeric Key, and SortedList.Add throws
					// on a duplicate key, so one bad entry fails the whole read.
					queue.Add(int.Parse(message.GetAttribute("Key"), CultureInfo.InvariantCulture), item);
				}
			}
			return queue;
		}

		private static void Write(string source, SortedList queue)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Queue");
			root.SetAttribute("Source", source);
			doc.AppendChild(root);
			foreach (DictionaryEntry entry in queue)
			{
				XmlElement message = doc.CreateElement("Message");
				message.SetAttribute("Key", Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
				message.InnerText = ((MessageQueueItem)entry.Value).MsgXml;
				root.AppendChild(message);
			}
			// This creates the folder on the first write and does nothing if it already exists;
			// Save then overwrites the whole file.
			Directory.CreateDirectory(StoreFolder);
			doc.Save(FileFor(source));
		}
	}
}
