/*
 * Returns an ISession for security upgrade work, preferring the one stored globally in a
 * WorkingSet and otherwise falling back to SessionFactoryLoader.
 */
using System;
using Sage.AOF;
using Sage.Business.AOF;

namespace Sage.MINOVIO.Security.Upgrade
{
	public static class SessionHelper
	{
		public static ISession RetrieveSession()
		{
			WorkingSet ws = new WorkingSet();
			return RetrieveSession(ws);
		}

		public static ISession RetrieveSession(WorkingSet ws)
		{
			ISession session = null;
			if (ws.Contains(Constants.Session, WorkingSetScope.Global))
			{
				session = ws.GetValue(Constants.Session, WorkingSetScope.Global) as ISession;
			}

			// A stored session that has no SystemConnection object is not reused.
			if(session != null && session.GetObject("SystemConnection") != null)
				return session;

			return SessionFactoryLoader.GetSession();
		}
	}
}
