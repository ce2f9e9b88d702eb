using System;
using System.IO;
using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>One file of a product: where the update copy is, where it goes and how it is checked.</summary>
	[Serializable()]
	public class PatchFile
	{
		public string SourceFile = "";
		public string TargetFile = "";
		public string SourceFolder = "";
		public string TargetFolder = "";
		public string BackupFolder = "";
		public string Key = "";
		public string MinVersion = "";
		public string MaxVersion = "";
		public string SourceVersion = "";
		public string TargetVersion = "";
		public string NGenAction = "";
		public string NGenParameters = "";
		public string AppliesToConfigurations = "";
		public bool IgnoreVersionCheck;
		public bool IgnoreDateTimeCheck;
		public bool MustExist;
		public bool IsCountrySpecific;
		public bool DeployOnlyIfFound;
		public bool Deployed;
		public bool Backup;
		public bool ComRegister;
		public bool GACInstall;
		public bool RegisterAssembly;
		public PF_SOURCE_TYPE SourceType = PF_SOURCE_TYPE.FILESYSTEM;

		/// <summary>The update copy, variables not expanded.</summary>
		public string Source()
		{
			return (Path.Combine(SourceFolder, SourceFile));
		}

		/// <summary>The installed file, variables not expanded.</summary>
		public string Target()
		{
			return (Path.Combine(TargetFolder, TargetFile));
		}

		public bool SourceExists()
		{
			return (File.Exists(StrMan.ExpVar(Source())));
		}

		public bool TargetExists()
		{
			return (File.Exists(StrMan.ExpVar(Target())));
		}
	}
}
