// Stand-in for the platform's Core Data Log target (message CreateCoreDataLogEntry): instead of the
// company's log tables it appends each entry to a text file, CoreDataLog.txt in the shared config
// location PathRegistrar resolves. One line per entry: time, severity, type, task, company, message;
// further lines of the message and the details follow, each starting with a tab.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Sage.Configuration;
using Sage.Messaging;

namespace Stubs.MessageBoard
{
	public class CoreDataLogTarget : IMessageTargetWithReturn
	{
		private static readonly object fileLock = new object();

		public static string LogFile
		{
			get { return PathRegistrar.ResolveUrl("specialpath://librarymanager.SharedConfigLocation/CoreDataLog.txt"); }
		}

		public string ReceiveMessage(string xmlTypeDescriptor, object argument)
		{
			XmlDocument message = new XmlDocument();
			message.LoadXml(xmlTypeDescriptor);
			XmlElement root = message.DocumentElement;
			StringBuilder entry = new StringBuilder(string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
				Text(root, "LogSeverity"), Text(root, "LogType"), Text(root, "LogTask"), Text(root, "DataConnection/@URL"), Text(root, "LogMessage")));
			string details = Text(root, "LogDetails");
			if (details.Length > 0)
				entry.Append("\n").Append(details);
			string file = LogFile;
			lock (fileLock)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.AppendAllText(file, entry.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine + "\t") + Environment.NewLine);
			}
			return string.Empty;
		}

		private static string Text(XmlElement root, string xpath)
		{
			XmlNode node = root.SelectSingleNode(xpath);
			return node == null ? string.Empty : node.InnerText;
		}
	}
}
