namespace Sage.Messaging
{
	/// <summary>The argument a service host hands a target: the sender's own argument and the channel back to the sender.</summary>
	public interface IServiceHostContextMessageArgument
	{
		object InnerMessageArgument { get; }
		/// <summary>
		/// A target replies through this channel, which reaches the originator's board rather than
		/// its own.
		/// </summary>
		IMessageBoardChannel OriginatorMessageBoardChannel { get; }
	}

	/// <summary>A channel to one message board (the originator's), to post a message to it.</summary>
	public interface IMessageBoardChannel
	{
		void PostMessage(string xmlTypeDescriptor, object argument, object callback);
	}
}
