using System;

namespace Sage.Data.CRE.Connect
{
	/// <summary>The process's current Sage 300 CRE session, made current by whoever signs in.</summary>
	public static class CRESessionFactory
	{
		private static CRESession current;

		public static CRESession GetCRESession()
		{
			if (current == null)
				throw new InvalidOperationException("No Sage 300 CRE session is open");
			return current;
		}

		public static void SetCRESession(CRESession session)
		{
			current = session;
		}
	}
}
