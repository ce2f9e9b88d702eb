using System;
using System.IO;

namespace BackEnd.Tests
{
	/// <summary>Runs a BackEndHost command in this process and keeps what it printed.</summary>
	public static class HostRun
	{
		private static readonly object console = new object();

		public static string Run(params string[] args)
		{
			// Console.Out and Console.Error are process-wide, so runs are serialized; two tests
			// capturing at once would take each other's output.
			lock (console)
			{
				TextWriter output = Console.Out, error = Console.Error;
				StringWriter captured = new StringWriter();
				Console.SetOut(captured);
				Console.SetError(captured);
				try
				{
					int code = BackEndHost.Program.Main(args);
					// A nonzero exit code is appended as "exit N", so a test checks the output and
					// the code in one string.
					return captured.ToString().Replace("\r\n", "\n") + (code == 0 ? "" : "exit " + code + "\n");
				}
				finally
				{
					Console.SetOut(output);
					Console.SetError(error);
				}
			}
		}

		/// <summary>A fresh copy of a data folder under tests/data, for a test that writes to it.</summary>
		public static string CopyData(string name)
		{
			string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
			string target = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
			return target;
		}
	}
}
