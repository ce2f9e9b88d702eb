using System;
using Sage.Business.CRE;
using Sage.Messaging;

namespace BackEndHost
{
	/// <summary>The entity UI's part: shows each validator message (a RowColumnException) posted to the immediate board.</summary>
	public class ValidatorMessageTarget : IMessageTargetWithReturn
	{
		public string ReceiveMessage(string xmlTypeDescriptor, object argument)
		{
			RowColumnException error = (RowColumnException)argument;
			Console.WriteLine("message {0}: {1}: {2}", new MessageTypeDescriptor { Xml = xmlTypeDescriptor }.MessageId, error.ColumnName, error.Message);
			return string.Empty;
		}
	}
}
