// Stand-in for the Windows machine the installer acts on, where this one can't act (services, IIS,
// GAC, COM, NGen): its state is a folder, $SPARROW_MACHINE or "Machine" beside the installer, with one
// sub-folder per kind of thing (Services/<name> holds a service's state) and machine.log, a line for each
// change made.
using System;
using System.IO;
using System.Reflection;

namespace Stubs.Installer
{
	public static class Machine
	{
		public static string Folder(string kind)
		{
			string root = Environment.GetEnvironmentVariable("SPARROW_MACHINE");
			if (String.IsNullOrEmpty(root))
				root = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Machine");
			string folder = Path.Combine(root, kind);
			Directory.CreateDirectory(folder);
			return (folder);
		}

		public static void Log(string change)
		{
			File.AppendAllText(Path.Combine(Folder(""), "machine.log"), DateTime.Now.ToString("s") + "  " + change + Environment.NewLine);
		}

		/// <summary>The state recorded for a thing (null when there is none), e.g. State("Services", "W3SVC").</summary>
		public static string State(string kind, string name)
		{
			string file = Path.Combine(Folder(kind), name);
			return (File.Exists(file) ? File.ReadAllText(file).Trim() : null);
		}

		/// <summary>Records a thing's state (null removes it) and logs the change.</summary>
		public static void SetState(string kind, string name, string state, string change)
		{
			string file = Path.Combine(Folder(kind), name);
			if (state == null)
				File.Delete(file);
			else
				File.WriteAllText(file, state);
			Log(change);
		}
	}
}
