using System;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>A program the patch stops before it deploys and starts again afterwards.</summary>
	[Serializable()]
	public class Process
	{
		public string Name = "";
		public string Key = "";
		public string Product = "";
		public string AppliesToConfigurations = "";
		public string FileName = "";
		public string Arguments = "";
		public bool Stop;
		public bool ReStart;

		/// <summary>Ends every running process called Name.</summary>
		public void StopProcesses()
		{
			foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcessesByName(Name))
			{
				proc.Kill();
				proc.WaitForExit();
			}
		}

		/// <summary>Starts FileName with Arguments (variables expanded) unless it already runs.</summary>
		public void StartProcesses()
		{
			if (System.Diagnostics.Process.GetProcessesByName(Name).Length == 0)
			{
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(StrMan.ExpVar(FileName), StrMan.ExpandVariables(Arguments));
				psi.UseShellExecute = false;
				System.Diagnostics.Process.Start(psi);
			}
		}
	}
}
