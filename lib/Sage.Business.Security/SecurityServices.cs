namespace Sage.Business.Security
{
	/// <summary>Security service calls: a privilege-escalation licence is in force from its invoke to its expire.</summary>
	public static class SecurityServices
	{
		public static void InvokePrivilegeEscalationLicense(string license)
		{
			Sage.AOF.ISession session = SecuritySetup.RetrieveSession();
			ActivityServices.Store(session).InvokePrivilegeEscalationLicense(license, (string)session.GetObject("UserName"));
		}

		public static void ExpirePrivilegeEscalationLicense(string license)
		{
			Sage.AOF.ISession session = SecuritySetup.RetrieveSession();
			ActivityServices.Store(session).ExpirePrivilegeEscalationLicense(license, (string)session.GetObject("UserName"));
		}
	}
}
