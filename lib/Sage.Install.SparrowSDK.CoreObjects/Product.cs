/*
 * Per-product section of the manifest: its files plus the services, registry actions, external
 * actions, pools and processes that apply to it.
 */
using System;
using System.Collections.Generic;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>A product the patch updates: its key file tells whether it is installed.</summary>
	[Serializable()]
	public class Product
	{
		public string Name = "";
		public string Version = "";
		public string KeyFile = "";
		public string AppliesToConfigurations = "";
		public string ProductManifestVersion = "";
		/// <summary>
		/// Found is serialized like the others and is false unless the XML or a caller sets it.
		/// </summary>
		public bool Found;

		public List<PatchFile> Files = new List<PatchFile>();
		public List<Service> Services = new List<Service>();
		public List<RegistryAction> RegistryActions = new List<RegistryAction>();
		public List<ExternalAction> ExternalActions = new List<ExternalAction>();
		public List<IISApplicationPool> IISApplicationPools = new List<IISApplicationPool>();
		public List<Process> Processes = new List<Process>();
	}
}
