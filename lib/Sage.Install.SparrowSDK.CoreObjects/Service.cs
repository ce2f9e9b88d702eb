/*
 * Wraps one Windows service by Name. Start and stop act only when the service is not already in
 * the target state, then wait up to 30 seconds. Uninstall stops the service before deleting it.
 */
using System;
using System.ServiceProcess;
using Stubs.Installer;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>A Windows service the patch stops, restarts or reinstalls.</summary>
	[Serializable()]
	public class Service
	{
		public string Name = "";
		public string Key = "";
		public string Product = "";
		public string AppliesToConfigurations = "";
		public bool Stop;
		public bool Restart;
		public bool UnInstall;
		public bool ReInstall;

		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

		public void StopService()
		{
			ServiceController sc = new ServiceController(Name);
			if (sc.Status != ServiceControllerStatus.Stopped)
			{
				sc.Stop();
				// WaitForStatus throws System.ServiceProcess.TimeoutException if Stopped isn't
				// reached within Timeout.
				sc.WaitForStatus(ServiceControllerStatus.Stopped, Timeout);
			}
		}

		public void StartService()
		{
			ServiceController sc = new ServiceController(Name);
			if (sc.Status != ServiceControllerStatus.Running)
			{
				sc.Start();
				sc.WaitForStatus(ServiceControllerStatus.Running, Timeout);
			}
		}

		public void Uninstall()
		{
			StopService();
			ServiceControlManager.Delete(Name);
		}

		public void Install()
		{
			ServiceControlManager.Create(Name);
		}
	}
}
