namespace Sage.Messaging
{
	/// <summary>The platform message board: routes a message, by its descriptor's MessageId, to the target its routing catalog names.</summary>
	public interface IMessageBoard
	{
		IRoutingCatalogPersist RoutingCatalogPersist { get; }

		/// <summary>Delivers the message to its target and returns the target's response XML.</summary>
		string SendMessage(string xmlTypeDescriptor, object argument);
	}
}
