using System;
using System.IO;

namespace Sage.Configuration
{
	/// <summary>Resolves tspath:// URLs of the product's folders; tspath://shared is the folder of the product's shared assemblies.</summary>
	public static class PathRegistrar
	{
		public static string ResolveUrl(string url)
		{
			const string scheme = "tspath://";
			if (url == null || !url.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
				return url;
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url.Substring(scheme.Length));
		}
	}
}
