/*
 * Loads and saves parts of the DM settings XML, each owning one child element of the document
 * root. Fragment.Get finds that element or makes a detached one, so loading from a document that
 * lacks it reads empty attributes and falls back to defaults. On save, Fragment.Replace swaps in a
 * fresh element so that no stale attributes survive. EmailSettingsPersist and
 * ConfigurationSettings read and write plain attributes through these helpers. SecurityPersist is
 * handed its element through its Load and Save overrides and passes the DocSecurity child to the
 * security object's own LoadFrom and SaveTo.
 */
using System;
using System.Globalization;
using System.Xml;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMData
{
	/// <summary>Helpers for the parts that own one element under the settings root.</summary>
	internal static class Fragment
	{
		/// <summary>
		/// The indexer returns the root's first child element with that name. An element created
		/// because none exists is never attached to doc, so reading it changes nothing and
		/// GetFragment may return a detached empty node.
		/// </summary>
		public static XmlElement Get(XmlDocument doc, string name)
		{
			return doc.DocumentElement[name] ?? doc.CreateElement(name);
		}

		/// <summary>Replaces (or appends) the part's element with a fresh one and returns it.</summary>
		public static XmlElement Replace(XmlDocument doc, string name)
		{
			// The fresh element takes the old one's position among the root's children; if there
			// is no old one, it goes last.
			XmlElement fresh = doc.CreateElement(name);
			XmlElement old = doc.DocumentElement[name];
			if (old != null)
				doc.DocumentElement.ReplaceChild(fresh, old);
			else
				doc.DocumentElement.AppendChild(fresh);
			return fresh;
		}
	}

	/// <summary>The DM security settings: &lt;Security&gt;&lt;DocSecurity&gt;(operators and roles)&lt;/DocSecurity&gt;&lt;/Security&gt;.</summary>
	public class SecurityPersist : ListPersist
	{
		/// <summary>
		/// Load swaps in a new object, so a reference taken from Security before a load keeps the
		/// old settings.
		/// </summary>
		private SecurableObjects _security = new SecurableObjects();

		public SecurityPersist(ListBase list, ServiceManager serviceManager)
			: base("Security")
		{
		}

		public SecurableObjects Security
		{
			get { return _security; }
		}

		protected override void Load(XmlElement el, bool loadServiceTargets)
		{
			_security = new SecurableObjects();
			_security.OperatorLevelSecurity.DocSecurity.Security.LoadFrom(el["DocSecurity"]);
		}

		protected override void Save(XmlElement el)
		{
			XmlElement docSecurity = el.OwnerDocument.CreateElement("DocSecurity");
			_security.OperatorLevelSecurity.DocSecurity.Security.SaveTo(docSecurity);
			el.AppendChild(docSecurity);
		}
	}

	/// <summary>&lt;EmailSettings SMTPServer Port SMTPAccountName SMTPAccountPassword/&gt;.</summary>
	public class EmailSettingsPersist : IXmlDocumentPersist
	{
		private readonly EmailSettings _settings = new EmailSettings();

		public EmailSettings EmailSettings
		{
			get { return _settings; }
		}

		public void LoadFrom(XmlDocument doc)
		{
			XmlElement el = Fragment.Get(doc, "EmailSettings");
			_settings.SMTPServer = el.GetAttribute("SMTPServer");
			int port;
			// A missing or non-numeric Port, such as "" or "25a", loads as 0; invariant parsing
			// reads "587" as 587 under any culture.
			_settings.Port = int.TryParse(el.GetAttribute("Port"), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) ? port : 0;
			_settings.SMTPAccountName = el.GetAttribute("SMTPAccountName");
			_settings.SMTPAccountPassword = el.GetAttribute("SMTPAccountPassword");
		}

		public XmlNode GetFragment(XmlDocument doc)
		{
			return Fragment.Get(doc, "EmailSettings");
		}

		public void SaveTo(XmlDocument doc)
		{
			// Null settings are written as "", so a later LoadFrom gives back empty strings rather
			// than null.
			XmlElement el = Fragment.Replace(doc, "EmailSettings");
			el.SetAttribute("SMTPServer", _settings.SMTPServer ?? "");
			el.SetAttribute("Port", _settings.Port.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("SMTPAccountName", _settings.SMTPAccountName ?? "");
			el.SetAttribute("SMTPAccountPassword", _settings.SMTPAccountPassword ?? "");
		}
	}

	/// <summary>&lt;Configuration SetupMode IntendedSetupMode LastSettingsSaveTime SageSecurityUpgraded/&gt;.</summary>
	public class ConfigurationSettings : IXmlDocumentPersist
	{
		public bool SetupMode { get; set; }
		public bool IntendedSetupMode { get; set; }
		public long LastSettingsSaveTime { get; set; }
		public bool SageSecurityUpgraded { get; set; }

		public void LoadFrom(XmlDocument doc)
		{
			XmlElement el = Fragment.Get(doc, "Configuration");
			// Only the exact lowercase "true" counts, which is what SaveTo writes; "True" or "1"
			// load as false.
			SetupMode = el.GetAttribute("SetupMode") == "true";
			// When the attribute is absent, IntendedSetupMode copies SetupMode: SetupMode="true"
			// with no IntendedSetupMode loads both as true.
			IntendedSetupMode = el.HasAttribute("IntendedSetupMode") ? el.GetAttribute("IntendedSetupMode") == "true" : SetupMode;
			long ticks;
			// A missing value, or one that is not an invariant integer, loads as 0.
			LastSettingsSaveTime = long.TryParse(el.GetAttribute("LastSettingsSaveTime"), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks) ? ticks : 0;
			SageSecurityUpgraded = el.GetAttribute("SageSecurityUpgraded") == "true";
		}

		public XmlNode GetFragment(XmlDocument doc)
		{
			return Fragment.Get(doc, "Configuration");
		}

		public void SaveTo(XmlDocument doc)
		{
			XmlElement el = Fragment.Replace(doc, "Configuration");
			el.SetAttribute("SetupMode", SetupMode ? "true" : "false");
			el.SetAttribute("IntendedSetupMode", IntendedSetupMode ? "true" : "false");
			el.SetAttribute("LastSettingsSaveTime", LastSettingsSaveTime.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("SageSecurityUpgraded", SageSecurityUpgraded ? "true" : "false");
		}
	}
}
