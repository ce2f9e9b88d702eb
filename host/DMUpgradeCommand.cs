using System;
using System.Linq;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMSecurityManager;
using Stubs.DocuVault;

namespace BackEndHost
{
	/// <summary>
	/// The upgrade tool's part: dm-upgrade &lt;vault folder&gt; &lt;settings folder&gt; [vault name] adds the "DM Operators" and
	/// "DM Task Operators" Sage roles when missing, then migrates the DM security of the vault (the global one unless named)
	/// and of the settings, printing its progress; then prints the Sage roles, the vault's roles, queues, index schema and
	/// documents (ACL and indexes) and the saved flags. Sage security is in DM_SERVICE_FOLDER. It takes over half a minute.
	/// </summary>
	public static class DMUpgradeCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 2)
				throw new ArgumentException("dm-upgrade <vault folder> <settings folder> [vault name]");
			CypressVault.Folder = args[0];
			XmlFilePersistBase.SettingsFolder = args[1];
			string dv = args.Length > 2 ? args[2] : Locator.DocuVaultName;
			ConfigurationMediator.ClearStaticInstance();
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			EventHandler<OnDmSecurityUpgradeUpdate> progress = (sender, e) => Console.WriteLine("- " + e.Message);
			SecurityUpgradeHelper.OnUpdate += progress;
			try
			{
				SecurityUpgradeHelper.AddDmOperatorsSageRole(cm.OperatorList);
				SecurityUpgradeHelper.AddDmTaskOperatorsRole(cm.OperatorList);
				SecurityUpgradeHelper.MigrateDmSecurity(dv, Locator.ServerName, cm);
			}
			finally
			{
				SecurityUpgradeHelper.OnUpdate -= progress;
			}
			foreach (SageRole role in SageSecurityCache.GetSageRoles(true))
				Console.WriteLine("sage role " + role.RoleName + " " + DmSecurityHelper.GetCypressRoleNameForSageId(role.RoleId)
					+ " members=" + string.Join(",", role.Members.Cast<SageUser>().Select(u => u.SageUserName)));
			VaultData vault = CypressVault.Read(dv);
			foreach (VaultRole role in vault.Roles)
				Console.WriteLine("vault role " + role.Name + " members=" + string.Join(",", role.Members.Select(m => m.Logon)));
			Console.WriteLine("vault queues=" + string.Join(",", vault.Queues) + " indexes=" + string.Join(",", vault.IndexSchema));
			foreach (VaultObject doc in vault.Objects)
				Console.WriteLine((doc.IsBatch ? "batch " : "document ") + doc.Id + " acl=" + doc.Security
					+ " indexes=" + string.Join(",", doc.Indexes.Select(i => i.Name + "=" + i.Value)));
			ConfigurationMediator.ClearStaticInstance();
			cm = ConfigurationMediator.Instance();
			Console.WriteLine("saved upgraded=" + cm.ConfigurationSettings.SageSecurityUpgraded + " setupmode=" + cm.ConfigurationSettings.SetupMode);
			return 0;
		}
	}
}
