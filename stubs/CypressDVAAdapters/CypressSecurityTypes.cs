// Stand-in for the security model of Sage's DocuVault adapters (Sage.MINOVIO.CypressDVAAdapters): permissions, users,
// roles and a document's or queue's ACL, which travels as XML:
// <CypressSecurity><User Domain Logon Permissions/>...<Role Name Permissions/>...</CypressSecurity>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Sage.MINOVIO.CypressDVAAdapters
{
	/// <summary>
	/// DocuVault ACL rights. The older names are aliases of the CPT_* rights: View = read the object, Read = read its
	/// properties, Write = write them, Sequence = move across vaults/queues, RouteDocument = clone, DestroyDocument = delete,
	/// EditPermission = update, Owner = override system properties, DirectAccess = system properties.
	/// </summary>
	[Flags]
	public enum CypressPermissions
	{
		CPT_NoPermissions = 0,
		CPT_AllowRead = 1,
		CPT_AllowSystemProperties = 2,
		CPT_AllowPropertiesRead = 4,
		CPT_AllowDelete = 8,
		CPT_AllowUpdate = 16,
		CPT_AllowPropertiesWrite = 32,
		CPT_AllowCloning = 64,
		CPT_AllowCrossDVMove = 128,
		CPT_AllowAnnotate = 256,
		CPT_AllowCreateUpdateDocType = 512,
		CPT_AllowSystemPropertyOverride = 1024,
		None = CPT_NoPermissions,
		View = CPT_AllowRead,
		Read = CPT_AllowPropertiesRead,
		Write = CPT_AllowPropertiesWrite,
		Sequence = CPT_AllowCrossDVMove,
		RouteDocument = CPT_AllowCloning,
		DestroyDocument = CPT_AllowDelete,
		EditPermission = CPT_AllowUpdate,
		Owner = CPT_AllowSystemPropertyOverride,
		DirectAccess = CPT_AllowSystemProperties
	}

	public static class CypressPermissionsHelper
	{
		private const CypressPermissions all = (CypressPermissions)2047;

		/// <summary>Every right.</summary>
		public static CypressPermissions GetRealCypressOwnerPermissions()
		{
			return all;
		}

		/// <summary>Every right but creating or changing document types.</summary>
		public static CypressPermissions GetRealCypressRoleOwnerPermissions()
		{
			return all & ~CypressPermissions.CPT_AllowCreateUpdateDocType;
		}
	}

	public enum CypressRoleType
	{
		SegAccess, RoleManager, DocumentTypeSecurity
	}

	public enum PageIndexingMode
	{
		None
	}

	public class CypressUser
	{
		public CypressUser(string domain, string logonId, CypressPermissions permissions)
		{
			DomainName = domain ?? "";
			AccountName = logonId ?? "";
			CypressPermissions = permissions;
		}

		/// <summary>DOMAIN\logon (the logon alone without a domain).</summary>
		public string FullName
		{
			get { return DomainName.Length == 0 ? AccountName : DomainName + "\\" + AccountName; }
		}

		public string AccountName { get; private set; }
		public string DomainName { get; private set; }
		public CypressPermissions CypressPermissions { get; private set; }
	}

	/// <summary>A keyed collection whose indexer gives null for an absent key.</summary>
	public class CypressKeyedCollection<T> : IEnumerable where T : class
	{
		private readonly List<string> _keys = new List<string>();
		private readonly Dictionary<string, T> _items = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

		public void Add(string key, T item)
		{
			_items.Add(key, item);
			_keys.Add(key);
		}

		public void Remove(string key)
		{
			if (_items.Remove(key))
				_keys.RemoveAll(k => String.Equals(k, key, StringComparison.OrdinalIgnoreCase));
		}

		public bool Contains(string key)
		{
			return _items.ContainsKey(key);
		}

		public void Clear()
		{
			_keys.Clear();
			_items.Clear();
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		public T this[string key]
		{
			get
			{
				T item;
				return _items.TryGetValue(key, out item) ? item : null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _keys.ConvertAll(k => _items[k]).GetEnumerator();
		}
	}

	public class CypressUserCollection : CypressKeyedCollection<CypressUser>
	{
	}

	public class CypressRole
	{
		public CypressRole()
		{
			MemberList = new CypressUserCollection();
		}

		public CypressRole(string name, CypressRoleType type)
			: this()
		{
			Name = name;
			Type = type;
		}

		public string Name { get; set; }
		public CypressRoleType Type { get; set; }
		public CypressUserCollection MemberList { get; set; }
	}

	public class CypressRoleCollection : CypressKeyedCollection<CypressRole>
	{
	}

	/// <summary>A role's entry in an ACL.</summary>
	public class CypressRoleItem
	{
		public CypressRoleItem(string name, string dvName)
			: this(name, dvName, CypressPermissions.None)
		{
		}

		public CypressRoleItem(string name, string dvName, CypressPermissions permissions)
		{
			Name = name;
			CypressPermissions = permissions;
		}

		public string Name { get; private set; }
		public CypressPermissions CypressPermissions { get; set; }
	}

	public class CypressRoleItemCollection : CypressKeyedCollection<CypressRoleItem>
	{
	}

	/// <summary>A document's or queue's ACL: users and roles with their rights.</summary>
	public class CypressSecurity
	{
		private readonly CypressRoleItemCollection _roles = new CypressRoleItemCollection();
		private readonly CypressUserCollection _users = new CypressUserCollection();

		public CypressSecurity()
		{
		}

		public CypressSecurity(string xml)
		{
			if (String.IsNullOrEmpty(xml))
				return;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			foreach (XmlElement user in doc.DocumentElement.SelectNodes("User"))
			{
				CypressUser u = new CypressUser(user.GetAttribute("Domain"), user.GetAttribute("Logon"), Permissions(user));
				_users.Add(u.FullName, u);
			}
			foreach (XmlElement role in doc.DocumentElement.SelectNodes("Role"))
				_roles.Add(role.GetAttribute("Name"), new CypressRoleItem(role.GetAttribute("Name"), "", Permissions(role)));
		}

		public CypressRoleItemCollection Roles { get { return _roles; } }

		public CypressUserCollection Users { get { return _users; } }

		public string ToXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("CypressSecurity");
			doc.AppendChild(root);
			foreach (CypressUser user in _users)
			{
				XmlElement u = doc.CreateElement("User");
				u.SetAttribute("Domain", user.DomainName);
				u.SetAttribute("Logon", user.AccountName);
				u.SetAttribute("Permissions", ((int)user.CypressPermissions).ToString(CultureInfo.InvariantCulture));
				root.AppendChild(u);
			}
			foreach (CypressRoleItem role in _roles)
			{
				XmlElement r = doc.CreateElement("Role");
				r.SetAttribute("Name", role.Name);
				r.SetAttribute("Permissions", ((int)role.CypressPermissions).ToString(CultureInfo.InvariantCulture));
				root.AppendChild(r);
			}
			return doc.OuterXml;
		}

		private static CypressPermissions Permissions(XmlElement el)
		{
			return (CypressPermissions)int.Parse(el.GetAttribute("Permissions"), CultureInfo.InvariantCulture);
		}
	}

	public class CypressIndexCollection : List<string>
	{
		public new bool Contains(string name)
		{
			return Exists(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public class CypressQueueCollection : List<string>
	{
		public new bool Contains(string name)
		{
			return Exists(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>An old and a new name.</summary>
	public class StringPair
	{
		public StringPair(string first, string second)
		{
			First = first;
			Second = second;
		}

		public string First { get; private set; }
		public string Second { get; private set; }
	}

	/// <summary>The outcome of configuring a DocuVault resource.</summary>
	public class ConfigureResult
	{
	}
}
