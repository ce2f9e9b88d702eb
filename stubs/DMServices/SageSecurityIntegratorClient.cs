// Stand-in for the Sage-security integrator service and its client (Sage.MINOVIO.DMSecurityManager.SageSecurityIntegratorClient):
// it takes a "SynchWithSageSecurity" message, keeps it in the service folder's SecuritySyncs.xml (the syncs received) and,
// for a role change, sets the members of the role's DocuVault role ("SageRole_<id>") in the global vault when it is there.
using System;
using System.IO;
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
				return new SuccessResponse().Xml;
			}
			catch (Exception e)
			{
				return new ErrorResponse(mtd.MessageId, e).Xml;
			}
		}

		public void Dispose()
		{
			// each sync opens and closes its files itself
		}
	}
}
