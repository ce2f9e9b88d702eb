using System.Xml;

namespace Sage.Messaging
{
	/// <summary>Reads the id and the parameters of a message type descriptor (MTD) XML; an absent parameter reads as null.</summary>
	public class MessageTypeDescriptorReader
	{
		private readonly MessageTypeDescriptor _mtd;

		public MessageTypeDescriptorReader(string xml)
		{
			_mtd = new MessageTypeDescriptor();
			_mtd.Xml = xml;
		}

		public string this[string name]
		{
			get { return _mtd[name]; }
		}

		public string MessageId
		{
			get { return _mtd.MessageId; }
		}

		public string Xml
		{
			get { return _mtd.Xml; }
		}
	}
}
