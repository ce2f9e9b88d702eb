namespace Sage.Messaging
{
	/// <summary>Creates the board a library sends its messages through (here the routing board of stubs/MessageBoard).</summary>
	public static class MessageBoardFactory
	{
		/// <summary>A board with the default catalog, which routes nothing; the caller loads its own catalog into it.</summary>
		public static IMessageBoard CreateMessageBoardFromDefaultCatalogFile()
		{
			return new Stubs.MessageBoard.RoutingMessageBoard();
		}
	}
}
