// Stand-in for IIS's application pools (there is no IIS here): a pool is a file Machine/AppPools/<name>
// holding Started or Stopped; stopping or starting a pool that isn't there fails, as it does in IIS.
using System;

namespace Stubs.Installer
{
	public static class IISAppPools
	{
		public static void Stop(string name)
		{
			Check(name);
			Machine.SetState("AppPools", name, "Stopped", "application pool " + name + " stopped");
		}

		public static void Start(string name)
		{
			Check(name);
			Machine.SetState("AppPools", name, "Started", "application pool " + name + " started");
		}

		private static void Check(string name)
		{
			if (Machine.State("AppPools", name) == null)
				throw new InvalidOperationException("IIS has no application pool " + name + ".");
		}
	}
}
