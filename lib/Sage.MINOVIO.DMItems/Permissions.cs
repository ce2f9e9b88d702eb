/*
 * Models permissions as PermissionItem objects held in a collection keyed by the permission type's
 * name, and converts single items to and from Permission elements. The collection pairs a key
 * list, which fixes enumeration order, with a dictionary used for lookup. Add and the setter
 * update both together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Sage.MINOVIO.DMItems
{
	public enum DmSecurityPermissionTypes
	{
		Access, Access_Batches, AddInto, Clone, Create, Delete, Jump, ManageAnnotations, ManageDocuments, ModifyAttributes,
		Move, Query, Read, Redact, Route, Security, View, Visible
	}

	/// <summary>One permission of an operator or role: granted or not, read-only in the configurator, and whether it overrides ("explicit").</summary>
	public class PermissionItem : ICloneable
	{
		public PermissionItem(DmSecurityPermissionTypes permissionType, bool hasPermission, bool isPermOverride)
			: this(permissionType, hasPermission, isPermOverride, false)
		{
		}

		public PermissionItem(DmSecurityPermissionTypes permissionType, bool hasPermission, bool isPermOverride, bool readOnly)
		{
			PermissionType = permissionType;
			HasPermission = hasPermission;
			IsPermOverride = isPermOverride;
			ReadOnly = readOnly;
		}

		public bool HasPermission { get; set; }
		public bool ReadOnly { get; set; }
		public bool IsPermOverride { get; private set; }
		public DmSecurityPermissionTypes PermissionType { get; private set; }

		public string PermissionTypeAsString
		{
			get { return PermissionType.ToString(); }
		}

		public object Clone()
		{
			// All four fields are value types, so the clone shares nothing with the original.
			return MemberwiseClone();
		}

		internal XmlElement ToXml(XmlDocument doc)
		{
			XmlElement el = doc.CreateElement("Permission");
			el.SetAttribute("Type", PermissionTypeAsString);
			el.SetAttribute("Has", HasPermission ? "true" : "false");
			if (IsPermOverride)
				el.SetAttribute("Override", "true");
			if (ReadOnly)
				el.SetAttribute("ReadOnly", "true");
			return el;
		}

		internal static PermissionItem FromXml(XmlElement el)
		{
			// Enum.Parse is case-sensitive here and throws on a Type that names no member; each
			// flag needs the exact text "true".
			return new PermissionItem((DmSecurityPermissionTypes)Enum.Parse(typeof(DmSecurityPermissionTypes), el.GetAttribute("Type")),
				el.GetAttribute("Has") == "true", el.GetAttribute("Override") == "true", el.GetAttribute("ReadOnly") == "true");
		}
	}

	/// <summary>Permissions keyed by their type's name; setting a type that is absent adds it.</summary>
	public class PermissionItemCollection : IEnumerable
	{
		private readonly List<string> _keys = new List<string>();
		private readonly Dictionary<string, PermissionItem> _items = new Dictionary<string, PermissionItem>();

		public void Add(string key, PermissionItem item)
		{
			// The dictionary is updated first, so a duplicate key throws before the key list
			// changes and the two stay in step.
			_items.Add(key, item);
			_keys.Add(key);
		}

		public bool Contains(DmSecurityPermissionTypes permissionType)
		{
			return Contains(permissionType.ToString());
		}

		public bool Contains(string key)
		{
			return _items.ContainsKey(key);
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		/// <summary>
		/// Keys are the enum's name, so DmSecurityPermissionTypes.Read and "Read" reach the same
		/// entry.
		/// </summary>
		public PermissionItem this[DmSecurityPermissionTypes permissionType]
		{
			get { return this[permissionType.ToString()]; }
			set { this[permissionType.ToString()] = value; }
		}

		public PermissionItem this[string key]
		{
			get
			{
				PermissionItem item;
				return _items.TryGetValue(key, out item) ? item : null;
			}
			set
			{
				// A new key is appended to the order; replacing an existing key keeps its
				// position.
				if (!_items.ContainsKey(key))
					_keys.Add(key);
				_items[key] = value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Builds a new list in insertion order, so the collection may be changed inside a
			// foreach.
			return _keys.ConvertAll(k => _items[k]).GetEnumerator();
		}

		internal PermissionItemCollection Copy()
		{
			PermissionItemCollection copy = new PermissionItemCollection();
			foreach (string key in _keys)
				copy.Add(key, (PermissionItem)_items[key].Clone());
			return copy;
		}
	}
}
