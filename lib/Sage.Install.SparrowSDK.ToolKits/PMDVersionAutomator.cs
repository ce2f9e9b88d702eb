using System;
using System.IO;
using System.Reflection;
using Sage.Install.SparrowSDK.CoreObjects;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.ToolKits
{
	/// <summary>
	/// Writes the version requirements of a patch manifest (PMD) from the files themselves: it reads
	/// SourcePMD and writes SecondaryPMD with each file's MinVersion and/or MaxVersion set.
	/// SourceUpdateFolder holds the files of the release the patch applies to, SecondaryUpdateFolder
	/// the patch's own files, both laid out like an updates folder (&lt;BackupFolder&gt;/&lt;SourceFile&gt;).
	/// VersioningAction: MinVersion (from the source folder), MaxVersion (from the secondary folder) or
	/// MinMaxVersion (both). VersioningMethod: FileVersion or AssemblyVersion. A file missing from a
	/// folder keeps what the PMD said.
	/// </summary>
	public class PMDVersionAutomator
	{
		public bool Apply;
		public string VersioningAction = "MinMaxVersion";
		public string VersioningMethod = "FileVersion";
		public string SourcePMD = "";
		public string SecondaryPMD = "";
		public string SourceUpdateFolder = "";
		public string SecondaryUpdateFolder = "";

		public bool Execute()
		{
			try
			{
				bool setMin = VersioningAction == "MinVersion" || VersioningAction == "MinMaxVersion";
				bool setMax = VersioningAction == "MaxVersion" || VersioningAction == "MinMaxVersion";
				if (!setMin && !setMax)
					throw new ArgumentException("Unknown versioning action: " + VersioningAction);
				if (VersioningMethod != "FileVersion" && VersioningMethod != "AssemblyVersion")
					throw new ArgumentException("Unknown versioning method: " + VersioningMethod);

				Patch patch = Patch.LoadXML(SourcePMD);
				foreach (Product oProduct in patch.Products)
				{
					foreach (PatchFile oPatchFile in oProduct.Files)
					{
						string version;
						if (setMin && (version = VersionIn(SourceUpdateFolder, oPatchFile)) != null)
							oPatchFile.MinVersion = version;
						if (setMax && (version = VersionIn(SecondaryUpdateFolder, oPatchFile)) != null)
							oPatchFile.MaxVersion = version;
						Console.WriteLine(oProduct.Name + ": " + oPatchFile.SourceFile + " " + oPatchFile.MinVersion + " - " + oPatchFile.MaxVersion);
					}
				}
				patch.WriteXML(SecondaryPMD);
				return (true);
			}
			catch (Exception anyXpt)
			{
				Console.WriteLine(anyXpt.Message);
				return (false);
			}
		}

		private string VersionIn(string folder, PatchFile oPatchFile)
		{
			if (String.IsNullOrEmpty(folder))
				return (null);
			string file = Path.Combine(Path.Combine(StrMan.ExpVar(folder), StrMan.ExpVar(oPatchFile.BackupFolder)), oPatchFile.SourceFile);
			if (!File.Exists(file))
				return (null);
			if (VersioningMethod == "AssemblyVersion")
				return (AssemblyName.GetAssemblyName(file).Version.ToString());
			return (StdLib.GetVersionInfoAsString(file));
		}
	}
}
