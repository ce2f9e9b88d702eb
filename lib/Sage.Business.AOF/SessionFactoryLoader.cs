using System;
using Sage.AOF;

namespace Sage.Business.AOF
{
	/// <summary>
	/// Opens a session on this machine's Sage system: its "SystemConnection" is the security store the
	/// SAGE_SECURITY_STORE setting names, its "UserName" the signed-in user.
	/// </summary>
	public static class SessionFactoryLoader
	{
		public const string StoreSetting = "SAGE_SECURITY_STORE";

		public static ISession GetSession()
		{
			string store = Environment.GetEnvironmentVariable(StoreSetting);
			if (String.IsNullOrEmpty(store))
				throw new InvalidOperationException("No system connection: " + StoreSetting + " names no security store");
			Session session = new Session();
			session.AddObject("SystemConnection", store);
			session.AddObject("UserName", Environment.UserName);
			return session;
		}
	}
}
