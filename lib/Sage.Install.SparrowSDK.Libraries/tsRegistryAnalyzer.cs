/*
 * The constructor reads three folder values once. The fields are a snapshot and do not follow
 * later registry changes.
 */
using System;
using Microsoft.Win32;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>The Timberline folders as the registry (HKLM\Software\Timberline\General) names them; "" when unset.</summary>
	public class tsRegistryAnalyzer
	{
		/// <summary>
		/// StdLib and MachineConfiguration open this same key through this constant, so a change
		/// here moves all three.
		/// </summary>
		public const string GENERAL_KEY = @"Software\Timberline\General";

		public string SharedDirectory = "";
		public string ApplicationDataDirectory = "";
		public string LocalApplicationDataDirectory = "";

		public tsRegistryAnalyzer()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GENERAL_KEY))
			{
				if (key != null)
				{
					SharedDirectory = Convert.ToString(key.GetValue("Shared Directory", ""));
					ApplicationDataDirectory = Convert.ToString(key.GetValue("Application Data Directory", ""));
					LocalApplicationDataDirectory = Convert.ToString(key.GetValue("Local Application Data Directory", ""));
				}
			}
		}
	}
}
