/*
 * Serves the progress window's texts by key. Every property asks the one shared ResourceManager on
 * each read, so the current UI culture picks the translation at that moment, and a key absent from
 * the resources gives null. The names fall into three groups, ACTION_, PROGRESS_ and STAGE_, each
 * sorted alphabetically, and every property returns the resource whose key is its own name.
 */
using System;
using System.Resources;

namespace Sage.Install.SparrowSDK.Resources
{
	/// <summary>The progress window's captions, stages and actions (Progress.resx).</summary>
	public static class Progress
	{
		/// <summary>
		/// Created once, when the class is first used. The base name must equal the embedded
		/// resource's full name, or the first string read throws a
		/// MissingManifestResourceException.
		/// </summary>
		private static readonly ResourceManager rm = new ResourceManager("Sage.Install.SparrowSDK.Resources.Progress", typeof(Progress).Assembly);

		/// <summary>
		/// ACTION_ keys: the lookup is case-sensitive, so the string passed to GetString must match
		/// the .resx key letter for letter.
		/// </summary>
		public static string ACTION_APPLYING_REGISTRY_ACTION { get { return rm.GetString("ACTION_APPLYING_REGISTRY_ACTION"); } }
		public static string ACTION_BACKING_UP_FILE { get { return rm.GetString("ACTION_BACKING_UP_FILE"); } }
		public static string ACTION_BACKING_UP_PRODUCT { get { return rm.GetString("ACTION_BACKING_UP_PRODUCT"); } }
		public static string ACTION_CHECKING_FILE_EXISTENCE { get { return rm.GetString("ACTION_CHECKING_FILE_EXISTENCE"); } }
		public static string ACTION_CHECKING_FOR_LOCKED_FILE { get { return rm.GetString("ACTION_CHECKING_FOR_LOCKED_FILE"); } }
		public static string ACTION_CHECKING_MAX_VERSION { get { return rm.GetString("ACTION_CHECKING_MAX_VERSION"); } }
		public static string ACTION_CHECKING_MIN_VERSION { get { return rm.GetString("ACTION_CHECKING_MIN_VERSION"); } }
		public static string ACTION_DEPLOYING_FILE { get { return rm.GetString("ACTION_DEPLOYING_FILE"); } }
		public static string ACTION_DEPLOYING_PRODUCT { get { return rm.GetString("ACTION_DEPLOYING_PRODUCT"); } }
		public static string ACTION_INSTALLING_GAC_FILE { get { return rm.GetString("ACTION_INSTALLING_GAC_FILE"); } }
		public static string ACTION_INSTALLING_GAC_FILES { get { return rm.GetString("ACTION_INSTALLING_GAC_FILES"); } }
		public static string ACTION_POPULATING_UPDATE_FOLDER { get { return rm.GetString("ACTION_POPULATING_UPDATE_FOLDER"); } }
		public static string ACTION_REGISTERING_ASSEMBLY_FILE { get { return rm.GetString("ACTION_REGISTERING_ASSEMBLY_FILE"); } }
		public static string ACTION_REGISTERING_ASSEMBLY_FILES { get { return rm.GetString("ACTION_REGISTERING_ASSEMBLY_FILES"); } }
		public static string ACTION_REGISTERING_COM_FILE { get { return rm.GetString("ACTION_REGISTERING_COM_FILE"); } }
		public static string ACTION_REGISTERING_COM_FILES { get { return rm.GetString("ACTION_REGISTERING_COM_FILES"); } }
		/// <summary>
		/// The key keeps the resource's own spelling; changing it here alone makes the property
		/// return null.
		/// </summary>
		public static string ACTION_TRANSFERING_SCREENFILE_ACTIVATION { get { return rm.GetString("ACTION_TRANSFERING_SCREENFILE_ACTIVATION"); } }
		/// <summary>
		/// PROGRESS_ keys: like the rest, each read does a fresh lookup, so a caller that needs a
		/// stable text should read it once and keep it.
		/// </summary>
		public static string PROGRESS_CAPTION { get { return rm.GetString("PROGRESS_CAPTION"); } }
		public static string PROGRESS_MAIN_MESSAGE { get { return rm.GetString("PROGRESS_MAIN_MESSAGE"); } }
		/// <summary>
		/// STAGE_ keys: these and the ACTION_ keys are separate entries, so a stage and an action
		/// with similar names can be translated differently.
		/// </summary>
		public static string STAGE_APPLYING_REGISTRY_ACTION { get { return rm.GetString("STAGE_APPLYING_REGISTRY_ACTION"); } }
		public static string STAGE_BACKINGUP_FILES { get { return rm.GetString("STAGE_BACKINGUP_FILES"); } }
		public static string STAGE_CHECKING_FOR_LOCKED_FILES { get { return rm.GetString("STAGE_CHECKING_FOR_LOCKED_FILES"); } }
		public static string STAGE_CHECKING_REQUIREMENTS { get { return rm.GetString("STAGE_CHECKING_REQUIREMENTS"); } }
		public static string STAGE_DEPLOYING_FILES { get { return rm.GetString("STAGE_DEPLOYING_FILES"); } }
		public static string STAGE_EXECUTING_NGEN { get { return rm.GetString("STAGE_EXECUTING_NGEN"); } }
		/// <summary>
		/// A separate entry from STAGE_EXECUTING_NGEN; if one is missing, the other is not used in
		/// its place.
		/// </summary>
		public static string STAGE_EXECUTING_NGEN_ON_FILE { get { return rm.GetString("STAGE_EXECUTING_NGEN_ON_FILE"); } }
		public static string STAGE_INSTALLING_GAC_FILES { get { return rm.GetString("STAGE_INSTALLING_GAC_FILES"); } }
		public static string STAGE_POPULATING_UPDATE_FOLDER { get { return rm.GetString("STAGE_POPULATING_UPDATE_FOLDER"); } }
		public static string STAGE_REGISTERING_ASSEMBLY_FILES { get { return rm.GetString("STAGE_REGISTERING_ASSEMBLY_FILES"); } }
		public static string STAGE_REGISTERING_COM_FILES { get { return rm.GetString("STAGE_REGISTERING_COM_FILES"); } }
		public static string STAGE_TRANSFERING_SCREENFILE_ACTIVATION { get { return rm.GetString("STAGE_TRANSFERING_SCREENFILE_ACTIVATION"); } }
		public static string STAGE_UPDATING_PRODUCTMANIFEST { get { return rm.GetString("STAGE_UPDATING_PRODUCTMANIFEST"); } }
	}
}
