using Sage.Messaging;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>A queued message: its MTD XML, and the source and reason DMMessageHelper wrote into it.</summary>
	public class MessageQueueItem
	{
		private string _msgXml;

		public string MsgXml
		{
			get { return _msgXml; }
			set
			{
				_msgXml = value;
				MessageTypeDescriptorReader reader = new MessageTypeDescriptorReader(value);
				MessageSource = reader[DMMessageHelper.MessageSourceParam];
				QueueReason = reader[DMMessageHelper.QueueReasonParam];
			}
		}

		public string MessageSource { get; set; }

		public string QueueReason { get; set; }
	}
}
