// Stand-in for the SIM host's product-manifest reader: the installed version of a suite's managed
// product, read from the ProductManifest.xml the SIM_PRODUCT_MANIFEST setting (an environment variable)
// names, else ProductManifest.xml beside the program:
// <ProductManifest><Suite Name="Timberline Office" Version="9.8"><Product Key="SIMManagedProducts.Accounting" Version="9.8.1" /></Suite></ProductManifest>
// Its callers ask for the suite version of the assembly that holds this class: BackEnd.dll is 9.8.0.0
// (001's StoredProcedures.cs sets it), so the suite version asked for is "9.8".
using System;
using System.IO;
using System.Xml;

namespace Sage.Sim.Shared.ManagedProducts
{
	public class ProductManifestLite
	{
		/// <summary>The installed version of the product, or "" when the manifest lists none for that suite and version.</summary>
		public string GetSIMManagedProductVersion(string suiteName, string suiteVersion, string key)
		{
			string file = Environment.GetEnvironmentVariable("SIM_PRODUCT_MANIFEST");
			XmlDocument manifest = new XmlDocument();
			manifest.Load(string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductManifest.xml") : file);
			foreach (XmlElement suite in manifest.SelectNodes("/ProductManifest/Suite"))
				if (suite.GetAttribute("Name") == suiteName && suite.GetAttribute("Version") == suiteVersion)
					foreach (XmlElement product in suite.SelectNodes("Product"))
						if (product.GetAttribute("Key") == key)
							return product.GetAttribute("Version");
			return string.Empty;
		}
	}
}
