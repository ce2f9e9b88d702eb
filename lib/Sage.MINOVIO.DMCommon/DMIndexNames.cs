using System.Collections.Generic;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>Names of the DM system indexes.</summary>
	public static class DMIndexNames
	{
		public const string APVendor = "TS_AP_Vendor";
		public const string APInvoice = "TS_AP_Invoice";

		/// <summary>The indexes the routing workflow writes on a document.</summary>
		public static List<string> GetRoutingIndexes()
		{
			return new List<string>
			{
				"TS_DM_RoutingListName", "TS_DM_RouteStatus", "TS_DM_DocumentStatus", "TS_DM_RouteTrackingId",
				"TS_DM_Sender", "TS_DM_SenderId", "TS_DM_Recipient", "TS_DM_RecipientId",
				"TS_DM_RecipientNeedToRespond", "TS_DM_RecipientNeedToRespondId", "TS_DM_FinalOwner", "TS_DM_FinalOwnerId",
				"TS_DM_DueDate", "TS_DM_ExpirationDate", "TS_DM_RoutingListEndDate"
			};
		}
	}
}
