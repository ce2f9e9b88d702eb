namespace Sage.Data.CRE
{
	/// <summary>The accounting connection of the running session: the client sets it when it connects to a company.</summary>
	public static class CurrentConnectionInfo
	{
		private static AccountingConnectionInfo _accountingInfo;

		public static void SetAccountingInfo(AccountingConnectionInfo info)
		{
			_accountingInfo = info;
		}

		/// <summary>The current accounting connection, or null when none is open.</summary>
		public static object GetAccountingInfo()
		{
			return _accountingInfo;
		}
	}
}
