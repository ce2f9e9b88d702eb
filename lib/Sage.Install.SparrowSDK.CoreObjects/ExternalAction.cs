using System;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>A program the patch runs at a stage; its exit code is the result.</summary>
	[Serializable()]
	public class ExternalAction
	{
		public string Name = "";
		public string Key = "";
		public string AppliesToConfigurations = "";
		public string FileName = "";
		public string Arguments = "";

		/// <summary>Runs FileName with Arguments (variables expanded) and waits for it; -1 when it cannot start.</summary>
		public int Launch()
		{
			System.Diagnostics.Process proc = new System.Diagnostics.Process();
			proc.StartInfo.FileName = StrMan.ExpVar(FileName);
			proc.StartInfo.Arguments = StrMan.ExpandVariables(Arguments);
			proc.StartInfo.UseShellExecute = false;
			try
			{
				proc.Start();
			}
			catch (System.ComponentModel.Win32Exception)
			{
				return (-1);
			}
			proc.WaitForExit();
			return (proc.ExitCode);
		}
	}
}
