/*
 * Holds the Sage users and roles that DM reads from Sage security and writes to it, together with
 * their XML forms. Users are kept in a case-insensitive, insertion-ordered collection, and roles
 * in a list searched by id or name. Role XML carries either the full member users or only their
 * ids. FromXml resolves id-only members against a user collection, which is how the cache links
 * each role to the shared SageUser objects. SageUserIdentity carries the old and new identity
 * fields of a user change message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Sage.Messaging;

namespace Sage.MINOVIO.DMSecurityManager
{
	/// <summary>
	/// GetSageRoles reloads for Uncached, filters to IsCypressRole roles for Cypress, and returns
	/// every role for the other two values.
	/// </summary>
	public enum RoleCacheType
	{
		AllSageRoles, Cypress, CypressAndSage, Uncached
	}

	/// <summary>A Sage user.</summary>
	public class SageUser
	{
		public string SageUserId { get; set; }
		public string SageUserName { get; set; }
		public string Domain { get; set; }
		public string WindowsLogonId { get; set; }
		public bool IsAdmin { get; set; }

		/// <summary>
		/// IsAdmin is true only for the exact value "true"; a missing attribute reads as an empty
		/// string.
		/// </summary>
		internal static SageUser FromXml(XmlElement el)
		{
			return new SageUser
			{
				SageUserId = el.GetAttribute("SageUserId"), SageUserName = el.GetAttribute("SageUserName"), Domain = el.GetAttribute("Domain"),
				WindowsLogonId = el.GetAttribute("WindowsLogonId"), IsAdmin = el.GetAttribute("IsAdmin") == "true"
			};
		}

		/// <summary>
		/// Null strings are written as empty attributes, and IsAdmin is written only when true, so
		/// FromXml reads back the same values except that null becomes "".
		/// </summary>
		internal XmlElement ToXml(XmlDocument doc, string elementName)
		{
			XmlElement el = doc.CreateElement(elementName);
			el.SetAttribute("SageUserId", SageUserId ?? "");
			el.SetAttribute("SageUserName", SageUserName ?? "");
			el.SetAttribute("Domain", Domain ?? "");
			el.SetAttribute("WindowsLogonId", WindowsLogonId ?? "");
			if (IsAdmin)
				el.SetAttribute("IsAdmin", "true");
			return el;
		}
	}

	/// <summary>Sage users keyed by Sage user id; the indexer gives null for an absent id.</summary>
	public class SageUserCollection : IEnumerable
	{
		private readonly List<string> _keys = new List<string>();
		/// <summary>
		/// OrdinalIgnoreCase keys make "ABC" and "abc" the same user, so adding both throws.
		/// </summary>
		private readonly Dictionary<string, SageUser> _users = new Dictionary<string, SageUser>(StringComparer.OrdinalIgnoreCase);

		public void Add(string key, SageUser user)
		{
			_users.Add(key, user);
			_keys.Add(key);
		}

		public bool Contains(string key)
		{
			return key != null && _users.ContainsKey(key);
		}

		public void Remove(string key)
		{
			if (_users.Remove(key))
				_keys.RemoveAll(k => String.Equals(k, key, StringComparison.OrdinalIgnoreCase));
		}

		public SageUser this[string key]
		{
			get
			{
				SageUser user;
				return key != null && _users.TryGetValue(key, out user) ? user : null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _keys.ConvertAll(k => _users[k]).GetEnumerator();
		}
	}

	/// <summary>
	/// A Sage role: the DM users role ("DM Operators") is the one DM takes its operators from; a Cypress role is mirrored in
	/// the DocuVault as "SageRole_&lt;id&gt;". Travels in security messages as
	/// &lt;SageRole RoleId RoleName Description DMUsersRole CypressRole&gt;&lt;Member .../&gt;...&lt;/SageRole&gt;.
	/// </summary>
	public class SageRole
	{
		public SageRole(string name, string description, bool isDMUsersRole, bool isCypressRole)
		{
			RoleName = name;
			Description = description;
			IsDMUsersRole = isDMUsersRole;
			IsCypressRole = isCypressRole;
			// A new role has an empty id until one is assigned, as CreateSageRole does with a new
			// GUID.
			RoleId = "";
			Members = new SageUserCollection();
		}

		public string RoleId { get; internal set; }
		public string RoleName { get; private set; }
		public string Description { get; private set; }
		public bool IsDMUsersRole { get; private set; }
		public bool IsCypressRole { get; private set; }
		public SageUserCollection Members { get; set; }

		public string ToXml()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(ToXml(doc, "SageRole", true));
			return doc.OuterXml;
		}

		/// <summary>
		/// With fullMembers, each member carries every user attribute. Without it, each member
		/// carries only SageUserId; the Sage security update methods use this form, and FromXml
		/// resolves it against a user collection.
		/// </summary>
		internal XmlElement ToXml(XmlDocument doc, string elementName, bool fullMembers)
		{
			XmlElement el = doc.CreateElement(elementName);
			el.SetAttribute("RoleId", RoleId);
			el.SetAttribute("RoleName", RoleName);
			el.SetAttribute("Description", Description ?? "");
			el.SetAttribute("DMUsersRole", IsDMUsersRole ? "true" : "false");
			el.SetAttribute("CypressRole", IsCypressRole ? "true" : "false");
			foreach (SageUser user in Members)
			{
				if (fullMembers)
					el.AppendChild(user.ToXml(doc, "Member"));
				else
				{
					XmlElement member = doc.CreateElement("Member");
					member.SetAttribute("SageUserId", user.SageUserId);
					el.AppendChild(member);
				}
			}
			return el;
		}

		/// <summary>A role from its XML; members are taken from <paramref name="users"/> by id when given, else from the XML.</summary>
		internal static SageRole FromXml(XmlElement el, SageUserCollection users)
		{
			SageRole role = new SageRole(el.GetAttribute("RoleName"), el.GetAttribute("Description"), el.GetAttribute("DMUsersRole") == "true", el.GetAttribute("CypressRole") == "true");
			role.RoleId = el.GetAttribute("RoleId");
			foreach (XmlElement m in el.SelectNodes("Member"))
			{
				// When a user collection is given, an id not found in it gives null and that
				// member is dropped; a repeated member id is skipped as well.
				SageUser user = users != null ? users[m.GetAttribute("SageUserId")] : SageUser.FromXml(m);
				if (user != null && !role.Members.Contains(user.SageUserId))
					role.Members.Add(user.SageUserId, user);
			}
			return role;
		}
	}

	/// <summary>Sage roles keyed by role id; the indexer gives null for an absent id.</summary>
	public class SageRoleCollection : IEnumerable
	{
		/// <summary>
		/// A plain list: look-ups are linear, duplicates are not refused, and the first match wins.
		/// </summary>
		private readonly List<SageRole> _roles = new List<SageRole>();

		internal void Add(SageRole role)
		{
			_roles.Add(role);
		}

		public bool Contains(string id)
		{
			return this[id] != null;
		}

		public SageRole FindRoleByRoleName(string name)
		{
			// The name match ignores case and gives null when no role matches.
			return _roles.Find(r => String.Equals(r.RoleName, name, StringComparison.OrdinalIgnoreCase));
		}

		public SageRole this[string id]
		{
			// Role ids are compared ignoring case; a null or unknown id gives null, which Contains
			// relies on.
			get { return _roles.Find(r => String.Equals(r.RoleId, id, StringComparison.OrdinalIgnoreCase)); }
		}

		public IEnumerator GetEnumerator()
		{
			return _roles.GetEnumerator();
		}
	}

	/// <summary>A user's identity before and after a Sage-security change, from a "SynchWithSageSecurity" message.</summary>
	public class SageUserIdentity
	{
		/// <summary>
		/// Each property is the reader's value for the same-named field of the message.
		/// </summary>
		public SageUserIdentity(MessageTypeDescriptorReader reader)
		{
			SageId = reader["SageId"];
			NewLogonId = reader["NewLogonId"];
			NewDomain = reader["NewDomain"];
			NewSageUserName = reader["NewSageUserName"];
			OldLogonId = reader["OldLogonId"];
			OldDomain = reader["OldDomain"];
			OldSageUserName = reader["OldSageUserName"];
		}

		public string SageId { get; private set; }
		public string NewLogonId { get; private set; }
		public string NewDomain { get; private set; }
		public string NewSageUserName { get; private set; }
		public string OldLogonId { get; private set; }
		public string OldDomain { get; private set; }
		public string OldSageUserName { get; private set; }
	}

	/// <summary>Activity categories (task rights) of a Sage role.</summary>
	public class ActivityCategoryCollection : List<string>
	{
	}
}
