using System;
using System.IO;

namespace Sage.IO
{
	/// <summary>Path helpers for server and data-folder locations (UNC shares and local drives).</summary>
	public static class PathUtils
	{
		public static void AddTrailingSeparator(ref string path)
		{
			if (!path.EndsWith(@"\") && !path.EndsWith("/"))
				path += Path.DirectorySeparatorChar;
		}

		public static string Combine(string path1, string path2)
		{
			return Path.Combine(path1, path2);
		}

		/// <summary>True for \\server\share\..., false for c:\x\ or a relative path.</summary>
		public static bool IsPathUNC(string path)
		{
			return path != null && path.StartsWith(@"\\");
		}

		/// <summary>True when the text is a non-empty path with no character a path can't hold.</summary>
		public static bool IsPath(string path)
		{
			return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
		}

		/// <summary>The server of a UNC path; this machine for a local path.</summary>
		public static string ServerNameFromPath(string path)
		{
			if (!IsPathUNC(path))
				return Environment.MachineName;
			string server = path.Substring(2);
			int end = server.IndexOfAny(new[] { '\\', '/' });
			return end < 0 ? server : server.Substring(0, end);
		}

		/// <summary>True for a path on a drive of this machine: not a UNC path, not a mapped network drive (a SUBST drive is not told apart from the drive it stands for).</summary>
		public static bool PathIsToNonSubstAndNonMappedDrive(string path)
		{
			if (IsPathUNC(path) || !Path.IsPathRooted(path))
				return false;
			return new DriveInfo(Path.GetPathRoot(path)).DriveType != DriveType.Network;
		}
	}
}
