/*
 * Exposes the patch engine's user-facing strings as static properties. Each property looks up the
 * resource key with its own name through one shared ResourceManager. Nothing is cached here, so
 * every read resolves against the current UI culture at that moment.
 */
using System;
using System.Resources;

namespace Sage.Install.Sparrow.Resources
{
	/// <summary>The patch engine's messages (Messages.resx).</summary>
	public static class Messages
	{
		/// <summary>
		/// The base name must equal the embedded resource's namespace-qualified name. If it
		/// doesn't, every property throws MissingManifestResourceException on first read.
		/// </summary>
		private static readonly ResourceManager rm = new ResourceManager("Sage.Install.Sparrow.Resources.Messages", typeof(Messages).Assembly);

		public static string ERROR_NO_PRODUCTS_INSTALLED_TITLE { get { return rm.GetString("ERROR_NO_PRODUCTS_INSTALLED_TITLE"); } }
		public static string PATCH_CANCELLED { get { return rm.GetString("PATCH_CANCELLED"); } }
		public static string PATCH_COMPLETE { get { return rm.GetString("PATCH_COMPLETE"); } }
		public static string PATCH_COMPLETE_CAPTION { get { return rm.GetString("PATCH_COMPLETE_CAPTION"); } }
		public static string PATCH_FAILED { get { return rm.GetString("PATCH_FAILED"); } }
		public static string PATCH_FAILURE_UNRECOVERABLE { get { return rm.GetString("PATCH_FAILURE_UNRECOVERABLE"); } }
		public static string PATCH_WILL_NOT_BE_APPLIED { get { return rm.GetString("PATCH_WILL_NOT_BE_APPLIED"); } }
		public static string RESTART_MESSAGE { get { return rm.GetString("RESTART_MESSAGE"); } }
		public static string WELCOME_MESSAGE { get { return rm.GetString("WELCOME_MESSAGE"); } }
	}
}
