// Stand-ins for the DM settings stores: the remote settings service (RemoteSettingsXmlPersist) and the DocuVault's
// settings storage (CypressSettingsXmlPersist). Both keep the settings files under the settings folder
// (XmlFilePersistBase); a save asked to go to the DocuVault also writes the XML as the vault's settings
// (the global vault for the remote service, DocuVaultName for the Cypress store).
using System;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMInterfaces;
using Stubs.DocuVault;

namespace Sage.MINOVIO.DMData
{
	public class RemoteSettingsXmlPersist : XmlFilePersistBase
	{
		public bool PersistToDocuVault { get; set; }

		public override DateTime Save(IXmlFileSpec spec, string xml)
		{
			DateTime saved = base.Save(spec, xml);
			if (PersistToDocuVault)
				CypressVault.Update(Locator.DocuVaultName, d => d.Settings = xml);
			return saved;
		}
	}

	public class CypressSettingsXmlPersist : XmlFilePersistBase
	{
		public IConfigureDVMediator ConfigDVMediator { get; set; }
		public string DocuVaultName { get; set; }
		/// <summary>"true" to store the settings in the vault too.</summary>
		public string PersistToDocuvault { get; set; }
		/// <summary>"true" when the vault needs the settings XML itself (not only its separate values).</summary>
		public string PersistDmSettingsXml { get; set; }

		public override DateTime Save(IXmlFileSpec spec, string xml)
		{
			DateTime saved = base.Save(spec, xml);
			if (PersistToDocuvault == "true" || PersistDmSettingsXml == "true")
				CypressVault.Update(DocuVaultName, d => d.Settings = xml);
			return saved;
		}
	}
}
