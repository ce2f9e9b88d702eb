/*
 * Runs one registry operation from serialized fields. OpenHive maps BaseKey to a root key, SubKey
 * has its [NAME] variables expanded, and Action picks read, write or delete.
 */
using System;
using Microsoft.Win32;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>
	/// Reads, writes or deletes one registry value. BaseKey names a hive (HKEY_LOCAL_MACHINE or HKLM, ...);
	/// a value read is left in ValueData.
	/// </summary>
	[Serializable()]
	public class RegistryAction
	{
		public string Name = "";
		public string Action = "";
		public string BaseKey = "";
		public string SubKey = "";
		public string ValueName = "";
		public string AppliesToConfigurations = "";
		public string ValueData = "";

		public void PerformAction()
		{
			RegistryKey hive = OpenHive(BaseKey);
			string subKey = StrMan.ExpandVariables(SubKey);
			// Enum.Parse here is case-sensitive, so Action must spell a REGISTRY_ACTION name
			// exactly, such as "write_registry_string"; any other text throws ArgumentException.
			switch ((REGISTRY_ACTION)Enum.Parse(typeof(REGISTRY_ACTION), Action))
			{
				case REGISTRY_ACTION.read_registry_string:
					using (RegistryKey key = hive.OpenSubKey(subKey))
					{
						if (key == null || key.GetValue(ValueName) == null)
							throw new ApplicationException("Registry value not found: " + BaseKey + "\\" + subKey + "\\" + ValueName);
						// The value goes through ToString, so a DWORD 5 is stored as "5".
						ValueData = key.GetValue(ValueName).ToString();
					}
					break;
				case REGISTRY_ACTION.write_registry_string:
					// CreateSubKey opens or makes the key. ValueData is expanded only at write
					// time, so its variables must already be added.
					using (RegistryKey key = hive.CreateSubKey(subKey))
					{ key.SetValue(ValueName, StrMan.ExpandVariables(ValueData)); }
					break;
				case REGISTRY_ACTION.delete_registry_value:
					using (RegistryKey key = hive.OpenSubKey(subKey, true))
					{
						// A missing key or value is not an error for delete: DeleteValue with
						// false does not throw.
						if (key != null)
							key.DeleteValue(ValueName, false);
					}
					break;
			}
		}

		private static RegistryKey OpenHive(string baseKey)
		{
			switch (baseKey.ToUpper())
			{
				case "HKEY_LOCAL_MACHINE": case "HKLM": return (Registry.LocalMachine);
				case "HKEY_CURRENT_USER": case "HKCU": return (Registry.CurrentUser);
				case "HKEY_CLASSES_ROOT": case "HKCR": return (Registry.ClassesRoot);
				case "HKEY_USERS": case "HKU": return (Registry.Users);
				default: throw new ArgumentException("Unknown registry base key: " + baseKey);
			}
		}
	}
}
