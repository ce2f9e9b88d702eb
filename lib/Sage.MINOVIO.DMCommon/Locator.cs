using System;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The global DocuVault of the installation: its name and server (environment DM_DOCUVAULT_NAME / DM_DOCUVAULT_SERVER, else "DocuVault" on this machine).</summary>
	public static class Locator
	{
		private static string _docuVaultName;
		private static string _serverName;

		public static string DocuVaultName
		{
			get { return _docuVaultName ?? Environment.GetEnvironmentVariable("DM_DOCUVAULT_NAME") ?? "DocuVault"; }
			set { _docuVaultName = value; }
		}

		public static string ServerName
		{
			get { return _serverName ?? Environment.GetEnvironmentVariable("DM_DOCUVAULT_SERVER") ?? Environment.MachineName; }
			set { _serverName = value; }
		}
	}
}
