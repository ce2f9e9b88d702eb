using System;
using Stubs.Installer;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>An IIS application pool the patch stops while it deploys and starts again.</summary>
	[Serializable()]
	public class IISApplicationPool
	{
		public string Name = "";
		public string Key = "";
		public string AppliesToConfigurations = "";
		public bool Stop;
		public bool Restart;

		public void StopIISApplicationPool()
		{
			IISAppPools.Stop(Name);
		}

		public void StartIISApplicationPool()
		{
			IISAppPools.Start(Name);
		}
	}
}
