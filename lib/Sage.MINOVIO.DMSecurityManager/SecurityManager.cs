using System;
using System.Xml;
using Sage.Messaging;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItems;
using Sage.Xml;
using Stubs.SageSecurity;

namespace Sage.MINOVIO.DMSecurityManager
{
	/// <summary>DM's use of the Sage security service: role maintenance and the Sage-security change messages.</summary>
	public static class SecurityManager
	{
		/// <summary>Adds the role (with its members) to Sage security and returns its new id.</summary>
		public static string CreateSageRole(SageRole role, bool refreshCache)
		{
			role.RoleId = Guid.NewGuid().ToString();
			SageSecurityService.Update(doc => doc.DocumentElement.AppendChild(role.ToXml(doc, "Role", false)));
			if (refreshCache)
				SageSecurityCache.Invalidate();
			return role.RoleId;
		}

		/// <summary>Replaces the role's name, description and members in Sage security (its categories stay).</summary>
		public static void UpdateSageRole(SageRole role, bool refreshCache)
		{
			SageSecurityService.Update(doc =>
			{
				XmlElement old = FindRole(doc, role.RoleId);
				XmlElement fresh = role.ToXml(doc, "Role", false);
				foreach (XmlElement category in old.SelectNodes("Category"))
					fresh.AppendChild(category.CloneNode(true));
				return doc.DocumentElement.ReplaceChild(fresh, old);
			});
			if (refreshCache)
				SageSecurityCache.Invalidate();
		}

		public static void AddActivityCategoriesToSageRole(SageRole role, ActivityCategoryCollection categories, bool refreshCache)
		{
			SageSecurityService.Update(doc =>
			{
				XmlElement el = FindRole(doc, role.RoleId);
				foreach (string name in categories)
				{
					XmlElement category = doc.CreateElement("Category");
					category.SetAttribute("Name", name);
					el.AppendChild(category);
				}
				return el;
			});
			if (refreshCache)
				SageSecurityCache.Invalidate();
		}

		/// <summary>The task categories members of "DM Task Operators" get.</summary>
		public static ActivityCategoryCollection GetDefaultCategoriesForDMTaskOperatorRole()
		{
			return new ActivityCategoryCollection { "Document Management", "Document Management Routing" };
		}

		/// <summary>
		/// The "SynchWithSageSecurity" message for a Sage-security change. The change (the message's inner argument) is a
		/// SageRole or its XML, or a user change &lt;SageUser SageId Old/NewLogonId Old/NewDomain Old/NewSageUserName/&gt;.
		/// </summary>
		public static MessageTypeDescriptor GetMtdForSageSecurityMsg(string msgId, object innerArgument)
		{
			MessageTypeDescriptor mtd = new MessageTypeDescriptor("SynchWithSageSecurity");
			mtd["SecurityMessageId"] = msgId;
			SageRole role = innerArgument as SageRole;
			XmlDocument change = new XmlDocument();
			change.LoadXml(role != null ? role.ToXml() : Convert.ToString(innerArgument));
			XmlElement el = change.DocumentElement;
			if (el.Name == "SageRole")
			{
				mtd["TargetId"] = "Role";
				mtd["RoleId"] = el.GetAttribute("RoleId");
				mtd["SageRole"] = XmlStringEscape.Escape(el.OuterXml);
			}
			else
			{
				mtd["TargetId"] = "User";
				foreach (string name in new[] { "SageId", "OldLogonId", "OldDomain", "OldSageUserName", "NewLogonId", "NewDomain", "NewSageUserName" })
					mtd[name] = el.GetAttribute(name);
			}
			return mtd;
		}

		/// <summary>
		/// Whether the change can touch DM: a deleted user or role, a user whose logon, domain or name changed, or a role
		/// mirrored in the DocuVault.
		/// </summary>
		public static bool CouldSageSecurityMsgRequireDMUpdate(string msgId, MessageTypeDescriptorReader reader)
		{
			if (msgId != null && msgId.EndsWith("Deleted", StringComparison.Ordinal))
				return true;
			if (DMMessageHelper.IsSecurityMessageForRole(reader["TargetId"]))
			{
				SageRole role = GetSageRoleFromMtdReader(reader);
				return role.IsCypressRole || role.IsDMUsersRole;
			}
			return reader["OldLogonId"] != reader["NewLogonId"] || reader["OldDomain"] != reader["NewDomain"]
				|| reader["OldSageUserName"] != reader["NewSageUserName"];
		}

		public static SageRole GetSageRoleFromMtdReader(MessageTypeDescriptorReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(XmlStringEscape.UnEscape(reader["SageRole"]));
			return SageRole.FromXml(doc.DocumentElement, null);
		}

		private static XmlElement FindRole(XmlDocument doc, string roleId)
		{
			foreach (XmlElement el in doc.DocumentElement.SelectNodes("Role"))
				if (el.GetAttribute("RoleId") == roleId)
					return el;
			throw new DMBaseException("Sage role " + roleId + " does not exist.");
		}
	}

	/// <summary>The Sage users and roles as last read from Sage security (read again on refresh or for an uncached look-up).</summary>
	public static class SageSecurityCache
	{
		private static SageUserCollection _users;
		private static SageRoleCollection _roles;

		internal static void Invalidate()
		{
			_users = null;
			_roles = null;
		}

		public static SageUserCollection GetAllSageUsers(bool refresh)
		{
			if (refresh || _users == null)
				Load();
			return _users;
		}

		public static SageRoleCollection GetSageRoles(bool refresh)
		{
			return GetSageRoles(refresh, RoleCacheType.AllSageRoles);
		}

		public static SageRoleCollection GetSageRoles(RoleCacheType type)
		{
			return GetSageRoles(false, type);
		}

		/// <summary>All roles, or (Cypress) only those mirrored in the DocuVault.</summary>
		public static SageRoleCollection GetSageRoles(bool refresh, RoleCacheType type)
		{
			if (refresh || type == RoleCacheType.Uncached || _roles == null)
				Load();
			if (type != RoleCacheType.Cypress)
				return _roles;
			SageRoleCollection cypressRoles = new SageRoleCollection();
			foreach (SageRole role in _roles)
				if (role.IsCypressRole)
					cypressRoles.Add(role);
			return cypressRoles;
		}

		private static void Load()
		{
			XmlDocument doc = SageSecurityService.Read();
			SageUserCollection users = new SageUserCollection();
			foreach (XmlElement el in doc.DocumentElement.SelectNodes("User"))
				users.Add(el.GetAttribute("SageUserId"), SageUser.FromXml(el));
			SageRoleCollection roles = new SageRoleCollection();
			foreach (XmlElement el in doc.DocumentElement.SelectNodes("Role"))
				roles.Add(SageRole.FromXml(el, users));
			_users = users;
			_roles = roles;
		}
	}

	public static class ConversionHelper
	{
		public static RoleMemberCollection GetRoleMemberCollectionFromSageUserCollection(SageUserCollection users)
		{
			RoleMemberCollection members = new RoleMemberCollection();
			foreach (SageUser user in users)
				members.Add(user.SageUserId, new RoleMember { SageId = user.SageUserId });
			return members;
		}
	}
}
