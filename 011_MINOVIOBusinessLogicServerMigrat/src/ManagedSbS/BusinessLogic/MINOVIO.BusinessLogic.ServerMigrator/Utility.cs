namespace Sage.Business.MINOVIO.ServerMigrator
{
	/// <summary>Shared definitions of the Server Migrator.</summary>
	public static class Utility
	{
		/// <summary>The kind of server location: the server connected to, the old (source) server or the new (destination) server.</summary>
		public enum ServerLocationTypeEnum
		{
			/// <summary>
			/// Reordering these members changes their underlying values 0, 1 and 2.
			/// </summary>
			Connect,
			Source,
			Destination
		}
	}
}
