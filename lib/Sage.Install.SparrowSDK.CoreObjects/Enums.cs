using System;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>What the installer does when a banned process is running.</summary>
	public enum BANNED_PROC_HANDLING
	{
		DEFAULT				= 0,
		force_continuation	= 1
	}

	/// <summary>The actions a RegistryAction performs.</summary>
	public enum REGISTRY_ACTION
	{
		read_registry_string	= 0,
		write_registry_string	= 1,
		delete_registry_value	= 2
	}

	/// <summary>Where a patch file comes from; files of these sources are deployed.</summary>
	public enum PF_SOURCE_TYPE
	{
		FILESYSTEM				= 0,
		VERSION_CONTROL_SYSTEM	= 1
	}
}
