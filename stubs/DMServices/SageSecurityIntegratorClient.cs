// Stand-in for the Sage-security integrator service and its client (Sage.MINOVIO.DMSecurityManager.SageSecurityIntegratorClient):
// it takes a "SynchWithSageSecurity" message, keeps it in the service folder's SecuritySyncs.xml (the syncs received) and,
// for a role change, sets the members of the role's DocuVault role ("SageRole_<id>") in the global vault when it is there;
// for a user's change it renames the user's old Domain\Logon in the vault's roles and documents' ACLs, for a deletion removes it.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Sage.Messaging;
using Sage.MINOVIO.DMCommon;
using Stubs.DMServices;
using Stubs.DocuVault;

namespace Sage.MINOVIO.DMSecurityManager
{
	public class SageSecurityIntegratorClient : IDisposable
	{
		public static SageSecurityIntegratorClient GetConfiguredInstance()
		{
			return new SageSecurityIntegratorClient();
		}

		public static string SyncsFile
		{
			get { return ServiceFolder.File("SecuritySyncs.xml"); }
		}

		public string SynchWithSageSecurity(string mtdXml)
		{
			MessageTypeDescriptorReader mtd = new MessageTypeDescriptorReader(mtdXml);
			try
			{
				XmlDocument syncs = new XmlDocument();
				if (File.Exists(SyncsFile))
					syncs.Load(SyncsFile);
				else
					syncs.AppendChild(syncs.CreateElement("SecuritySyncs"));
				XmlElement sync = syncs.CreateElement("Sync");
				sync.InnerText = mtdXml;
				syncs.DocumentElement.AppendChild(sync);
				syncs.Save(SyncsFile);
				if (DMMessageHelper.IsSecurityMessageForRole(mtd["TargetId"]))
				{
					SageRole role = SecurityManager.GetSageRoleFromMtdReader(mtd);
					string roleName = "SageRole_" + role.RoleId;
					CypressVault.Update(Locator.DocuVaultName, d =>
					{
						VaultRole vaultRole = d.Roles.Find(r => r.Name == roleName);
						if (vaultRole != null)
						{
							vaultRole.Members.Clear();
							foreach (SageUser user in role.Members)
								vaultRole.Members.Add(new VaultUser { Domain = user.Domain, Logon = user.WindowsLogonId, Permissions = (int)Sage.MINOVIO.CypressDVAAdapters.CypressPermissions.DirectAccess });
						}
						return vaultRole != null;
					});
				}
				else
				{
					SageUserIdentity user = new SageUserIdentity(mtd);
					bool deleted = mtd["SecurityMessageId"] == "SageSecurity.UserDeleted";
					CypressVault.Update(Locator.DocuVaultName, d =>
					{
						foreach (VaultRole vaultRole in d.Roles)
							foreach (VaultUser member in vaultRole.Members.FindAll(m => IsUser(m.Domain, m.Logon, user)))
								if (deleted)
									vaultRole.Members.Remove(member);
								else
								{
									member.Domain = user.NewDomain;
									member.Logon = user.NewLogonId;
								}
						foreach (VaultObject o in d.Objects.FindAll(x => !String.IsNullOrEmpty(x.Security)))
						{
							XmlDocument acl = new XmlDocument();
							acl.LoadXml(o.Security);
							foreach (XmlElement entry in acl.DocumentElement.SelectNodes("User").Cast<XmlElement>().Where(e => IsUser(e.GetAttribute("Domain"), e.GetAttribute("Logon"), user)).ToList())
								if (deleted)
									acl.DocumentElement.RemoveChild(entry);
								else
								{
									entry.SetAttribute("Domain", user.NewDomain);
									entry.SetAttribute("Logon", user.NewLogonId);
								}
							o.Security = acl.OuterXml;
						}
						return true;
					});
				}
				return new SuccessResponse().Xml;
			}
			catch (Exception e)
			{
				return new ErrorResponse(mtd.MessageId, e).Xml;
			}
		}

		/// <summary>Whether the vault's Domain\Logon is the user's before the change.</summary>
		private static bool IsUser(string domain, string logon, SageUserIdentity user)
		{
			return String.Equals(domain, user.OldDomain, StringComparison.OrdinalIgnoreCase) && String.Equals(logon, user.OldLogonId, StringComparison.OrdinalIgnoreCase);
		}

		public void Dispose()
		{
			// each sync opens and closes its files itself
		}
	}
}
