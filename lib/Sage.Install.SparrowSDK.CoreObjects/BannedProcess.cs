using System;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>A program that must not run while the patch is applied.</summary>
	[Serializable()]
	public class BannedProcess
	{
		public string Name = "";
		public BANNED_PROC_HANDLING Handling = BANNED_PROC_HANDLING.DEFAULT;

		public bool IsRunning()
		{
			return (System.Diagnostics.Process.GetProcessesByName(Name).Length > 0);
		}

		public BANNED_PROC_HANDLING GetHandlingType()
		{
			return (Handling);
		}
	}
}
