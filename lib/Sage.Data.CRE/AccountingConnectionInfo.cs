namespace Sage.Data.CRE
{
	/// <summary>The connection to the accounting (company) data a session works on, and the Timberline user it works as.</summary>
	public class AccountingConnectionInfo
	{
		public string UserId { get; set; }
	}
}
