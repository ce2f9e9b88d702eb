using System;
using Microsoft.Win32;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.Sparrow.Libraries
{
	/// <summary>
	/// What this machine is set up as, from the Timberline registry settings (HKLM\Software\Timberline\General):
	/// a value "Accounting Server", "Accounting Workstation Partial", "Accounting Workstation Full" or
	/// "Estimating" that is 1 (or True) turns that role on.
	/// </summary>
	public class MachineConfiguration
	{
		public bool AccountingServer;
		public bool AccountingWorkstationPartial;
		public bool AccountingWorkstationFull;
		public bool Estimating;

		public MachineConfiguration()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(tsRegistryAnalyzer.GENERAL_KEY))
			{
				if (key != null)
				{
					AccountingServer = IsSet(key, "Accounting Server");
					AccountingWorkstationPartial = IsSet(key, "Accounting Workstation Partial");
					AccountingWorkstationFull = IsSet(key, "Accounting Workstation Full");
					Estimating = IsSet(key, "Estimating");
				}
			}
		}

		private static bool IsSet(RegistryKey key, string name)
		{
			string value = Convert.ToString(key.GetValue(name, ""));
			return (value == "1" || String.Compare(value, "True", true) == 0);
		}
	}
}
