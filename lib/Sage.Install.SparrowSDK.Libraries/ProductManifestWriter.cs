/*
 * Each public method loads the manifest afresh and finds the Suite by Name and Version, then a
 * child by Name. It then reads an attribute, or sets attributes and saves the whole document. The
 * update methods create a missing Suite or child on the way; the read method creates nothing and
 * returns false. No document is kept between calls.
 */
using System;
using System.Xml;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>
	/// Reads and updates the ProductManifest.xml (StdLib.GetProductManifestPath()), which records the
	/// installed versions per suite:
	/// &lt;ProductManifest&gt;&lt;Suite Name="" Version=""&gt;&lt;Product Name="" ManifestVersion="" Version=""/&gt;
	/// &lt;SIMManagedProduct Name="" Version=""/&gt;&lt;Application Name="" PatchVersion=""/&gt;&lt;/Suite&gt;&lt;/ProductManifest&gt;
	/// </summary>
	public static class ProductManifestWriter
	{
		/// <summary>True when the product's recorded version contains mustContain.</summary>
		public static bool DoesApplicationVersionMeetRequirements(string suiteName, string suiteVersion, string productName, string mustContain)
		{
			XmlDocument doc = Load();
			XmlElement product = Find(Suite(doc, suiteName, suiteVersion, false), "Product", productName, false);
			// Contains is an ordinal substring test, so mustContain "16.1" also matches version
			// "16.10.2", and an empty mustContain accepts any recorded product.
			return (product != null && product.GetAttribute("Version").Contains(mustContain));
		}

		public static void UpdateSIMVersion(string suiteName, string suiteVersion, string simProductName, string simProductVersion)
		{
			XmlDocument doc = Load();
			Find(Suite(doc, suiteName, suiteVersion, true), "SIMManagedProduct", simProductName, true).SetAttribute("Version", simProductVersion);
			doc.Save(StdLib.GetProductManifestPath());
		}

		public static void UpdateManifest(string suiteName, string suiteVersion, string productName, string manifestVersion, string productVersion)
		{
			XmlDocument doc = Load();
			XmlElement product = Find(Suite(doc, suiteName, suiteVersion, true), "Product", productName, true);
			product.SetAttribute("ManifestVersion", manifestVersion);
			product.SetAttribute("Version", productVersion);
			doc.Save(StdLib.GetProductManifestPath());
		}

		/// <summary>Records the patch version against each of a comma list of applications.</summary>
		public static void UpdateManifest(string suiteName, string suiteVersion, string patchVersion, string associatedApplications)
		{
			XmlDocument doc = Load();
			XmlElement suite = Suite(doc, suiteName, suiteVersion, true);
			// For "Estimating, Accounting," the names are trimmed and PatchVersion is set on
			// Estimating and Accounting; the empty last entry is skipped. Null gives no
			// applications, but the Suite is still created and saved.
			foreach (string application in (associatedApplications ?? "").Split(','))
			{
				if (application.Trim() != "")
					Find(suite, "Application", application.Trim(), true).SetAttribute("PatchVersion", patchVersion);
			}
			doc.Save(StdLib.GetProductManifestPath());
		}

		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			// GetProductManifestPath gives "" when no manifest is set or found, and loading ""
			// throws, so every method fails before changing anything.
			doc.Load(StdLib.GetProductManifestPath());
			return (doc);
		}

		private static XmlElement Suite(XmlDocument doc, string name, string version, bool create)
		{
			foreach (XmlElement suite in doc.DocumentElement.SelectNodes("Suite"))
			{
				// Suite matching is exact and case-sensitive on both attributes, unlike the
				// case-insensitive Name match in Find.
				if (suite.GetAttribute("Name") == name && suite.GetAttribute("Version") == version)
					return (suite);
			}
			if (!create)
				return (null);
			XmlElement added = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("Suite"));
			added.SetAttribute("Name", name);
			added.SetAttribute("Version", version);
			return (added);
		}

		private static XmlElement Find(XmlElement parent, string element, string name, bool create)
		{
			// A null parent comes from Suite with create false. This lets the read path end in
			// null without a separate check.
			if (parent == null)
				return (null);
			foreach (XmlElement child in parent.SelectNodes(element))
			{
				if (String.Compare(child.GetAttribute("Name"), name, true) == 0)
					return (child);
			}
			if (!create)
				return (null);
			XmlElement added = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(element));
			added.SetAttribute("Name", name);
			return (added);
		}
	}
}
