/*
 * In-memory form of a patch manifest, round-tripped through XmlSerializer: LoadXML builds a Patch
 * from a file and WriteXML writes one back. The public fields are the serialized elements, so
 * renaming one changes the XML it maps to. The lists hold patch-wide actions, while Product
 * carries per-product lists of the same kinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>
	/// A patch as its PatchManifest.xml describes it: what it applies to, its products and their
	/// files, the machine actions to take and the order of the data-driven stages.
	/// </summary>
	[Serializable()]
	[XmlRoot("Patch")]
	public class Patch
	{
		public string Name = "";
		public string PatchVersion = "";
		public string PatchSuiteBuild = "";
		public string SuiteName = "";
		public string SuiteVersion = "";
		public string AppliesTo = "";
		public string AppliesToConfigurations = "";
		public string PMProductVersionsMustContain = "";
		public string PatchBackupFolder = "";
		public string PatchLocalLocation = "";
		public string PatchUpdatesFolder = "";
		public string SIMManagedProductName = "";
		public string SIMManagedProductVersion = "";
		public string AssociatedApplications = "";
		/// <summary>
		/// Unlike the other strings, SilentMode has no initializer, so it stays null when the
		/// manifest omits it.
		/// </summary>
		public string SilentMode;

		public List<Product> Products = new List<Product>();
		public List<Service> Services = new List<Service>();
		public List<RegistryAction> RegistryActions = new List<RegistryAction>();
		/// <summary>
		/// BannedProcesses is an untyped ArrayList, so this attribute tells the serializer which
		/// type its items are.
		/// </summary>
		[XmlArrayItem(typeof(BannedProcess))]
		public ArrayList BannedProcesses = new ArrayList();
		public List<ExternalAction> ExternalActions = new List<ExternalAction>();
		public List<IISApplicationPool> IISApplicationPools = new List<IISApplicationPool>();
		public List<Process> Processes = new List<Process>();
		public List<CustomDialog> CustomDialogs = new List<CustomDialog>();
		public List<PatchStage> StageOrder = new List<PatchStage>();

		public static Patch LoadXML(string FQFile)
		{
			using (StreamReader reader = new StreamReader(FQFile))
			{
				// A new serializer is built per call. The reader is disposed even when Deserialize
				// throws on malformed XML.
				return (Patch)new XmlSerializer(typeof(Patch)).Deserialize(reader);
			}
		}

		public void WriteXML(string FQFile)
		{
			using (StreamWriter writer = new StreamWriter(FQFile))
			{
				new XmlSerializer(typeof(Patch)).Serialize(writer, this);
			}
		}

		/// <summary>True when any of the patch's banned processes is running.</summary>
		public bool IsProcessRunning()
		{
			// Stops at the first running match; an empty list returns false.
			foreach (BannedProcess bp in BannedProcesses)
			{
				if (bp.IsRunning())
					return true;
			}
			return false;
		}
	}
}
