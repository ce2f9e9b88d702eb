/*
 * Turns a failed message and its exception into an ErrorResponse XML element carrying MessageId,
 * ExceptionType and Message attributes.
 */
using System;
using System.Xml;

namespace Sage.Messaging
{
	/// <summary>A target's error answer: the message it failed on and the exception.</summary>
	public class ErrorResponse
	{
		private readonly string _messageId;
		private readonly Exception _exception;

		public ErrorResponse(Exception exception)
			: this("", exception)
		{
		}

		public ErrorResponse(string messageId, Exception exception)
		{
			_messageId = messageId ?? "";
			_exception = exception;
		}

		public string Xml
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("ErrorResponse");
				root.SetAttribute("MessageId", _messageId);
				// A null exception gives empty type and message attributes, just as a null message
				// id gives an empty MessageId.
				root.SetAttribute("ExceptionType", _exception == null ? "" : _exception.GetType().FullName);
				root.SetAttribute("Message", _exception == null ? "" : _exception.Message);
				doc.AppendChild(root);
				return doc.OuterXml;
			}
		}
	}
}
