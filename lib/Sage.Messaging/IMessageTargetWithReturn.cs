namespace Sage.Messaging
{
	/// <summary>A message target the board creates for each message routed to it; it returns its response XML.</summary>
	public interface IMessageTargetWithReturn
	{
		string ReceiveMessage(string xmlTypeDescriptor, object argument);
	}
}
