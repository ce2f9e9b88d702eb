using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sage.Configuration;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	public static class CloudUtility
	{
		/// <summary>Adds an exception (and its inner exceptions) as an error for the cloud, with the context it happened in.</summary>
		public static void FormatExceptionText(Exception ex, string context, ref List<ErrorInformation> errors, ref List<string> warnings)
		{
			string prefix = string.IsNullOrEmpty(context) ? "" : context + ": ";
			for (Exception e = ex; e != null; e = e.InnerException)
			{
				errors.Add(new ErrorInformation(prefix + e.GetType().Name + ": " + e.Message, prefix + e.Message));
				prefix = "Inner exception: ";
			}
		}

		/// <summary>Loads an assembly the plug-in needs from the product's shared folder.</summary>
		public static Assembly AssemblyResolveHandler(object sender, ResolveEventArgs e)
		{
			string name = new AssemblyName(e.Name).Name;
			string path = Path.Combine(PathRegistrar.ResolveUrl("tspath://shared"), name + ".dll");
			return name.EndsWith("resources") || !File.Exists(path) ? null : Assembly.LoadFrom(path);
		}
	}
}
