using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>File helpers of the installer kit.</summary>
	public static class StdLib
	{
		/// <summary>Copies a file into a folder (made when missing) under its own name, overwriting.</summary>
		public static void CopyFile(string sourceFile, string destinationFolder)
		{
			Directory.CreateDirectory(destinationFolder);
			string target = Path.Combine(destinationFolder, Path.GetFileName(sourceFile));
			if (File.Exists(target))
				File.SetAttributes(target, FileAttributes.Normal);
			File.Copy(sourceFile, target, true);
		}

		/// <summary>The file version as major.minor.build.private (0.0.0.0 for a file without one).</summary>
		public static string GetVersionInfoAsString(string file)
		{
			FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);
			return (new Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart).ToString());
		}

		/// <summary>The ProductManifest.xml the Timberline registry settings name, or "" when there is none.</summary>
		public static string GetProductManifestPath()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(tsRegistryAnalyzer.GENERAL_KEY))
			{
				string path = key == null ? null : key.GetValue("ProductManifest Path") as string;
				return (path != null && File.Exists(path) ? path : "");
			}
		}

		public static bool DoFilesMatch(string file1, string file2)
		{
			byte[] a = File.ReadAllBytes(file1), b = File.ReadAllBytes(file2);
			if (a.Length != b.Length)
				return (false);
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
					return (false);
			}
			return (true);
		}

		public static void CleanFolderByExtension(string folder, string pattern)
		{
			foreach (string file in Directory.GetFiles(folder, pattern))
				File.Delete(file);
		}

		/// <summary>Opens a page (the XML log) in the browser.</summary>
		public static void LaunchWebPage(string url)
		{
			System.Diagnostics.Process.Start(url);
		}
	}
}
