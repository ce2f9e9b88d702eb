using Sage.AOF;
using Sage.MINOVIO.Security.Upgrade;

namespace Sage.Business.Security
{
	/// <summary>The security layer's session: the application's global one, else a new one (018's SessionHelper).</summary>
	public static class SecuritySetup
	{
		public static ISession RetrieveSession()
		{
			return SessionHelper.RetrieveSession();
		}
	}
}
