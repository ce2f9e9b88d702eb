/*
 * Carries one operator's identity, flags and routing targets, and converts them to and from an
 * element whose name the caller chooses. This lets the same shape serve as Operator in the list
 * and as Member in groups. Identity is stored in attributes and the four flags in a Security
 * child.
 */
using System;
using System.Xml;

namespace Sage.MINOVIO.DMItems
{
	/// <summary>A DM operator: a Windows logon mapped to a Sage user, with DM privileges and routing targets.</summary>
	public class DMOperator
	{
		public DMOperator(string windowsLogonId, string domain, string sageUserId, string sageUserName)
		{
			LogonId = windowsLogonId;
			Domain = domain;
			SageUserId = sageUserId;
			SageUserName = sageUserName;
		}

		public string Name { get; set; }
		public string Domain { get; set; }
		public string LogonId { get; set; }
		public string SageUserId { get; set; }
		public string SageUserName { get; set; }
		public bool IsPrivileged { get; set; }
		public bool IsPowerOp { get; set; }
		public string EmailAddress { get; private set; }
		public string FinalOwnerInbox { get; private set; }
		public bool IsConfidentialOne { get; private set; }
		public bool IsConfidentialTwo { get; private set; }

		/// <summary>True when the Sage user id is a Sage id (a Guid).</summary>
		public bool ValidSageId
		{
			get
			{
				Guid id;
				// Gives false for null or empty text, for text Guid.TryParse cannot read, and for
				// the empty Guid.
				return !String.IsNullOrEmpty(SageUserId) && Guid.TryParse(SageUserId, out id) && id != Guid.Empty;
			}
		}

		/// <summary>Reads &lt;Operator SageUserId Name LogonId Domain SageUserName [EmailAddress FinalOwnerInbox]&gt;&lt;Security IsPrivileged IsPowerOp Confidential1 Confidential2/&gt;.</summary>
		internal static DMOperator FromXml(XmlElement el, bool loadServiceTargets)
		{
			// Missing attributes read as empty strings, so the identity fields of a loaded
			// operator are never null.
			DMOperator op = new DMOperator(el.GetAttribute("LogonId"), el.GetAttribute("Domain"), el.GetAttribute("SageUserId"), el.GetAttribute("SageUserName"));
			op.Name = el.GetAttribute("Name");
			// These stay null when the attribute is absent, and ToXml then leaves them out again;
			// an empty attribute is kept and written back.
			if (el.HasAttribute("EmailAddress"))
				op.EmailAddress = el.GetAttribute("EmailAddress");
			if (el.HasAttribute("FinalOwnerInbox"))
				op.FinalOwnerInbox = el.GetAttribute("FinalOwnerInbox");
			XmlElement sec = el["Security"];
			// Without a Security child, all four flags stay false.
			if (sec != null)
			{
				op.IsPrivileged = sec.GetAttribute("IsPrivileged") == "true";
				op.IsPowerOp = sec.GetAttribute("IsPowerOp") == "true";
				op.IsConfidentialOne = sec.GetAttribute("Confidential1") == "true";
				op.IsConfidentialTwo = sec.GetAttribute("Confidential2") == "true";
			}
			return op;
		}

		internal XmlElement ToXml(XmlDocument doc, string elementName)
		{
			XmlElement el = doc.CreateElement(elementName);
			// Null fields are written as empty attributes, so a save and load turns null into an
			// empty string.
			el.SetAttribute("SageUserId", SageUserId ?? "");
			el.SetAttribute("Name", Name ?? "");
			el.SetAttribute("LogonId", LogonId ?? "");
			el.SetAttribute("Domain", Domain ?? "");
			el.SetAttribute("SageUserName", SageUserName ?? "");
			if (EmailAddress != null)
				el.SetAttribute("EmailAddress", EmailAddress);
			if (FinalOwnerInbox != null)
				el.SetAttribute("FinalOwnerInbox", FinalOwnerInbox);
			XmlElement sec = doc.CreateElement("Security");
			// The confidential flags are written only when true; both forms read back alike,
			// because FromXml treats anything other than "true" as false.
			sec.SetAttribute("IsPrivileged", IsPrivileged ? "true" : "false");
			sec.SetAttribute("IsPowerOp", IsPowerOp ? "true" : "false");
			if (IsConfidentialOne)
				sec.SetAttribute("Confidential1", "true");
			if (IsConfidentialTwo)
				sec.SetAttribute("Confidential2", "true");
			el.AppendChild(sec);
			return el;
		}
	}
}
