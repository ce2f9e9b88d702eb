using System;
using System.IO;

namespace Sage.Configuration
{
	/// <summary>
	/// Resolves the product's registered paths ("specialpath://librarymanager.SharedConfigLocation/...",
	/// "tspath://shared", ...) to files and folders. Each registered location is a folder under one root:
	/// &lt;root&gt;/&lt;scheme&gt;/&lt;location&gt;/&lt;rest of the url&gt;. The root is the SAGE_PATH_ROOT setting
	/// (an environment variable), else the Paths folder beside the program.
	/// </summary>
	public static class PathRegistrar
	{
		public static string ResolveUrl(string url)
		{
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			if (scheme <= 0)
				return url;
			string root = Environment.GetEnvironmentVariable("SAGE_PATH_ROOT");
			if (string.IsNullOrEmpty(root))
				root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Paths");
			string path = Path.Combine(root, url.Substring(0, scheme));
			foreach (string part in url.Substring(scheme + 3).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				path = Path.Combine(path, part);
			return path;
		}
	}
}
