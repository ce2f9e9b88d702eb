/*
 * Reads every row of the current company's vendor master table into Vendor entities.
 */
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>The Accounts Payable vendors of the current company.</summary>
	public static class APVendorListProvider
	{
		public static Vendor[] GetVendors()
		{
			// Absent or null columns give null properties.
			return CompanyTables.Read("APM_MASTER_VENDOR", r => new Vendor { UniqueIdentifier = r.Text("VENDOR"), Name = r.Text("NAME"), Phone = r.Text("PHONE") });
		}
	}
}
