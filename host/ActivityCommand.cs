using System;
using System.Data;
using System.Linq;
using Sage.ActivitySecurity.MINOVIO;
using Sage.Business.AOF;
using Sage.Business.Security;

namespace BackEndHost
{
	/// <summary>
	/// The legacy upgrade program's part (a COM client of Sage.MINOVIO.Security.UpgradeHelper.v1):
	/// activity &lt;securityStore&gt; &lt;securityId|""&gt; &lt;dataFilePath&gt; &lt;company&gt; &lt;role&gt; &lt;escalate&gt;
	/// points this machine's system connection (SAGE_SECURITY_STORE) at the store folder, creates the helper,
	/// calls CreateActivity through its dispatch interface, prints the activity name it returns, then that activity
	/// as the store holds it.
	/// </summary>
	public static class ActivityCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length != 6)
				throw new ArgumentException("activity <securityStore> <securityId|\"\"> <dataFilePath> <company> <role> <escalate:true|false>");
			Environment.SetEnvironmentVariable(SessionFactoryLoader.StoreSetting, args[0]);
			IUpgradeHelper helper = new UpgradeHelper();
			string name = helper.CreateActivity(args[1], args[2], args[3], args[4], bool.Parse(args[5]));
			Console.WriteLine(name);
			ActivityServices activity = UpgradeHelper.GetSecurityActivity(name);
			Console.WriteLine("description=" + activity.CachedActivity.Description);
			Console.WriteLine("roles=" + string.Join(",", activity.CachedActivityRoles.Rows.Cast<DataRow>().Select(r => r[RoleClass.RoleIdentifierName])));
			return 0;
		}
	}
}
