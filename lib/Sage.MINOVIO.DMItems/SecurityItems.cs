/*
 * Models the security of one securable thing as two ordered, id-keyed collections: one of
 * operators and one of roles, each item with its own permission collection, and each role with a
 * list of its members. SecurityItem loads these collections from XML child elements and saves them
 * back to XML. Its SecurityUnion folds every role's permissions into the operators who belong to
 * that role. Each collection pairs a dictionary for look-up with a key list that keeps insertion
 * order for enumeration. SecurableObjects, OperatorLevelSecurableObjects and SecurableObject only
 * nest one SecurityItem for the operator-level document security.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Sage.MINOVIO.DMItems
{
	/// <summary>An operator or a role with its permissions on one securable thing.</summary>
	public interface ISecurityItem
	{
		string SageId { get; }
		bool IsRole { get; }
		string Name { get; set; }
		PermissionItemCollection Permissions { get; }
	}

	public class OperatorSecurityItem : ISecurityItem
	{
		private readonly string _sageId;
		private readonly PermissionItemCollection _permissions;

		public OperatorSecurityItem(string name, string sageId, PermissionItemCollection permissions)
		{
			Name = name;
			_sageId = sageId;
			// A null permission collection becomes an empty one, so Permissions is never null.
			_permissions = permissions ?? new PermissionItemCollection();
		}

		public string SageId { get { return _sageId; } }
		public bool IsRole { get { return false; } }
		public string Name { get; set; }
		public PermissionItemCollection Permissions { get { return _permissions; } }
		/// <summary>
		/// LoadFrom sets this from an IsOwner attribute, and SaveTo writes the attribute back only
		/// when this is true.
		/// </summary>
		public bool IsOwner { get; set; }
	}

	public class RoleSecurityItem : ISecurityItem
	{
		private readonly string _sageId;
		private readonly PermissionItemCollection _permissions;
		private readonly RoleMemberCollection _members;

		public RoleSecurityItem(string name, string sageId, PermissionItemCollection permissions, RoleMemberCollection members)
		{
			Name = name;
			_sageId = sageId;
			_permissions = permissions ?? new PermissionItemCollection();
			// A null member collection becomes an empty one, so RoleMembers can be enumerated
			// without a null check.
			_members = members ?? new RoleMemberCollection();
		}

		public string SageId { get { return _sageId; } }
		public bool IsRole { get { return true; } }
		public string Name { get; set; }
		public PermissionItemCollection Permissions { get { return _permissions; } }
		public RoleMemberCollection RoleMembers { get { return _members; } }
	}

	public class RoleMember
	{
		public string SageId { get; set; }
	}

	/// <summary>Role members keyed by Sage id.</summary>
	public class RoleMemberCollection : IEnumerable
	{
		/// <summary>
		/// Holds the keys in insertion order; the enumerator follows this list rather than the
		/// dictionary.
		/// </summary>
		private readonly List<string> _keys = new List<string>();
		private readonly Dictionary<string, RoleMember> _members = new Dictionary<string, RoleMember>();

		public void Add(string key, RoleMember member)
		{
			// Dictionary.Add throws ArgumentException for a key already present before the key
			// list is touched, so the dictionary and the key list stay in step.
			_members.Add(key, member);
			_keys.Add(key);
		}

		public bool Contains(string key)
		{
			return _members.ContainsKey(key);
		}

		public void Remove(string key)
		{
			// A key is taken from the list only when the dictionary actually held it, which keeps
			// both the same.
			if (_members.Remove(key))
				_keys.Remove(key);
		}

		public IEnumerator GetEnumerator()
		{
			// ConvertAll builds a new list, so the enumeration is a snapshot that adding or
			// removing during a foreach does not disturb.
			return _keys.ConvertAll(k => _members[k]).GetEnumerator();
		}
	}

	/// <summary>Operators or roles keyed by Sage id; the indexer gives null for an absent id.</summary>
	public class SecurityItemCollection : IEnumerable
	{
		private readonly List<string> _keys = new List<string>();
		private readonly Dictionary<string, ISecurityItem> _items = new Dictionary<string, ISecurityItem>();

		public void Add(string key, ISecurityItem item)
		{
			_items.Add(key, item);
			_keys.Add(key);
		}

		public bool Contains(string key)
		{
			// A null key answers false rather than throwing, matching the indexer, which gives
			// null.
			return key != null && _items.ContainsKey(key);
		}

		public void Remove(string key)
		{
			if (_items.Remove(key))
				_keys.Remove(key);
		}

		public ISecurityItem this[string key]
		{
			get
			{
				ISecurityItem item;
				return key != null && _items.TryGetValue(key, out item) ? item : null;
			}
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _keys.ConvertAll(k => _items[k]).GetEnumerator();
		}
	}

	/// <summary>
	/// The security of one securable thing: operators and roles with their permissions. The union is each operator's
	/// own permissions together with those of every role the operator is a member of (a permission any of them grants is granted).
	/// </summary>
	public class SecurityItem
	{
		/// <summary>
		/// Must hold only OperatorSecurityItem values, because SecurityUnion and SaveTo cast every
		/// entry to that type.
		/// </summary>
		private readonly SecurityItemCollection _operators = new SecurityItemCollection();
		private readonly SecurityItemCollection _roles = new SecurityItemCollection();

		public SecurityItemCollection SecuredOperators { get { return _operators; } }
		public SecurityItemCollection SecuredRoles { get { return _roles; } }

		/// <summary>
		/// Builds a new collection on each read. It starts with a copy for each operator, then
		/// merges in each role's permissions for each member. Example: operator A has Delete not
		/// granted and role R, with member A, grants Delete, so A's union entry has Delete granted.
		/// A role that does not grant Delete never clears a grant. A member who is not an operator
		/// gets an item named by its own id, holding only role permissions.
		/// </summary>
		public SecurityItemCollection SecurityUnion
		{
			get
			{
				SecurityItemCollection union = new SecurityItemCollection();
				foreach (OperatorSecurityItem op in _operators)
					union.Add(op.SageId, new OperatorSecurityItem(op.Name, op.SageId, op.Permissions.Copy()));
				foreach (RoleSecurityItem role in _roles)
					foreach (RoleMember member in role.RoleMembers)
					{
						// A member of several roles, or a member who is also an operator, reuses
						// the entry already added, so permissions accumulate across roles.
						if (!union.Contains(member.SageId))
							union.Add(member.SageId, new OperatorSecurityItem(member.SageId, member.SageId, new PermissionItemCollection()));
						PermissionItemCollection perms = union[member.SageId].Permissions;
						foreach (PermissionItem perm in role.Permissions)
						{
							// A permission type missing so far is taken as a clone of the role's
							// permission; one already present can only be raised to granted, never
							// lowered.
							if (!perms.Contains(perm.PermissionType))
								perms[perm.PermissionType] = (PermissionItem)perm.Clone();
							else if (perm.HasPermission)
								perms[perm.PermissionType].HasPermission = true;
						}
					}
				return union;
			}
		}

		/// <summary>Reads &lt;Operator Name SageId [IsOwner]&gt;&lt;Permission/&gt;...&lt;/Operator&gt; and &lt;Role Name SageId&gt;&lt;Permission/&gt;&lt;Member SageId/&gt;&lt;/Role&gt; children.</summary>
		public void LoadFrom(XmlElement el)
		{
			// A null element loads nothing.
			if (el == null)
				return;
			// Items are appended to what is already loaded; a SageId seen twice among operators,
			// or twice among roles, makes Add throw.
			foreach (XmlElement child in el.ChildNodes.OfType<XmlElement>())
			{
				PermissionItemCollection perms = new PermissionItemCollection();
				// Permissions are read for every child, then stored under their type's name; a
				// child that is neither Operator nor Role has its permissions read and then
				// dropped.
				foreach (XmlElement p in child.SelectNodes("Permission"))
				{
					PermissionItem perm = PermissionItem.FromXml(p);
					perms[perm.PermissionTypeAsString] = perm;
				}
				if (child.Name == "Operator")
				{
					OperatorSecurityItem op = new OperatorSecurityItem(child.GetAttribute("Name"), child.GetAttribute("SageId"), perms);
					// Any value other than exactly "true", including a missing attribute, means
					// not owner.
					op.IsOwner = child.GetAttribute("IsOwner") == "true";
					_operators.Add(op.SageId, op);
				}
				else if (child.Name == "Role")
				{
					RoleMemberCollection members = new RoleMemberCollection();
					foreach (XmlElement m in child.SelectNodes("Member"))
						members.Add(m.GetAttribute("SageId"), new RoleMember { SageId = m.GetAttribute("SageId") });
					_roles.Add(child.GetAttribute("SageId"), new RoleSecurityItem(child.GetAttribute("Name"), child.GetAttribute("SageId"), perms, members));
				}
			}
		}

		/// <summary>
		/// Appends children to el without removing existing ones, writing operators before roles,
		/// each in insertion order, in the shape LoadFrom reads. el must belong to a document,
		/// because its OwnerDocument creates the nodes.
		/// </summary>
		public void SaveTo(XmlElement el)
		{
			XmlDocument doc = el.OwnerDocument;
			foreach (ISecurityItem item in _operators)
			{
				XmlElement child = Item(doc, "Operator", item);
				if (((OperatorSecurityItem)item).IsOwner)
					child.SetAttribute("IsOwner", "true");
				el.AppendChild(child);
			}
			foreach (RoleSecurityItem role in _roles)
			{
				XmlElement child = Item(doc, "Role", role);
				// Members are written with their SageId only, as LoadFrom reads them.
				foreach (RoleMember m in role.RoleMembers)
				{
					XmlElement member = doc.CreateElement("Member");
					member.SetAttribute("SageId", m.SageId);
					child.AppendChild(member);
				}
				el.AppendChild(child);
			}
		}

		private static XmlElement Item(XmlDocument doc, string name, ISecurityItem item)
		{
			XmlElement child = doc.CreateElement(name);
			// A null name or id is written as an empty attribute, so it reads back as "" rather
			// than null.
			child.SetAttribute("Name", item.Name ?? "");
			child.SetAttribute("SageId", item.SageId ?? "");
			foreach (PermissionItem perm in item.Permissions)
				child.AppendChild(perm.ToXml(doc));
			return child;
		}
	}

	/// <summary>One securable thing of the DM settings (the operator-level document security).</summary>
	public class SecurableObject
	{
		private readonly SecurityItem _security = new SecurityItem();

		public SecurityItem Security { get { return _security; } }
	}

	public class OperatorLevelSecurableObjects
	{
		private readonly SecurableObject _docSecurity = new SecurableObject();

		public SecurableObject DocSecurity { get { return _docSecurity; } }
	}

	/// <summary>The securable things of the DM settings.</summary>
	public class SecurableObjects
	{
		private readonly OperatorLevelSecurableObjects _operatorLevel = new OperatorLevelSecurableObjects();

		public OperatorLevelSecurableObjects OperatorLevelSecurity { get { return _operatorLevel; } }
	}
}
