/*
 * Error text for the installer kit. Each static property looks up the same-named key in this
 * assembly's Errors resources through one shared ResourceManager. Nothing is cached here, so each
 * read resolves against the current UI culture at that moment, and a key missing from the
 * resources yields null rather than an exception.
 */
using System;
using System.Resources;

namespace Sage.Install.SparrowSDK.Resources
{
	/// <summary>The installer kit's error messages (Errors.resx).</summary>
	public static class Errors
	{
		/// <summary>
		/// The base name must equal the embedded resource's full name; otherwise every property
		/// throws MissingManifestResourceException on first read.
		/// </summary>
		private static readonly ResourceManager rm = new ResourceManager("Sage.Install.SparrowSDK.Resources.Errors", typeof(Errors).Assembly);

		/// <summary>
		/// The property name and the key string are the same text. Renaming one without the other
		/// makes that property return null.
		/// </summary>
		public static string ERROR_APPLYING_REGISTRY_ACTION_1 { get { return rm.GetString("ERROR_APPLYING_REGISTRY_ACTION_1"); } }
		public static string ERROR_BACKINGUP_FILES { get { return rm.GetString("ERROR_BACKINGUP_FILES"); } }
		public static string ERROR_CHECKING_LOCKED_FILES { get { return rm.GetString("ERROR_CHECKING_LOCKED_FILES"); } }
		public static string ERROR_CHECKING_REQUIREMENTS { get { return rm.GetString("ERROR_CHECKING_REQUIREMENTS"); } }
		public static string ERROR_DEPLOYING_FILES { get { return rm.GetString("ERROR_DEPLOYING_FILES"); } }
		public static string ERROR_DETERMINING_COUNTRY_CODE { get { return rm.GetString("ERROR_DETERMINING_COUNTRY_CODE"); } }
		public static string ERROR_DETERMINING_UPDATE_FILE_VERSIONS { get { return rm.GetString("ERROR_DETERMINING_UPDATE_FILE_VERSIONS"); } }
		public static string ERROR_DICT_CANNOT_UPGRADE { get { return rm.GetString("ERROR_DICT_CANNOT_UPGRADE"); } }
		public static string ERROR_EXECUTING_NGEN_1 { get { return rm.GetString("ERROR_EXECUTING_NGEN_1"); } }
		public static string ERROR_INITIALIZING { get { return rm.GetString("ERROR_INITIALIZING"); } }
		public static string ERROR_INSTALLING_GAC_FILES { get { return rm.GetString("ERROR_INSTALLING_GAC_FILES"); } }
		public static string ERROR_INSTALL_SERVICE_1 { get { return rm.GetString("ERROR_INSTALL_SERVICE_1"); } }
		public static string ERROR_LAUNCHING_EXTERNAL_ACTION { get { return rm.GetString("ERROR_LAUNCHING_EXTERNAL_ACTION"); } }
		public static string ERROR_LOCKED_FILE_FOUND { get { return rm.GetString("ERROR_LOCKED_FILE_FOUND"); } }
		public static string ERROR_LOGFILE_WRITING { get { return rm.GetString("ERROR_LOGFILE_WRITING"); } }
		public static string ERROR_MACHINE_TOO_NEW { get { return rm.GetString("ERROR_MACHINE_TOO_NEW"); } }
		public static string ERROR_MACHINE_TOO_OLD { get { return rm.GetString("ERROR_MACHINE_TOO_OLD"); } }
		public static string ERROR_MISSING_FILES { get { return rm.GetString("ERROR_MISSING_FILES"); } }
		public static string ERROR_NO_PRODUCTS_INSTALLED { get { return rm.GetString("ERROR_NO_PRODUCTS_INSTALLED"); } }
		public static string ERROR_POPULATING_UPDATES_FOLDER { get { return rm.GetString("ERROR_POPULATING_UPDATES_FOLDER"); } }
		public static string ERROR_READING_COMMAND_LINE_PARAMETERS { get { return rm.GetString("ERROR_READING_COMMAND_LINE_PARAMETERS"); } }
		public static string ERROR_REGISTERING_ASSEMBLY_FILES { get { return rm.GetString("ERROR_REGISTERING_ASSEMBLY_FILES"); } }
		public static string ERROR_REGISTERING_COM_FILES { get { return rm.GetString("ERROR_REGISTERING_COM_FILES"); } }
		/// <summary>
		/// The start and stop messages for processes, services and IIS pools match the actions of
		/// Process, Service and IISApplicationPool.
		/// </summary>
		public static string ERROR_STARTING_IISAPPPOOL_1 { get { return rm.GetString("ERROR_STARTING_IISAPPPOOL_1"); } }
		public static string ERROR_STARTING_PROCESS_1 { get { return rm.GetString("ERROR_STARTING_PROCESS_1"); } }
		public static string ERROR_STARTING_SERVICE_1 { get { return rm.GetString("ERROR_STARTING_SERVICE_1"); } }
		public static string ERROR_STOPPING_IISAPPPOOL_1 { get { return rm.GetString("ERROR_STOPPING_IISAPPPOOL_1"); } }
		public static string ERROR_STOPPING_PROCESS_1 { get { return rm.GetString("ERROR_STOPPING_PROCESS_1"); } }
		public static string ERROR_STOPPING_SERVICE_1 { get { return rm.GetString("ERROR_STOPPING_SERVICE_1"); } }
		public static string ERROR_UNINSTALL_SERVICE_1 { get { return rm.GetString("ERROR_UNINSTALL_SERVICE_1"); } }
		/// <summary>
		/// ERROR_UPDATE_APPLIED pairs with its _TITLE, and NO_UPDATE_REQUIRED with its _CAPTION, as
		/// message and caption.
		/// </summary>
		public static string ERROR_UPDATE_APPLIED { get { return rm.GetString("ERROR_UPDATE_APPLIED"); } }
		public static string ERROR_UPDATE_APPLIED_TITLE { get { return rm.GetString("ERROR_UPDATE_APPLIED_TITLE"); } }
		public static string ERROR_UPDATE_PARTIALLY_APPLIED { get { return rm.GetString("ERROR_UPDATE_PARTIALLY_APPLIED"); } }
		public static string ERROR_UPDATING_DICT_FILES { get { return rm.GetString("ERROR_UPDATING_DICT_FILES"); } }
		public static string ERROR_UPDATING_PRODUCTMANIFEST { get { return rm.GetString("ERROR_UPDATING_PRODUCTMANIFEST"); } }
		public static string FAILURE_SCREENFILE_TRANSFERING_ACTIVATION_1 { get { return rm.GetString("FAILURE_SCREENFILE_TRANSFERING_ACTIVATION_1"); } }
		public static string NO_UPDATE_REQUIRED { get { return rm.GetString("NO_UPDATE_REQUIRED"); } }
		public static string NO_UPDATE_REQUIRED_CAPTION { get { return rm.GetString("NO_UPDATE_REQUIRED_CAPTION"); } }
	}
}
