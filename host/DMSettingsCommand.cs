using System;
using System.Linq;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Stubs.DocuVault;

namespace BackEndHost
{
	/// <summary>
	/// The DM configurator's part: dm-settings &lt;settings folder&gt; [change…] opens the configuration session on the
	/// settings folder (Settings/DocumentManagement.xml, else the shipped defaults), prints its lists, makes the user's
	/// changes, prints whether the session is dirty, saves it (the user's Save) when anything changed and prints the flags the
	/// save left. A DM service's
	/// part: the change "light" opens the session the services use (ConfigurationMediatorLight) instead.
	/// Changes: name:&lt;sageId&gt;=&lt;name&gt;, add=&lt;sageId&gt;,&lt;domain&gt;,&lt;logon&gt;,&lt;name&gt;[,privileged], remove=&lt;sageId&gt;,
	/// setup=true|false (the intended setup mode), smtp=&lt;server&gt;, deleteindex=&lt;id&gt;, override (save with setup mode off),
	/// can=&lt;permission&gt; (whether this Windows user has it in the operator-level document security).
	/// The vaults are in DM_VAULT_FOLDER.
	/// </summary>
	public static class DMSettingsCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 1)
				throw new ArgumentException("dm-settings <settings folder> [light] [name:<sageId>=<name>] [add=<sageId>,<domain>,<logon>,<name>[,privileged]] [remove=<sageId>] [setup=true|false] [smtp=<server>] [deleteindex=<id>] [override] [can=<permission>]");
			XmlFilePersistBase.SettingsFolder = args[0];
			ConfigurationMediator.ClearStaticInstance();
			ConfigurationMediatorLight.ClearStaticInstance();
			ConfigurationMediator cm = args.Contains("light") ? ConfigurationMediatorLight.Instance() : ConfigurationMediator.Instance();
			Print(cm);
			bool overrideSetupMode = false, changed = false;
			foreach (string change in args.Skip(1))
			{
				string key = change.Split('=')[0], value = change.Substring(Math.Min(change.Length, key.Length + 1));
				string[] parts = value.Split(',');
				changed |= key != "can" && key != "light";
				if (key.StartsWith("name:", StringComparison.Ordinal))
					cm.OperatorList[key.Substring(5)].Name = value;
				else if (key == "add")
				{
					DMOperator oper = new DMOperator(parts[2], parts[1], parts[0], parts[3]);
					oper.Name = parts[3];
					oper.IsPrivileged = parts.Contains("privileged");
					cm.OperatorList.Add(oper);
				}
				else if (key == "remove")
					cm.OperatorList.Remove(value);
				else if (key == "setup")
					cm.ConfigurationSettings.IntendedSetupMode = bool.Parse(value);
				else if (key == "smtp")
					cm.EmailSettings.SMTPServer = value;
				else if (key == "deleteindex")
					cm.IndexList[value].DeleteIndex = true;
				else if (key == "override")
					overrideSetupMode = true;
				else if (key == "can")
				{
					DmSecurityPermissionTypes perm = (DmSecurityPermissionTypes)Enum.Parse(typeof(DmSecurityPermissionTypes), value);
					Console.WriteLine(value + "=" + cm.DoesCurrentUserHavePermission(cm.Security.OperatorLevelSecurity.DocSecurity.Security.SecurityUnion, perm));
				}
				else if (key != "light")
					throw new ArgumentException("unknown change " + change);
			}
			bool dirty = cm.IsDirty();
			Console.WriteLine("dirty=" + dirty);
			if (!dirty && !changed)
				return 0;
			cm.Save(overrideSetupMode);
			ConfigurationSettings settings = cm.ConfigurationSettings;
			Console.WriteLine("saved setupmode=" + settings.SetupMode + " intended=" + settings.IntendedSetupMode);
			RemoteSettingsXmlPersist remote = cm.DataStore as RemoteSettingsXmlPersist;
			CypressSettingsXmlPersist cypress = cm.DataStore as CypressSettingsXmlPersist;
			string dv = remote != null ? Locator.DocuVaultName : cypress.DocuVaultName;
			Console.WriteLine(remote != null ? "persisttodocuvault=" + remote.PersistToDocuVault
				: "persisttodocuvault=" + cypress.PersistToDocuvault + " persistdmsettingsxml=" + cypress.PersistDmSettingsXml);
			Console.WriteLine("vault " + dv + " settings=" + (CypressVault.Read(dv).Settings != null));
			return 0;
		}

		private static void Print(ConfigurationMediator cm)
		{
			foreach (DMOperator oper in cm.OperatorList)
				Console.WriteLine("operator " + oper.SageUserId + " " + oper.Name + " " + oper.Domain + "\\" + oper.LogonId + (oper.IsPrivileged ? " privileged" : ""));
			Console.WriteLine("indexes=" + string.Join(",", cm.IndexList.Cast<Index>().Select(i => i.Id)));
			Console.WriteLine("documenttypes=" + string.Join(",", cm.DocumentTypeList.DocTypeCollection.Cast<DocumentType>().Select(d => d.DocumentTypeId)));
			Console.WriteLine("operatorgroups=" + string.Join(",", cm.OperatorGroupList.Cast<OperatorGroup>().Select(g => g.Name)));
			ConfigurationSettings settings = cm.ConfigurationSettings;
			Console.WriteLine("setupmode=" + settings.SetupMode + " intended=" + settings.IntendedSetupMode + " upgraded=" + settings.SageSecurityUpgraded + " smtp=" + cm.EmailSettings.SMTPServer);
		}
	}
}
