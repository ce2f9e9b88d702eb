// Stand-in for the .NET Framework folder that PatchEngine takes NGen.exe from: Mono's has no NGen.exe,
// so the runtime directory is WinTools beside the installer, which holds the NGen.exe and regsvr32.exe
// stand-ins. It takes the place of System.Runtime.InteropServices.RuntimeEnvironment in PatchEngine.exe only.
using System;
using System.IO;
using System.Reflection;

namespace System.Runtime.InteropServices
{
	internal static class RuntimeEnvironment
	{
		public static string GetRuntimeDirectory()
		{
			return (Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "WinTools") + Path.DirectorySeparatorChar);
		}
	}
}
