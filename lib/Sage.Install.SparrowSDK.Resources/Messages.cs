/*
 * Serves the installer's message strings by key, each read on every access from the assembly's
 * embedded Messages resources for the current UI culture.
 */
using System;
using System.Resources;

namespace Sage.Install.SparrowSDK.Resources
{
	/// <summary>The installer kit's captions and questions (Messages.resx).</summary>
	public static class Messages
	{
		/// <summary>
		/// Created once; a key absent from the resources gives null.
		/// </summary>
		private static readonly ResourceManager rm = new ResourceManager("Sage.Install.SparrowSDK.Resources.Messages", typeof(Messages).Assembly);

		public static string ERROR_CAPTION { get { return rm.GetString("ERROR_CAPTION"); } }
		public static string READY_TO_INSTALL { get { return rm.GetString("READY_TO_INSTALL"); } }
		public static string VIEW_LOG { get { return rm.GetString("VIEW_LOG"); } }
	}
}
