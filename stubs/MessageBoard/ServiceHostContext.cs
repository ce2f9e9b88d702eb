// Stand-in for the message board service host's context argument (Sage.Messaging.IServiceHostContextMessageArgument):
// the sender's own argument and the channel back to the sender's (originator's) board. The channel keeps the messages
// posted to the originator in a file its creator names, <Posts><Post>mtd xml</Post>...</Posts>, for the originator to read.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Sage.Messaging;

namespace Stubs.MessageBoard
{
	public class ServiceHostContextMessageArgument : IServiceHostContextMessageArgument
	{
		private readonly object _inner;
		private readonly IMessageBoardChannel _channel;

		public ServiceHostContextMessageArgument(object innerMessageArgument, IMessageBoardChannel originatorChannel)
		{
			_inner = innerMessageArgument;
			_channel = originatorChannel;
		}

		public object InnerMessageArgument
		{
			get { return _inner; }
		}

		public IMessageBoardChannel OriginatorMessageBoardChannel
		{
			get { return _channel; }
		}
	}

	public class OriginatorChannel : IMessageBoardChannel
	{
		private readonly string _file;

		public OriginatorChannel(string postsFile)
		{
			_file = postsFile;
		}

		/// <summary>The messages posted to the originator so far, oldest first.</summary>
		public List<string> Posts
		{
			get
			{
				List<string> posts = new List<string>();
				if (File.Exists(_file))
					foreach (XmlElement post in Load().DocumentElement.SelectNodes("Post"))
						posts.Add(post.InnerText);
				return posts;
			}
		}

		public void PostMessage(string xmlTypeDescriptor, object argument, object callback)
		{
			XmlDocument doc = File.Exists(_file) ? Load() : new XmlDocument();
			if (doc.DocumentElement == null)
				doc.AppendChild(doc.CreateElement("Posts"));
			doc.DocumentElement.AppendChild(doc.CreateElement("Post")).InnerText = xmlTypeDescriptor;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_file)));
			doc.Save(_file);
		}

		private XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(_file);
			return doc;
		}
	}
}
