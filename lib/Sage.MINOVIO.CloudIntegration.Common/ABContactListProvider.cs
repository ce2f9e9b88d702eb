using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>The Address Book contacts of the current company: people and the companies they work for.</summary>
	public static class ABContactListProvider
	{
		public static void GetContacts(out PersonContact[] persons, out CompanyContact[] companies)
		{
			companies = CompanyTables.Read("ABM_MASTER_COMPANY", r => new CompanyContact { UniqueIdentifier = r.Text("COMPANY"), Name = r.Text("NAME") });
			persons = CompanyTables.Read("ABM_MASTER_PERSON", r => new PersonContact { UniqueIdentifier = r.Text("PERSON"), CompanyUniqueIdentifier = r.Text("COMPANY"), Name = r.Text("NAME"), Email = r.Text("EMAIL") });
		}
	}
}
