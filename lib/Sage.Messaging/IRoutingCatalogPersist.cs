namespace Sage.Messaging
{
	/// <summary>Loads routes (message id to target) into a message board from a routing catalog file.</summary>
	public interface IRoutingCatalogPersist
	{
		/// <summary>
		/// Reads the routing catalog file at path into the message board.
		/// </summary>
		void LoadFrom(string path);
	}
}
