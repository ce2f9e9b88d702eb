// Stand-ins for the DM client's service locator, the remote-services availability check and the reference-count service
// (Sage.MINOVIO.DMCommon.ClientLocator, RemoteAvailabilityHelper, Sage.Messaging.RefCountClientProxy). Availability and
// counts are files in the service folder: ServicesAvailable.txt ("true"/"false"; absent = available) and RefCount.<name>.txt.
using System;
using System.Globalization;
using System.IO;
using Stubs.DMServices;

namespace Sage.MINOVIO.DMCommon
{
	public static class ClientLocator
	{
		/// <summary>Whether DM runs as a demo installation (the DM_DEMO_MODE setting).</summary>
		public static bool IsDemoMode
		{
			get { return String.Equals(Environment.GetEnvironmentVariable("DM_DEMO_MODE"), "true", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>How long a client's lease on a remote object lasts.</summary>
		public static TimeSpan LeaseInterval
		{
			get { return TimeSpan.FromMinutes(5); }
		}
	}

	public static class RemoteAvailabilityHelper
	{
		public static bool AreServicesAvailable()
		{
			string file = ServiceFolder.File("ServicesAvailable.txt");
			return !File.Exists(file) || File.ReadAllText(file).Trim() != "false";
		}

		public static void SetServicesAvailable(bool available)
		{
			File.WriteAllText(ServiceFolder.File("ServicesAvailable.txt"), available ? "true" : "false");
		}
	}
}

namespace Sage.Messaging
{
	/// <summary>A client of the reference-count service: how many holders a named reference has.</summary>
	public class RefCountClientProxy : IDisposable
	{
		private readonly string _name;

		public RefCountClientProxy(TimeSpan leaseInterval, string name)
		{
			_name = name;
		}

		public int Count
		{
			get { return Read(_name); }
		}

		/// <summary>A holder takes the reference (e.g. the DM settings task opens).</summary>
		public static void AddRef(string name)
		{
			File.WriteAllText(FileFor(name), (Read(name) + 1).ToString(CultureInfo.InvariantCulture));
		}

		public static void Release(string name)
		{
			File.WriteAllText(FileFor(name), Math.Max(0, Read(name) - 1).ToString(CultureInfo.InvariantCulture));
		}

		public void Dispose()
		{
			// the proxy itself holds no reference
		}

		private static string FileFor(string name)
		{
			return ServiceFolder.File("RefCount." + name + ".txt");
		}

		private static int Read(string name)
		{
			return File.Exists(FileFor(name)) ? int.Parse(File.ReadAllText(FileFor(name)).Trim(), CultureInfo.InvariantCulture) : 0;
		}
	}
}
