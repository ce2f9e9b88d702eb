using System.Xml;

namespace Sage.Messaging
{
	/// <summary>
	/// Builds the XML that names a message for the message board:
	/// &lt;MessageTypeDescriptor MessageId="id" Param="value" ...&gt;extended xml&lt;/MessageTypeDescriptor&gt;.
	/// Parameters are attributes; the extended XML is the element's content.
	/// </summary>
	public class MessageTypeDescriptor
	{
		private readonly XmlDocument document = new XmlDocument();

		public MessageTypeDescriptor() : this(string.Empty)
		{
		}

		public MessageTypeDescriptor(string messageId)
		{
			document.AppendChild(document.CreateElement("MessageTypeDescriptor"));
			MessageId = messageId;
		}

		public string MessageId
		{
			get { return this["MessageId"]; }
			set { this["MessageId"] = value; }
		}

		/// <summary>A parameter of the message; null when it is absent.</summary>
		public string this[string name]
		{
			get
			{
				XmlAttribute attribute = document.DocumentElement.Attributes[name];
				return attribute == null ? null : attribute.Value;
			}
			set { document.DocumentElement.SetAttribute(name, value); }
		}

		public string ExtendedXml
		{
			get { return document.DocumentElement.InnerXml; }
			set { document.DocumentElement.InnerXml = value; }
		}

		public string Xml
		{
			get { return document.OuterXml; }
			set { document.LoadXml(value); }
		}
	}
}
