/*
 * Holds the operators, the operator groups and the document group names, each read from and
 * written to its own element under the settings root through ListBase. Operators are found by
 * SageUserId, or by Windows domain and logon, ignoring case. Group members are parsed as separate
 * DMOperator objects, not references into OperatorList. Each Load clears its list first, so a
 * reload replaces the contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMItemLists
{
	/// <summary>The DM operators (&lt;Operators&gt;&lt;Operator/&gt;...) by Sage user id; the current user is the operator of this Windows logon.</summary>
	public class OperatorList : ListBase, IEnumerable
	{
		private readonly List<DMOperator> _operators = new List<DMOperator>();

		public OperatorList(ServiceManager serviceManager)
		{
		}

		public void Add(DMOperator oper)
		{
			// No check for an existing SageUserId, so after a duplicate the indexer returns the
			// first match and Remove drops all of them.
			_operators.Add(oper);
		}

		public bool Contains(string sageId)
		{
			return this[sageId] != null;
		}

		public void Remove(string sageId)
		{
			_operators.RemoveAll(o => String.Equals(o.SageUserId, sageId, StringComparison.OrdinalIgnoreCase));
		}

		public DMOperator CurrentUser
		{
			// Matches the process's own Windows domain and user name; null when this logon has no
			// operator.
			get { return GetDMOperatorForCredentials(Environment.UserDomainName, Environment.UserName); }
		}

		public DMOperator GetDMOperatorForCredentials(string domain, string logonId)
		{
			// Both parts must match, so the same logon id in another domain is a different
			// operator.
			return _operators.Find(o => String.Equals(o.LogonId, logonId, StringComparison.OrdinalIgnoreCase)
				&& String.Equals(o.Domain, domain, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The operator with this Sage user id (any case of a Guid), or null.</summary>
		public DMOperator this[string sageId]
		{
			get { return _operators.Find(o => String.Equals(o.SageUserId, sageId, StringComparison.OrdinalIgnoreCase)); }
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates a snapshot array, so Add or Remove inside a foreach over the list does
			// not break the loop.
			return _operators.ToArray().GetEnumerator();
		}

		protected override string ElementName
		{
			get { return "Operators"; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			_operators.Clear();
			foreach (XmlElement op in el.SelectNodes("Operator"))
				_operators.Add(DMOperator.FromXml(op, loadServiceTargets));
		}

		protected override void Save(XmlElement el)
		{
			foreach (DMOperator op in _operators)
				el.AppendChild(op.ToXml(el.OwnerDocument, "Operator"));
		}
	}

	/// <summary>A named group of operators.</summary>
	public class OperatorGroup
	{
		private readonly List<DMOperator> _members = new List<DMOperator>();

		public OperatorGroup(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public IEnumerable Members
		{
			get { return _members; }
		}

		internal List<DMOperator> MemberList
		{
			get { return _members; }
		}
	}

	/// <summary>The operator groups (&lt;OperatorGroups&gt;&lt;OperatorGroup Name&gt;&lt;Member .../&gt;...).</summary>
	public class OperatorGroupList : ListBase, IEnumerable
	{
		private readonly List<OperatorGroup> _groups = new List<OperatorGroup>();

		public OperatorGroupList(ServiceManager serviceManager, OperatorList operators)
		{
		}

		public IEnumerator GetEnumerator()
		{
			return _groups.GetEnumerator();
		}

		protected override string ElementName
		{
			get { return "OperatorGroups"; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			_groups.Clear();
			foreach (XmlElement g in el.SelectNodes("OperatorGroup"))
			{
				// A group without a Name attribute gets an empty name.
				OperatorGroup group = new OperatorGroup(g.GetAttribute("Name"));
				foreach (XmlElement m in g.SelectNodes("Member"))
					group.MemberList.Add(DMOperator.FromXml(m, false));
				_groups.Add(group);
			}
		}

		protected override void Save(XmlElement el)
		{
			foreach (OperatorGroup group in _groups)
			{
				XmlElement g = el.OwnerDocument.CreateElement("OperatorGroup");
				g.SetAttribute("Name", group.Name);
				foreach (DMOperator m in group.MemberList)
					g.AppendChild(m.ToXml(el.OwnerDocument, "Member"));
				el.AppendChild(g);
			}
		}
	}

	/// <summary>The document groups (&lt;DocumentGroups&gt;&lt;DocumentGroup Name/&gt;...) the document types are filed under.</summary>
	public class DocumentGroupList : ListBase, IEnumerable
	{
		private readonly List<string> _groups = new List<string>();

		public DocumentGroupList(ServiceManager serviceManager)
		{
		}

		public IEnumerator GetEnumerator()
		{
			return _groups.GetEnumerator();
		}

		protected override string ElementName
		{
			get { return "DocumentGroups"; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			_groups.Clear();
			foreach (XmlElement g in el.SelectNodes("DocumentGroup"))
				_groups.Add(g.GetAttribute("Name"));
		}

		protected override void Save(XmlElement el)
		{
			foreach (string name in _groups)
			{
				XmlElement g = el.OwnerDocument.CreateElement("DocumentGroup");
				g.SetAttribute("Name", name);
				el.AppendChild(g);
			}
		}
	}
}
