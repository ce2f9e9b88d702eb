/*
 * Run resets the static vault and settings locations and the configuration singleton, then builds
 * one SecurityItem, either from defaults for a queue or from the stored ACL. It edits that item in
 * place from the remaining arguments and converts it to a CypressSecurity, which is printed,
 * backed by vault roles and written. Print, Granted and Rights only format output: Granted lists
 * the DM permissions an item holds, and Rights lists the allow bits of an ACL entry.
 */
using System;
using System.Linq;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMSecurityManager;
using Stubs.DocuVault;

namespace BackEndHost
{
	/// <summary>
	/// The DM configurator's security dialog: dm-security &lt;vault folder&gt; &lt;settings folder&gt; &lt;document|batch|queue&gt; &lt;id|name&gt;
	/// [&lt;sageId&gt;=&lt;permission&gt;,-&lt;permission&gt;,owner …] reads the DM security of a document or batch of the global vault
	/// from its ACL (a queue starts from the default permissions), prints it, makes the user's changes, turns it into a
	/// DocuVault ACL and prints that, ensures the Sage roles the ACL names exist in the vault, writes a document's or batch's
	/// ACL through the DV updater and prints the DM security read back from the ACL. Sage security is in DM_SERVICE_FOLDER.
	/// </summary>
	public static class DMSecurityCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 4)
				throw new ArgumentException("dm-security <vault folder> <settings folder> <document|batch|queue> <id|name> [<sageId>=<permission>,-<permission>,owner ...]");
			// Both static locations are set before the configuration singleton is cleared and
			// re-created below, so the new instance is built after they change.
			CypressVault.Folder = args[0];
			XmlFilePersistBase.SettingsFolder = args[1];
			ConfigurationMediator.ClearStaticInstance();
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			SageRoleCollection roles = SageSecurityCache.GetSageRoles(true);
			string dv = Locator.DocuVaultName, server = Locator.ServerName;
			// Parsing ignores case, so document, Batch or QUEUE all parse; a name outside the enum
			// throws.
			SecurableObjectType secType = (SecurableObjectType)Enum.Parse(typeof(SecurableObjectType), args[2], true);
			ISecurableDmObject securable = new SecurableDmObjectOperatorLevel();
			DocumentTypeCollection docTypes = cm.DocumentTypeList.DocTypeCollection;
			CypressDocId docId = null;
			SecurityItem security = new SecurityItem();
			if (secType == SecurableObjectType.Queue)
				DmSecurityHelper.InitSecurityForSecurableObjectType(cm.OperatorList, roles, null, securable, true, security);
			else
			{
				// Only Batch maps to a batch id, and every other non-queue type becomes a
				// document. For batch 12 this gives CypressDocId(12, Batch); a non-numeric id
				// throws here.
				docId = new CypressDocId(int.Parse(args[3]), secType == SecurableObjectType.Batch ? CypressDocType.Batch : CypressDocType.Document);
				security = CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity(securable, secType, cm.OperatorList, docTypes,
					DMDocumentSecurity.GetDocSecurityViaMessage(docId), dv, server);
			}
			Print("before", security);
			foreach (string change in args.Skip(4))
			{
				string sageId = change.Split('=')[0];
				// Operators are searched before roles, so an id present in both edits the
				// operator.
				ISecurityItem item = security.SecuredOperators[sageId] ?? security.SecuredRoles[sageId];
				if (item == null)
					throw new ArgumentException(sageId + " is neither an operator nor a role of this security");
				// The text after the first = is split on commas, so X=A,-B,owner grants A, revokes
				// B and marks X as owner. The leading minus is trimmed only for the enum lookup
				// and turns the permission off; any entry without it turns the permission on.
				foreach (string perm in change.Substring(sageId.Length + 1).Split(','))
					if (perm == "owner")
						((OperatorSecurityItem)item).IsOwner = true;
					else
						DmSecurityHelper.UpdatePermissions(item, secType, new PermissionItem((DmSecurityPermissionTypes)Enum.Parse(typeof(DmSecurityPermissionTypes),
							perm.TrimStart('-')), !perm.StartsWith("-", StringComparison.Ordinal), false), security);
			}
			CypressSecurity acl = DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity(secType, security, cm.OperatorList, dv);
			foreach (CypressUser user in acl.Users)
				Console.WriteLine("acl user " + user.FullName + " " + Rights(user.CypressPermissions));
			foreach (CypressRoleItem role in acl.Roles)
				Console.WriteLine("acl role " + role.Name + " " + Rights(role.CypressPermissions));
			// Roles are ensured before the ACL is written, so every role it names exists in the
			// vault first; the vault line then shows the roles as they stand afterwards.
			DmSecurityHelper.EnsureRolesExistInDvForCypressSecurity(dv, server, acl);
			Console.WriteLine("vault roles=" + string.Join(",", CypressVault.Read(dv).Roles.Select(r => r.Name + "(" + string.Join(" ", r.Members.Select(m => m.Logon)) + ")")));
			// A queue has no docId, so nothing is written and the after view comes from the ACL
			// built in memory.
			if (docId != null)
			{
				DMDocumentSecurity.SetDocSecurity(docId, docTypes, acl, null, false);
				// Reading back makes the after view show what the vault stored, not the object
				// handed to the updater.
				acl = DMDocumentSecurity.GetDocSecurityViaMessage(docId);
			}
			Print("after", CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity(securable, secType, cm.OperatorList, docTypes, acl, dv, server));
			return 0;
		}

		private static void Print(string when, SecurityItem security)
		{
			foreach (OperatorSecurityItem op in security.SecuredOperators)
				Console.WriteLine(when + " operator " + op.SageId + " " + op.Name + ": " + Granted(op) + (op.IsOwner ? " owner" : ""));
			foreach (RoleSecurityItem role in security.SecuredRoles)
				Console.WriteLine(when + " role " + role.SageId + " " + role.Name + ": " + Granted(role)
					+ " members=" + string.Join(",", role.RoleMembers.Cast<RoleMember>().Select(m => m.SageId)));
		}

		private static string Granted(ISecurityItem item)
		{
			return string.Join(",", item.Permissions.Cast<PermissionItem>().Where(p => p.HasPermission).Select(p => p.PermissionTypeAsString));
		}

		private static string Rights(CypressPermissions perms)
		{
			// Only names starting with CPT_Allow count. A name is listed when any of its bits is
			// set in perms, and Substring(9) drops that nine-character prefix.
			return string.Join("|", Enum.GetNames(typeof(CypressPermissions))
				.Where(n => n.StartsWith("CPT_Allow", StringComparison.Ordinal) && (perms & (CypressPermissions)Enum.Parse(typeof(CypressPermissions), n)) != 0)
				.Select(n => n.Substring(9)));
		}
	}
}
