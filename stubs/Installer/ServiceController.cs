// Stand-in for the Windows service control manager as System.ServiceProcess shows it (Mono's
// ServiceController throws): an installed service is a file Machine/Services/<name> holding its status.
// ServiceControlManager creates and deletes services, as `sc create` and `sc delete` do.
using System;
using Stubs.Installer;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1, StartPending = 2, StopPending = 3, Running = 4, ContinuePending = 5, PausePending = 6, Paused = 7
	}

	public class TimeoutException : SystemException
	{
		public TimeoutException(string message) : base(message) { }
	}

	public class ServiceController
	{
		private readonly string name;

		public ServiceController(string name)
		{
			this.name = name;
		}

		public ServiceControllerStatus Status
		{
			get
			{
				string state = Machine.State("Services", name);
				if (state == null)
					throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
				return ((ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), state));
			}
		}

		public void Start()
		{
			if (Status != ServiceControllerStatus.Running)
				Machine.SetState("Services", name, "Running", "service " + name + " started");
		}

		public void Stop()
		{
			if (Status != ServiceControllerStatus.Stopped)
				Machine.SetState("Services", name, "Stopped", "service " + name + " stopped");
		}

		/// <summary>
		/// The timeout is ignored and the status is checked once, while the real WaitForStatus
		/// polls until the status matches or the timeout passes.
		/// </summary>
		public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
		{
			if (Status != desiredStatus)
				throw new TimeoutException("Time out has expired and the operation has not been completed.");
		}
	}
}

namespace Stubs.Installer
{
	public static class ServiceControlManager
	{
		public static void Create(string name)
		{
			if (Machine.State("Services", name) == null)
				Machine.SetState("Services", name, "Stopped", "service " + name + " installed");
		}

		public static void Delete(string name)
		{
			if (Machine.State("Services", name) == null)
				throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
			Machine.SetState("Services", name, null, "service " + name + " uninstalled");
		}
	}
}
