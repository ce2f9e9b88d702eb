// Stand-in for System.EnterpriseServices.Internal.Publish (Mono's throws): GacInstall copies the
// assembly into Machine/GAC, RegisterAssembly records it in Machine/RegAsm, as regasm /codebase would.
using System;
using System.IO;
using System.Reflection;
using Stubs.Installer;

namespace System.EnterpriseServices.Internal
{
	public class Publish
	{
		public void GacInstall(string AssemblyPath)
		{
			AssemblyName name = AssemblyName.GetAssemblyName(AssemblyPath);
			// Keyed by file name alone, so a later version with the same file name replaces the
			// earlier one, unlike the GAC, which keeps versions side by side.
			File.Copy(AssemblyPath, Path.Combine(Machine.Folder("GAC"), Path.GetFileName(AssemblyPath)), true);
			Machine.Log("GAC install " + name.FullName);
		}

		public void RegisterAssembly(string AssemblyPath)
		{
			AssemblyName name = AssemblyName.GetAssemblyName(AssemblyPath);
			Machine.SetState("RegAsm", name.Name, AssemblyPath, "registered assembly " + name.FullName + " at " + AssemblyPath);
		}
	}
}
