// Stand-in for Sage's server-side adapters over the DocuVault API (Sage.MINOVIO.CypressDVAAdapters): connect to a vault,
// and read or change its roles, index schema, queues, resources and document ACLs, on the vault files of the
// DocuVault stand-in (Stubs.DocuVault.CypressVault).
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Cypress.DVA;
using Sage.MINOVIO.DMCommon;
using Stubs.DocuVault;

namespace Sage.MINOVIO.CypressDVAAdapters
{
	public class CypressDvaAdapterBase
	{
		public CypressDVAClass Dva { get; set; }
		public string MachineName { get; set; }
		public string DVName { get; set; }
		public PageIndexingMode PageIndexingMode { get; set; }

		public void Connect(string dvName, string serverName)
		{
			Dva = new CypressDVAClass();
			Dva.Connect(dvName, serverName);
			DVName = dvName;
			MachineName = serverName;
		}

		public void Disconnect()
		{
			Dva = null;
		}

		/// <summary>The connected vault's content, for a change; throws when not connected.</summary>
		protected T UpdateVault<T>(Func<VaultData, T> change)
		{
			if (Dva == null)
				throw new COMException("Not connected to a DocuVault.");
			return CypressVault.Update(DVName, change);
		}
	}

	public class CypressDvaAdapterResources : CypressDvaAdapterBase
	{
		/// <summary>Sets how many documents a query of the adapter's vault may find before it fails.</summary>
		public static void ChangeMaxDVHits(int max, CypressDvaAdapterResources resources)
		{
			resources.Dva.SetMaxHits(resources.DVName, max);
		}
	}

	public class CypressDvaAdapterRoles : CypressDvaAdapterBase
	{
		public CypressRoleCollection GetRolesFromDV()
		{
			CypressRoleCollection roles = new CypressRoleCollection();
			foreach (VaultRole r in UpdateVault(d => d.Roles))
			{
				CypressRole role = new CypressRole(r.Name, (CypressRoleType)r.Type);
				foreach (VaultUser u in r.Members)
				{
					CypressUser user = new CypressUser(u.Domain, u.Logon, (CypressPermissions)u.Permissions);
					role.MemberList.Add(user.FullName, user);
				}
				roles.Add(role.Name, role);
			}
			return roles;
		}

		public void AddRoleToDV(CypressRole role)
		{
			UpdateVault(d =>
			{
				if (d.Roles.Exists(r => String.Equals(r.Name, role.Name, StringComparison.OrdinalIgnoreCase)))
					throw new COMException("Role " + role.Name + " already exists in " + DVName + ".");
				d.Roles.Add(ToVault(role));
				return true;
			});
		}

		public void UpdateRoleInDV(CypressRole role)
		{
			UpdateVault(d =>
			{
				int at = d.Roles.FindIndex(r => String.Equals(r.Name, role.Name, StringComparison.OrdinalIgnoreCase));
				if (at < 0)
					throw new COMException("Role " + role.Name + " not found in " + DVName + ".");
				d.Roles[at] = ToVault(role);
				return true;
			});
		}

		public void RemoveRoleFromDV(string name)
		{
			UpdateVault(d => d.Roles.RemoveAll(r => String.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>Renames roles; the ACLs that name them follow.</summary>
		public void RenameRolesInDV(Collection<StringPair> oldNew)
		{
			UpdateVault(d =>
			{
				foreach (StringPair pair in oldNew)
				{
					VaultRole role = d.Roles.Find(r => String.Equals(r.Name, pair.First, StringComparison.OrdinalIgnoreCase));
					if (role != null)
						role.Name = pair.Second;
					foreach (VaultObject o in d.Objects)
					{
						CypressSecurity acl = new CypressSecurity(o.Security);
						CypressRoleItem item = acl.Roles[pair.First];
						if (item == null)
							continue;
						acl.Roles.Remove(pair.First);
						acl.Roles.Add(pair.Second, new CypressRoleItem(pair.Second, DVName, item.CypressPermissions));
						o.Security = acl.ToXml();
					}
				}
				return true;
			});
		}

		private static VaultRole ToVault(CypressRole role)
		{
			VaultRole r = new VaultRole { Name = role.Name, Type = (int)role.Type };
			foreach (CypressUser u in role.MemberList)
				r.Members.Add(new VaultUser { Domain = u.DomainName, Logon = u.AccountName, Permissions = (int)u.CypressPermissions });
			return r;
		}
	}

	public class CypressDvaAdapterIndexes : CypressDvaAdapterBase
	{
		public CypressIndexCollection GetIndexesSchemaFromDV()
		{
			CypressIndexCollection indexes = new CypressIndexCollection();
			indexes.AddRange(UpdateVault(d => d.IndexSchema));
			return indexes;
		}

		/// <summary>Drops an index from the schema and from every document and batch.</summary>
		public void RemoveIndexSchemaFromDV(string name)
		{
			UpdateVault(d =>
			{
				d.IndexSchema.RemoveAll(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
				foreach (VaultObject o in d.Objects)
					o.Indexes.RemoveAll(i => String.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
				return true;
			});
		}
	}

	public class CypressDvaAdapterQueues : CypressDvaAdapterBase
	{
		public CypressQueueCollection GetQueuesFromDV()
		{
			CypressQueueCollection queues = new CypressQueueCollection();
			queues.AddRange(UpdateVault(d => d.Queues));
			return queues;
		}

		/// <summary>Drops a queue and the batches in it.</summary>
		public void RemoveQueueFromDV(string name)
		{
			UpdateVault(d =>
			{
				d.Queues.RemoveAll(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
				return d.Objects.RemoveAll(o => o.IsBatch && String.Equals(o.Queue, name, StringComparison.OrdinalIgnoreCase));
			});
		}
	}

	/// <summary>Reads and writes the role entries of a document's ACL (its user entries stay).</summary>
	public class CypressDvaAdapterSecurity
	{
		private readonly string _dvName;

		public CypressDvaAdapterSecurity(CypressDVAClass dva, string machineName, string dvName)
		{
			_dvName = dvName;
		}

		public CypressRoleItemCollection GetSecurityRoles(CypressDocId id)
		{
			return new CypressSecurity(Find(CypressVault.Read(_dvName), id).Security).Roles;
		}

		public void SetSecurityRoles(CypressDocId id, CypressRoleItemCollection roles)
		{
			CypressVault.Update(_dvName, d =>
			{
				VaultObject o = Find(d, id);
				CypressSecurity acl = new CypressSecurity(o.Security);
				acl.Roles.Clear();
				foreach (CypressRoleItem role in roles)
					acl.Roles.Add(role.Name, role);
				o.Security = acl.ToXml();
				return true;
			});
		}

		private VaultObject Find(VaultData data, CypressDocId id)
		{
			VaultObject o = data.Find(id.Id, id.Type == CypressDocType.Batch);
			if (o == null)
				throw new COMException(id.Type + " " + id.Id + " not found in " + _dvName + ".", CypressDVAClass.ErrNotFound);
			return o;
		}
	}
}
