// Where the stand-ins of the DM remote services keep their state (availability, reference counts, routing persistence,
// security syncs): the DM_SERVICE_FOLDER setting, else DMServices under the local application data.
using System;
using System.IO;

namespace Stubs.DMServices
{
	public static class ServiceFolder
	{
		private static string _path;

		public static string Path
		{
			get
			{
				return _path ?? Environment.GetEnvironmentVariable("DM_SERVICE_FOLDER")
					?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DMServices");
			}
			set { _path = value; }
		}

		public static string File(string name)
		{
			Directory.CreateDirectory(Path);
			return System.IO.Path.Combine(Path, name);
		}
	}
}
