/*
 * Extracts a named embedded resource of a given assembly to a file. An existing file is skipped
 * unless overwrite is true.
 */
using System;
using System.IO;
using System.Reflection;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>Writes a resource embedded in the installer out to a file.</summary>
	public static class EmbeddedResourceDeployer
	{
		public static void DeployFile(Assembly assembly, string resourceName, string targetFile, bool overwrite)
		{
			if (File.Exists(targetFile) && !overwrite)
				return;
			using (Stream resource = assembly.GetManifestResourceStream(resourceName))
			{
				if (resource == null)
					throw new FileNotFoundException("The installer holds no resource " + resourceName, resourceName);
				// The folder is made only after the resource is found, so a missing resource
				// leaves no empty folder.
				Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
				using (FileStream file = File.Create(targetFile))
				{ resource.CopyTo(file); }
			}
		}
	}
}
