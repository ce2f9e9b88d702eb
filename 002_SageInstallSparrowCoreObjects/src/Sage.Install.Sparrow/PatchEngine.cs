/*
 * Applies a patch described by PatchManifest.xml, and the whole run is driven from the constructor
 * that Main calls. Initialize parses switches and then does one of two things: it selects a
 * console-only PMD versioning tool, or it loads the manifest and prepares variables, dialog mode,
 * folders, support files, file versions and country code. The constructor confirms with the user,
 * ranks machine state through a bitmask, runs fixed initial stages and then the manifest's
 * StageOrder, dispatching each entry by reflection to a private Stage_ method with level, product
 * and key strings. Stages share patch, registry, CountryCode, progressForm and _oMCA; the last
 * exists only after the requirements check. Finalize writes the XML log and shows the closing
 * message.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.EnterpriseServices;
using System.EnterpriseServices.Internal;
using System.ServiceProcess;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Runtime.InteropServices;

using Sage.Install.Sparrow.CoreObjects;
using Sage.Install.Sparrow.Libraries;
using Sage.Install.SparrowSDK.CoreObjects;
using Sage.Install.SparrowSDK.Libraries;
using Sage.Install.SparrowSDK.Resources;
using Sage.Install.SparrowSDK.ToolKits;
using Sage.Install.Sparrow.Resources;

namespace Sage.Install.Sparrow
{
	/// <summary>
	/// Holds the state of one patch run. The instance created in Main does all its work inside its
	/// constructor, which calls Initialize first, then the requirement check and stages, and
	/// Finalize last. Many members read the same fields, so the order in which the constructor
	/// fills them is what makes the later steps work.
	/// </summary>
	public class PatchEngine
	{
		//class-level variables
        public static Logger logger;
        
        /// <summary>
        /// Estimated number of progress steps from CountPatchSteps, passed to
        /// progressForm.Initialize as the bar's range. Stages call IncrementProgress on their own
        /// schedule, so nothing ties the real number of increments to this total. Example: one
        /// product with two files, one service flagged Stop and one registry action gives 2 + 5 +
        /// 10 + 1 + 1 = 19.
        /// </summary>
        private int PatchSteps;
        /// <summary>
        /// Manifest model loaded in Initialize. DetermineUpdateVersions then changes it (Found
        /// flags and versions), and it is written back to the local patch folder. It stays null if
        /// Initialize fails before LoadXML returns, which is why the constructor's catch tests it
        /// before writing a log.
        /// </summary>
        private Patch patch;
        /// <summary>
        /// Created in Initialize after the local patch folder exists. Its SharedDirectory chooses
        /// where DictionaryUpdater.dll is deployed, and its ApplicationDataDirectory and
        /// LocalApplicationDataDirectory are read by country detection, dictionary updates and
        /// screen file transfer, so those must run after Initialize has set it.
        /// </summary>
        private tsRegistryAnalyzer registry;
        /// <summary>
        /// Set to show_all_dialogs at the start of Initialize and then possibly lowered by /S:AD or
        /// /S:UI on the command line. The manifest's SilentMode is applied only while the value is
        /// still show_all_dialogs, so a command-line switch takes precedence over the manifest.
        /// </summary>
        private DIALOG_MODE _DialogMode;
        /// <summary>
        /// Defaults to en_us and is replaced by DetermineCountryCode at the end of Initialize. Any
        /// other value makes files marked IsCountrySpecific come from a subfolder of SourceFolder
        /// named after the enum value, for example SourceFolder\en_can\file.
        /// </summary>
        private COUNTRY_CODE CountryCode = COUNTRY_CODE.en_us;
        /// <summary>
        /// Created with the engine, before Initialize runs. InitialPatchStages shows it only in
        /// show_all_dialogs or suppress_all_user_input_dialogs mode, and the constructor and its
        /// catch hide it when the run ends.
        /// </summary>
        private ProgressForm progressForm = new ProgressForm();
        /// <summary>
        /// Constructed only inside DoesMachineMeetRequirements. Stage methods and
        /// Stage_LaunchExternalAction call IsValidConfig on it, so every stage depends on the
        /// requirements check having run first. The forced-installation switch still creates it.
        /// </summary>
        private MachineConfigurationAnalyzer _oMCA;
        /// <summary>
        /// Receives the values of the PMD-related command-line switches. Its Apply flag, set by
        /// /Tool=PMDVersionAutomater, makes Initialize return the tool execution mode instead of
        /// loading a manifest.
        /// </summary>
        private PMDVersionAutomator _oPMDAutomator = new PMDVersionAutomator();
        /// <summary>
        /// Set by a /f switch in any letter case. When true, DoesMachineMeetRequirements skips
        /// configuration and file checks and returns requirements_met.
        /// </summary>
        private bool _bForceInstallation = false;
        //local variables
        private const string SILENT_MODE_AD = "True";
        /// <summary>
        /// SILENT_MODE_AD, SILENT_MODE_AD2 and SILENT_MODE_AD3 are the manifest SilentMode values
        /// that map to suppress_all_dialogs in SetSilentModeByPMD. The switch on the string is
        /// exact and case-sensitive, so "ad" or "true" change nothing.
        /// </summary>
        private const string SILENT_MODE_AD2 = "Suppress All Dialogs";
        private const string SILENT_MODE_AD3 = "AD";
        /// <summary>
        /// SILENT_MODE_UI and SILENT_MODE_UI2 are the SilentMode values that map to
        /// suppress_all_user_input_dialogs. They are matched exactly, like the AD values above.
        /// </summary>
        private const string SILENT_MODE_UI = "Suppress All User Input Dialogs";
        private const string SILENT_MODE_UI2 = "UI";

        /// <summary>
        /// Native entry point resolved when first called. Initialize copies a DictionaryUpdater.dll
        /// chosen by suite version into registry.SharedDirectory, and Stage_UpdateDictionaries
        /// treats a return value of 0 as failure.
        /// </summary>
        [DllImport("DictionaryUpdater.dll", EntryPoint = "UpdateDictionaryFiles", CallingConvention = CallingConvention.StdCall)]
        public static extern short UpdateDictionaryFiles();
        
        /// <summary>
        /// A single-threaded apartment is required by the Windows Forms dialogs shown during the
        /// run.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The entire patch run takes place inside this constructor call; the object is not
            // used afterwards, and the process ends when the constructor returns.
            PatchEngine myMain = new PatchEngine();
        }
		
		#region Constructors
		
		/// <summary>
		/// Runs the whole program. Initialize decides the mode. In tool mode only the PMD automator
		/// runs and writes to the console. In default mode a welcome prompt is followed by the
		/// requirements check, and on success by the fixed and data-driven stages. Exceptions from
		/// any of these are reported through the logger with their full inner chain. Finalize runs
		/// in default mode whether or not an exception occurred.
		/// </summary>
		public PatchEngine()
        {
            // The static logger is created before anything else because every later step,
            // including the catch below, writes through it.
            logger = new Logger();
            // Status handed to Finalize. If an exception escapes, it keeps its last assigned
            // value. A failure during the stages leaves update_failed, set just before them. A
            // failure during the requirements check leaves unknown, which Finalize answers with no
            // closing message.
            UPDATE_STATUS iStatus = UPDATE_STATUS.unknown;
            // Stays DEFAULT if Initialize throws, so Finalize still runs in that case, with patch
            // possibly null; Finalize's own catch handles that.
            SPARROW_BEHAVIOR sbExecutionMode = SPARROW_BEHAVIOR.DEFAULT;
            try
            {
                // Failures inside Initialize are rewrapped once more with the same
                // ERROR_INITIALIZING message, so the catch below sees the root cause two levels
                // down the inner chain.
                logger.AddLogEntry("STAGE STARTED:  Initialization", ENTRY_TYPE.STANDARD_MESSAGE);
                // call base initialization - then handle this!
                try{sbExecutionMode = this.Initialize();}
                catch(Exception xBaseInit)
                {throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_INITIALIZING, xBaseInit);}
                
                // Tool mode: no manifest was loaded and no dialogs are shown. Finalize is skipped
                // by the mode test at the end of the constructor.
                if (sbExecutionMode == SPARROW_BEHAVIOR.EXECUTE_TOOL_PMDVERSIONAUTOMATOR)
                {
                    Console.WriteLine("PMD Version Automator is executing:");
                    Console.WriteLine("-----------------------------------");
                    // Execute reports success as a bool. SecondaryPMD, the output file given by
                    // /SecondaryPMD=, is printed in both outcomes.
                    if (_oPMDAutomator.Execute()) {
                        Console.WriteLine("PMD Version Automator succeeded.");
                        Console.WriteLine("PMD updated: " + _oPMDAutomator.SecondaryPMD);
                    }
                    else
                    {
                        Console.WriteLine("PMD Version Automator Failed.");
                        Console.WriteLine("PMD not written: " + _oPMDAutomator.SecondaryPMD);
                    }
                }
                else if (sbExecutionMode == SPARROW_BEHAVIOR.DEFAULT || sbExecutionMode == SPARROW_BEHAVIOR.DEFAULT)
                {
                    // The user must press OK on the welcome message to go on; any other result
                    // records the run as cancelled and skips the checks and stages.
                    if (this.ShowWelcomeMessage())
                    {
                        logger.AddLogEntry("STAGE STARTED:  Checking Requirements", ENTRY_TYPE.STANDARD_MESSAGE);
                        // Must come before the stages: besides ranking the machine's state it
                        // creates _oMCA, which the stage methods use.
                        iStatus = DoesMachineMeetRequirements();
                        if (iStatus == UPDATE_STATUS.requirements_met)
                        {
                            // Marked failed before the stages start, so an exception thrown by
                            // either stage group leaves update_failed for Finalize. Success is
                            // recorded only after both groups finish without throwing.
                            iStatus = UPDATE_STATUS.update_failed;
                            InitialPatchStages();
                            DataDrivenPatchStages();
                            iStatus = UPDATE_STATUS.update_succeeded;
                        }
                        // Hides the progress window once the run ends normally; the catch below
                        // hides it on the exception path.
                        progressForm.Hide();
                    }
                    else
                    {
                        // A declined welcome prompt is treated as cancellation, for which Finalize
                        // shows nothing.
                        iStatus = UPDATE_STATUS.update_cancelled;
                    }
                }
            }
            catch (Exception anyXpt)
            {
                // Reports the top-level message to the user first, then logs every exception in
                // the inner chain as a fatal entry.
                progressForm.Hide();
                logger.AddLogEntry(anyXpt.Message + "\n\nView the installation log to view specific issues encountered.", ENTRY_TYPE.GENERAL_ERROR, Sage.Install.SparrowSDK.Resources.Messages.ERROR_CAPTION);
                // Walks the InnerException chain down to the root. Example for a failing stage:
                // the ApplicationException from DataDrivenPatchStages, then the reflection
                // TargetInvocationException, then the stage's own ApplicationException, then the
                // original exception; each message is logged.
                while (anyXpt != null)
                {
                    logger.AddLogEntry("EXCEPTION: " + anyXpt.Message, ENTRY_TYPE.FATAL_EXCEPTION);
                    anyXpt = anyXpt.InnerException;
                }
                // The patch is null when the manifest never loaded; in that case no XML log can be
                // named or written here. Otherwise a log named by GetNewXMLLogName and a
                // TempLog.xml are written one level above the backup folder.
                if (this.patch != null) {
                logger.GetNewXMLLogName(this.patch, StrMan.ExpVar(this.patch.PatchBackupFolder + @"\..\"));
                logger.WriteXML(this.patch, StrMan.ExpVar(this.patch.PatchBackupFolder + @"\..\TempLog.xml")); }
            }

            // Finalize runs for default mode only, including after an exception, and never in tool
            // mode.
            if (sbExecutionMode == SPARROW_BEHAVIOR.DEFAULT ||
                sbExecutionMode == SPARROW_BEHAVIOR.DEFAULT)
            {
                // Receives the status left by the branches above; see Finalize for how each status
                // is presented.
                this.Finalize(iStatus);
            }
        }
		
		#endregion
		
        #region Initial Patch Stages

        /// <summary>
        /// Fixed opening sequence that runs before the manifest-defined stages. First come
        /// patch-level external actions keyed PRE_INITIAL_CHECKS. Next the banned-process check,
        /// which may cancel the run. Then services and IIS application pools at both levels are
        /// stopped, and last the exclusive-open test of target files. Any problem is reported by
        /// throwing, which the constructor turns into a failed run.
        /// </summary>
        private void InitialPatchStages()
        {
            // 1.  Launch External Action
            Stage_LaunchExternalAction("Patch", "", "PRE_INITIAL_CHECKS");

            // 2.  Stop Banned Processes
            logger.AddLogEntry("STAGE STARTED:  Banned Processes", ENTRY_TYPE.STANDARD_MESSAGE);
            // OK or Ignore lets installation proceed. Abort, which comes from silent modes or a
            // confirmed exit, and any other dialog result, such as Cancel, go to the else branch.
            // That branch throws the PATCH_CANCELLED message and the run ends as failed.
            DialogResult drBannedProcesses = this.CheckForBannedProcesses();
            // The else branch of this test throws the cancellation exception; there is no path
            // that continues after a refused banned-process check.
            if (drBannedProcesses == DialogResult.OK || drBannedProcesses == DialogResult.Ignore)
            {
                //services should be shutdown before anything else in the event that they are asynchronously updating/consuming files.
                Stage_StopServices("Patch", "All", "");
                // The "All" product argument makes the product-level pass cover every found
                // product, and the empty key matches services regardless of their Key.
                Stage_StopServices("Product", "All", "");

                // Application pools are stopped after services at patch level and then at product
                // level, using the same "All" and empty-key arguments.
                Stage_StopIISApplicationPools("Patch", "All", "");
                Stage_StopIISApplicationPools("Product", "All", "");

                // The progress window appears only now, after banned-process handling, and not at
                // all in suppress_all_dialogs mode.
                if (this._DialogMode == DIALOG_MODE.show_all_dialogs || this._DialogMode == DIALOG_MODE.suppress_all_user_input_dialogs)
                { progressForm.Show(); }

                // 3.  Check for locked files
                logger.AddLogEntry("STAGE STARTED:  Checking for Locked Files", ENTRY_TYPE.STANDARD_MESSAGE);
                // The locked-files check runs after services and pools are stopped, so files held
                // by them are not counted as locked.
                string sLockedFiles = AreTargetFilesLocked();
                // A non-empty result is the newline-separated list of locked files, which goes
                // into the error message along with the patch name.
                if (sLockedFiles != "")
                { throw new ApplicationException(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_LOCKED_FILE_FOUND, this.patch.Name, sLockedFiles)); }
            }
            else
            { throw new ApplicationException(String.Format(Resources.Messages.PATCH_CANCELLED, this.patch.Name)); }
        }

        /// <summary>
        /// Runs the manifest's StageOrder in sequence. Each PatchStage names a stage and carries
        /// Level, Product and Key strings. The first stage that throws ends the loop, and its
        /// exception is rethrown wrapped. Stage names without a matching method are skipped
        /// silently.
        /// </summary>
        private void DataDrivenPatchStages()
        {
            // Holds the method found by name for the current entry; it is looked up again for each
            // entry.
            MethodInfo currentMethodInfo = null;

            // The try is the foreach body, so each stage runs in its own try; the catch rethrows,
            // which still ends the whole loop on the first failure.
            foreach (PatchStage ps in this.patch.StageOrder)
            try
            {
                // Looks up a private instance method named "Stage_" plus the entry's Stage value,
                // with exact, case-sensitive matching. For example, Stage "DeployFiles" resolves
                // to Stage_DeployFiles. A name like "deployfiles" or an unknown stage yields null
                // and nothing runs.
                currentMethodInfo = this.GetType().GetMethod("Stage_" + ps.Stage, BindingFlags.NonPublic | BindingFlags.Instance);
                if (currentMethodInfo != null)
                {
                // A string[] converts to object[] by array covariance, so Invoke receives exactly
                // three string arguments in the order Level, Product, Key, which matches every
                // Stage_ method's signature.
                string[] methodParms ={ ps.Level, ps.Product, ps.Key };
                // this is a bit of magic - it calls the method named in the PatchStage entry ("Stage_" is prepended) and passes the method a list of parameters ("new object[] { ps.Level, ps.Product, ps.Key }")
                currentMethodInfo.Invoke(this, methodParms);
                }
            }
            catch (Exception anyXpt)
            { throw new ApplicationException(anyXpt.Message, anyXpt); }
        }
            
        #endregion

        #region Runtime Methods

        /// <summary>
        /// Returns the execution mode and prepares all shared state for default mode. The order is:
        /// command line, user identity, manifest, registry variables, dialog mode, input dialogs,
        /// local folder, registry analyzer, step count and progress form, embedded support files,
        /// versions, the local manifest copy and the country code. Later steps expand variables
        /// that earlier steps define. Any failure is logged and rethrown wrapped in
        /// ERROR_INITIALIZING.
        /// </summary>
        public SPARROW_BEHAVIOR Initialize()
        {
            SPARROW_BEHAVIOR execMode = SPARROW_BEHAVIOR.DEFAULT;
            // Reset before the command line is read, so /S switches and the manifest's SilentMode
            // can only lower it from show_all_dialogs.
            this._DialogMode = DIALOG_MODE.show_all_dialogs;
            try
            {
                //** Parse the command line parameters and apply them here [BASE CLASS DEFINED BEHAVIORS] ***
                ReadCommandLine();

                //determine behavior, and modify execMode to know how to interact with the user
                if (_oPMDAutomator.Apply == true)
                {execMode = SPARROW_BEHAVIOR.EXECUTE_TOOL_PMDVERSIONAUTOMATOR;}
                else
                {
                    // Runs only in default mode, before the manifest is loaded, so the file and
                    // registry work that follows happens under the identity it sets.
                    AuthenticateUser();
                    execMode = SPARROW_BEHAVIOR.DEFAULT;
                    logger.AddLogEntry("Loading Patch Manifest XML", ENTRY_TYPE.STANDARD_MESSAGE);
                    {
                        // [ExecutingAssemblyPath] is expanded by StrMan.ExpVar, so the manifest
                        // must sit in the executable's own folder under the exact name
                        // PatchManifest.xml.
                        string sFullPatchManifestPath = Path.Combine(StrMan.ExpVar("[ExecutingAssemblyPath]"), "PatchManifest.xml");
                        // The loaded manifest replaces the patch field; every later step reads it,
                        // and a load failure leaves patch null for the constructor's catch.
                        patch = Patch.LoadXML(sFullPatchManifestPath);
                    }
                    // Read-registry actions define [Name] variables. These must exist before any
                    // manifest path, such as PatchLocalLocation or file targets, is expanded by
                    // StrMan.ExpVar below.
                    ReadRegistryValues();
                    // The manifest's SilentMode is applied after the command line, and only if no
                    // /S switch already lowered the mode.
                    this.SetSilentModeByPMD();
                    // The logger receives the final dialog mode before any prompt-style log
                    // entries are made by the later steps.
                    logger.DialogMode = this._DialogMode;
                    // Input dialogs for the manifest are displayed only when no suppression mode
                    // is active, and before any folder or file work, so their answers can feed
                    // later steps.
                    if (this._DialogMode == DIALOG_MODE.show_all_dialogs)
                    {
                        //launch dialogs
                        DialogManager.DisplayInputDialogs(patch);
                    }

                    // determine all other variables after this point
                    try
                    { Directory.CreateDirectory(StrMan.ExpVar(patch.PatchLocalLocation)); }
                    catch (Exception)//5/22/2008: ProgramFiles returns X86 folder as a fail-over - catch and create a new location
                    {
                        // Fallback when creating the expanded local folder throws: a fixed folder
                        // under C:\Program Files ending in the patch name is used instead and
                        // stored back into the manifest, so the manifest copy written below
                        // records the new location.
                        patch.PatchLocalLocation = @"C:\Program Files\Sage\MINOVIO\Updates\" + this.patch.Name;
                        Directory.CreateDirectory(patch.PatchLocalLocation);
                        // CreateDirectory on the fallback may itself throw and be caught by the
                        // outer handler; this explicit check adds a message naming the folder when
                        // the call returns but the folder is absent.
                        if (!Directory.Exists(this.patch.PatchLocalLocation))
                        { throw new ApplicationException("Unable to create alternate patch support folder: " + this.patch.PatchLocalLocation); }
                    }
                    // Created only here, after the patch folder exists; the DictionaryUpdater
                    // deployment below and DetermineCountryCode read its directories.
                    registry = new tsRegistryAnalyzer();
                    // Counting needs the loaded manifest's products, files, services and registry
                    // actions, so it cannot move above LoadXML.
                    PatchSteps = this.CountPatchSteps();
                    logger.AddLogEntry("Initializing Progress Form", ENTRY_TYPE.STANDARD_MESSAGE);
                    // The caption and main message are formatted with the patch name; PatchSteps
                    // sets the length of the bar.
                    progressForm.Initialize(String.Format(Sage.Install.SparrowSDK.Resources.Progress.PROGRESS_CAPTION, this.patch.Name), String.Format(Sage.Install.SparrowSDK.Resources.Progress.PROGRESS_MAIN_MESSAGE, this.patch.Name), PatchSteps);
                    // Support files are embedded resources of this executable and are extracted to
                    // disk here, by resource name, through EmbeddedResourceDeployer.
                    Assembly thisAssembly = Assembly.GetExecutingAssembly();
                    logger.AddLogEntry("Deploying Support Files", ENTRY_TYPE.STANDARD_MESSAGE);
                    logger.AddLogEntry("Deploying: PatchManifest.xsl", ENTRY_TYPE.STANDARD_MESSAGE);
                    // The two stylesheets are placed in the same local folder where
                    // PatchManifest.xml is written at the end of this method.
                    EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.PatchManifest.xsl", Path.Combine(StrMan.ExpVar(this.patch.PatchLocalLocation), "PatchManifest.xsl"), true);
                    logger.AddLogEntry("Deploying: PatchLog.xsl", ENTRY_TYPE.STANDARD_MESSAGE);
                    EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.PatchLog.xsl", Path.Combine(StrMan.ExpVar(this.patch.PatchLocalLocation), "PatchLog.xsl"), true);
                    // Deploy the new Premium 12.1 DLL
                    if (registry.SharedDirectory != "")
                    {
                        // Picks the embedded DictionaryUpdater build by exact SuiteVersion string.
                        // "9.5" and "9.6" have their own builds. "9.7" and "9.8" share one. Any
                        // other value, including "9.50", "10.0" or null (a null string switch
                        // falls to default), gets the 12.1 build. Each build is copied to
                        // SharedDirectory under the fixed name DictionaryUpdater.dll.
                        switch (patch.SuiteVersion)
                        {
                            case "9.5":
                                logger.AddLogEntry("Deploying:  DictionaryUpdater.dll [9.5.x version]", ENTRY_TYPE.STANDARD_MESSAGE);
                                EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.DictionaryUpdater (Latest 9.5.0).dll", Path.Combine(registry.SharedDirectory, "DictionaryUpdater.dll"), true);
                                break;
                            case "9.6":
                                logger.AddLogEntry("Deploying:  DictionaryUpdater.dll [9.6.x version]", ENTRY_TYPE.STANDARD_MESSAGE);
                                EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.DictionaryUpdater (Latest 9.6.0).dll", Path.Combine(registry.SharedDirectory, "DictionaryUpdater.dll"), true);
                                break;
                            case "9.7":
                            case "9.8": 
                                logger.AddLogEntry("Deploying:  DictionaryUpdater.dll [9.7.x+ version]", ENTRY_TYPE.STANDARD_MESSAGE);
                                EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.DictionaryUpdater (Latest 9.7.0).dll", Path.Combine(registry.SharedDirectory, "DictionaryUpdater.dll"), true);
                                break;
                            default:
                                logger.AddLogEntry("Deploying:  DictionaryUpdater.dll [12.1.x version", ENTRY_TYPE.STANDARD_MESSAGE);
                                EmbeddedResourceDeployer.DeployFile(thisAssembly, "Sage.Install.Sparrow.Files.Support.DictionaryUpdater (Latest 12.1.0).dll", Path.Combine(registry.SharedDirectory, "DictionaryUpdater.dll"), true);
                                break;
                        }
                    }
                    // Sets Product.Found and the file versions. The requirements check and most
                    // stages filter on Found, so this must run before them.
                    DetermineUpdateVersions();
                    logger.AddLogEntry("Deploying: PatchManifest.xml", ENTRY_TYPE.STANDARD_MESSAGE);
                    // The manifest is written after versions and Found flags are filled in, so the
                    // local copy holds the values determined on this machine.
                    this.patch.WriteXML(Path.Combine(StrMan.ExpVar(this.patch.PatchLocalLocation), "PatchManifest.xml"));
                    logger.AddLogEntry("Attempting to determine country code: ", ENTRY_TYPE.STANDARD_MESSAGE);
                    // Country detection runs last because it needs registry directories and the
                    // manifest's file list with expanded targets.
                    CountryCode = DetermineCountryCode();
                    logger.AddLogEntry("Country Code is set to: " + this.CountryCode.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                }
            }
            catch (Exception anyXpt)
            {
                // Logged as fatal here; the constructor rewraps and logs the chain again, so the
                // same root message appears more than once in the log.
                logger.AddLogEntry("Exception Caught in Initialize() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_INITIALIZING + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_INITIALIZING, anyXpt);
            }
            // Reached only when no exception occurred; tool mode returns immediately after reading
            // the command line.
            return execMode;
        }

        /// <summary>
        /// Ensure the impersonation identity is used in the updater session, and not the interactive logged in identity.
        /// </summary>
        private void AuthenticateUser()
        {
            // Builds a new WindowsIdentity from the current identity's token and calls Impersonate
            // on it. The returned context is kept only in a local variable and is not reverted in
            // this method.
            IntPtr token = WindowsIdentity.GetCurrent().Token;
            WindowsIdentity newID = new WindowsIdentity(token);
            System.Security.Principal.WindowsImpersonationContext context = newID.Impersonate();
        }

        /// <summary>
        /// Writes the XML log and shows the closing message chosen by inStatus. A succeeded run
        /// that needs a reboot asks to restart. Other statuses show their own messages, and
        /// cancelled or no-products show none. If the user answers Yes to a view-log prompt, the
        /// log opens in the browser. Any exception, for example from a null patch, shows an
        /// unrecoverable-failure box in show_all_dialogs mode and is otherwise swallowed.
        /// </summary>
        public void Finalize(UPDATE_STATUS inStatus)
        {
            // Stays empty if naming the log throws; in that case the browser launch at the end is
            // never reached, since the catch ends the method.
            string sNewLogPath = "";
            // Defaults to No so the log is opened only when one of the prompts below actually
            // returns Yes.
            DialogResult drViewLog = DialogResult.No;

            try
            {
                // move the log file to the destination location
                sNewLogPath = logger.GetNewXMLLogName(this.patch, StrMan.ExpVar(this.patch.PatchBackupFolder + @"\..\"));
                logger.WriteXML(this.patch, sNewLogPath);

                // prompt for restart
                if (this.IsRebootRequired() && inStatus == UPDATE_STATUS.update_succeeded)
                {
                    // The restart question goes through the logger. A Yes answer restarts only in
                    // show_all_dialogs mode, using shutdown with -r -t 05 -f: a forced restart
                    // after five seconds.
                    if (logger.AddLogEntry(String.Format(Resources.Messages.RESTART_MESSAGE, this.patch.Name), ENTRY_TYPE.GENERAL_EXCEPTION, "Restart Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (this._DialogMode == DIALOG_MODE.show_all_dialogs)
                        { System.Diagnostics.Process.Start("ShutDown", "-r -t 05 -f"); }
                    }
                }

                // cleanup and clear environment
                else if (inStatus == UPDATE_STATUS.update_not_needed)
                { logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.NO_UPDATE_REQUIRED, this.patch.AppliesTo), ENTRY_TYPE.STANDARD_MESSAGE, Sage.Install.SparrowSDK.Resources.Errors.NO_UPDATE_REQUIRED_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                else if (inStatus == UPDATE_STATUS.update_succeeded)
                { drViewLog = logger.AddLogEntry(String.Format(Sage.Install.Sparrow.Resources.Messages.PATCH_COMPLETE, this.patch.Name), ENTRY_TYPE.STANDARD_MESSAGE, Sage.Install.Sparrow.Resources.Messages.PATCH_COMPLETE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                else if (inStatus == UPDATE_STATUS.no_products_installed || inStatus == UPDATE_STATUS.update_cancelled)
                {/*do nothing in this branch*/ }
                else if (inStatus == UPDATE_STATUS.update_failed)
                { drViewLog = logger.AddLogEntry(Sage.Install.Sparrow.Resources.Messages.PATCH_FAILED + "\n\n" + Sage.Install.SparrowSDK.Resources.Messages.VIEW_LOG, ENTRY_TYPE.FATAL_ERROR, Sage.Install.SparrowSDK.Resources.Messages.ERROR_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information); }

                // open log in browser
                if (drViewLog == DialogResult.Yes)
                { StdLib.LaunchWebPage(sNewLogPath); }
            }
            catch
            {
                // In suppressed modes a failure here is silent; the box uses DefaultDesktopOnly so
                // it appears without an owner window.
                if (this._DialogMode == DIALOG_MODE.show_all_dialogs)
                { MessageBox.Show(Resources.Messages.PATCH_FAILURE_UNRECOVERABLE, Sage.Install.SparrowSDK.Resources.Messages.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly); }
            }
        }
        
        /// <summary>
        /// If a service was set to restart, and now failed to restart, a restart is
        /// required.
        /// </summary>
        private bool IsRebootRequired()
        {
            // Returns true if a service expected to be running is not. At patch level only
            // services with Restart set are checked. At product level every service of a found
            // product is checked, whatever its Restart flag. Any exception, for example a service
            // name that does not exist, ends the checks and returns the result gathered so far.
            bool retVal = false;

            try
            {
                // Patch-level services flagged Restart are queried first; the first one not in
                // Running state sets the result and leaves this loop.
                foreach (Service oService in this.patch.Services)
                {
                    if (oService.Restart)
                    {
                        ServiceController oSC = new ServiceController(oService.Name);
                        if (oSC.Status != ServiceControllerStatus.Running)
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
                // The break below leaves only the inner loop; the outer loop goes on to other
                // products, but the result cannot go back to false.
                foreach (Product oProduct in this.patch.Products)
                {
                    if (oProduct.Found)
                    {
                        foreach (Service oService in oProduct.Services)
                        {
                            ServiceController oSC = new ServiceController(oService.Name);
                            if (oSC.Status != ServiceControllerStatus.Running)
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return retVal;
        }
        
        #endregion

        #region Helper Methods

        /// <summary>
        /// Searches for a registry key referenced in the patch.  When the key
        /// is found, the key's value is placed into a variable that can be
        /// substituted into text using [variable] syntax.
        /// </summary>
        private void ReadRegistryValues()
        {
            // Runs every patch-level registry action whose Action equals the name
            // read_registry_string, and stores its ValueData as a StrMan variable named [Name].
            // For example, an action named InstallDir that reads D:\App makes [InstallDir] expand
            // to D:\App in later paths. A failure of one action is swallowed and its variable
            // stays undefined. Errors outside the inner try are logged and rethrown.
            try
            {
                foreach (RegistryAction oRA in this.patch.RegistryActions)
                {
                    // Compares the action string with the enum member's name, so the manifest must
                    // spell it exactly as read_registry_string, in the same case.
                    if (oRA.Action == REGISTRY_ACTION.read_registry_string.ToString())
                    {
                        // Runs before progressForm.Initialize is called in Initialize, so this
                        // increment happens before the bar's step total is set.
                        progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_APPLYING_REGISTRY_ACTION, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_APPLYING_REGISTRY_ACTION, oRA.Action));
                        logger.AddLogEntry("Performing RegistryAction:", ENTRY_TYPE.STANDARD_MESSAGE);
                        logger.AddLogEntry("      Action = " + oRA.Action, ENTRY_TYPE.STANDARD_MESSAGE);
                        logger.AddLogEntry("     BaseKey = " + oRA.BaseKey, ENTRY_TYPE.STANDARD_MESSAGE);
                        logger.AddLogEntry("      SubKey = " + oRA.SubKey, ENTRY_TYPE.STANDARD_MESSAGE);
                        logger.AddLogEntry("   ValueName = " + oRA.ValueName, ENTRY_TYPE.STANDARD_MESSAGE);
                        logger.AddLogEntry("   ValueData = " + oRA.ValueData, ENTRY_TYPE.STANDARD_MESSAGE);
                        try
                        {
                            oRA.PerformAction();
                            // The variable takes ValueData as it is after PerformAction returns;
                            // if PerformAction throws, the empty catch skips this line and no
                            // variable is defined.
                            StrMan.AddVariable("[" + oRA.Name + "]", oRA.ValueData.ToString());
                        }
                        catch { }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in ApplyingRegistryActions() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_1, anyXpt);
            }
        }
        
        /// <summary>
        /// Processes command line arguments used to control the installer.
        /// This is not the most effective way to change the patch within 
        /// the Initialize() function, however, for a single stage, this is the
        /// easiest implementation.
        /// </summary>
        private void ReadCommandLine()
        {
            try
            {
                // Every argument is tested against every switch, so a later /S: switch overrides
                // an earlier one. Matching is exact and case-sensitive except for /f.
                // GetCommandLineArgs also returns the program path as its first element, which
                // matches none of the tests.
                foreach (string cmnd in System.Environment.GetCommandLineArgs())
                {
                    if (cmnd == "/S:AD")
                    { this._DialogMode = DIALOG_MODE.suppress_all_dialogs; }
                    if (cmnd == ("/S:UI"))
                    { this._DialogMode = DIALOG_MODE.suppress_all_user_input_dialogs; }

					//update for version 8.x patches
					if(cmnd.ToLower()=="/f")
						 _bForceInstallation=true;

                    // The switch spelling "PMDVersionAutomater" must be matched exactly; any other
                    // spelling leaves tool mode off.
                    if (cmnd == "/Tool=PMDVersionAutomater")
                    { _oPMDAutomator.Apply = true; }
                    // Split on '=' keeps element 1 only. "/VERSIONING_ACTION=major" gives "major",
                    // "/SourcePMD=a=b" gives just "a", and "/SourcePMD=" gives an empty string.
                    // The same applies to the five switches below.
                    if (cmnd.StartsWith("/VERSIONING_ACTION="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.VersioningAction = arrSplit[1]; }
                    if (cmnd.StartsWith("/VERSIONING_METHOD="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.VersioningMethod = arrSplit[1]; }
                    if (cmnd.StartsWith("/SourcePMD="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.SourcePMD = arrSplit[1]; }
                    if (cmnd.StartsWith("/SecondaryPMD="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.SecondaryPMD = arrSplit[1]; }
                    if (cmnd.StartsWith("/SourceUpdateFolder="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.SourceUpdateFolder = arrSplit[1]; }
                    if (cmnd.StartsWith("/SecondaryUpdateFolder="))
                    { string[] arrSplit = cmnd.Split("=".ToCharArray()); _oPMDAutomator.SecondaryUpdateFolder = arrSplit[1]; }
                }
            }
            catch (Exception anyXpt)
            {
                // Logged as a general error and rethrown wrapped; Initialize then wraps it again
                // as an initialization failure.
                logger.AddLogEntry("Exception Caught in ReadCommandLine() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_READING_COMMAND_LINE_PARAMETERS + ": " + anyXpt.Message, ENTRY_TYPE.GENERAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_READING_COMMAND_LINE_PARAMETERS, anyXpt);
            }
        }

        /// <summary>
        /// Maps the manifest's SilentMode string to a dialog mode when the command line left
        /// dialogs fully on. For example, "UI" or "Suppress All User Input Dialogs" suppresses only
        /// input dialogs. "True", "AD" or "Suppress All Dialogs" suppress everything. Other values,
        /// including different letter case, change nothing. Exceptions are swallowed, leaving the
        /// mode as it was.
        /// </summary>
        private void SetSilentModeByPMD()
        {
            try
            {
                // A null SilentMode is excluded before the switch; an empty or unknown string
                // falls to the default case.
                if (this._DialogMode == DIALOG_MODE.show_all_dialogs && this.patch.SilentMode != null)
                {
                    //here we know the dialog mode has not been set to silent - we may want to hide dialogs because they've been pre-answered
                    switch (this.patch.SilentMode)
                    {
                        case SILENT_MODE_AD3:
                        case SILENT_MODE_AD:
                        case SILENT_MODE_AD2:
                            this._DialogMode = DIALOG_MODE.suppress_all_dialogs;
                            break;
                        case SILENT_MODE_UI:
                        case SILENT_MODE_UI2:
                            this._DialogMode = DIALOG_MODE.suppress_all_user_input_dialogs;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the welcome text through the logger with OK/Cancel and returns true only when the
        /// result equals DialogResult.OK.
        /// </summary>
        private bool ShowWelcomeMessage()
        {
            // greet the client, show the name of the patch to be applied
            if (DialogResult.OK == logger.AddLogEntry(String.Format(Sage.Install.Sparrow.Resources.Messages.WELCOME_MESSAGE, this.patch.Name), ENTRY_TYPE.STANDARD_MESSAGE, String.Format(Sage.Install.SparrowSDK.Resources.Messages.READY_TO_INSTALL, this.patch.Name), MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
            { 
                return true;
            }
            else
            { return false; }
        }

        /// <summary>
        /// This method walks through all the products referenced in the patch
        /// and applies the appropriate data to the version nodes automatically.
        /// During most runs, the data will only be mocked, however, in some
        /// instances, a file may not exist, however, the same version for the component
        /// should be applied for the run time.
        /// </summary>
        private void DetermineUpdateVersions()
        {
            // Fills in versions for each product and file. Found is cleared first. A product is
            // marked found, with its FileVersion, when its KeyFile exists after expansion.
            // Otherwise a patch file whose SourceFile equals KeyFile (case-insensitive) and whose
            // target exists marks it found, with the version from the source if present, else the
            // target. Every file then records source and target versions where those files exist.
            try
            {
                foreach (Product oProduct in patch.Products)
                {
                    // Reset on every call so a product is never left marked found from an earlier
                    // run of the same manifest object.
                    oProduct.Found = false;
                    if (File.Exists(StrMan.ExpVar(oProduct.KeyFile)))
                    {
                        oProduct.Found = true;
                        // FileVersion is the version string stored in the file's resource; it can
                        // be null for files without version resources.
                        oProduct.Version = FileVersionInfo.GetVersionInfo(StrMan.ExpVar(oProduct.KeyFile)).FileVersion;
                    }
                    foreach (PatchFile oPatchFile in oProduct.Files)
                    {
                        string sSource = StrMan.ExpVar(oPatchFile.Source());
                        string sTarget = StrMan.ExpVar(oPatchFile.Target());
                        // Matches by comparing SourceFile with KeyFile directly, without variable
                        // expansion. Example: KeyFile "App.exe" and SourceFile "app.EXE" match,
                        // while a KeyFile written as a path with variables does not.
                        if (!oProduct.Found && oPatchFile.SourceFile.ToLower() == oProduct.KeyFile.ToLower() && oPatchFile.TargetExists())
                        {
                            oProduct.Found = true;
                            if (oPatchFile.SourceExists())
                            { oProduct.Version = StdLib.GetVersionInfoAsString(sSource); }
                            else
                            { oProduct.Version = StdLib.GetVersionInfoAsString(sTarget); }
                        }
                        if (oPatchFile.SourceExists())
                        { oPatchFile.SourceVersion = StdLib.GetVersionInfoAsString(sSource); }
                        if (oPatchFile.TargetExists())
                        { oPatchFile.TargetVersion = StdLib.GetVersionInfoAsString(sTarget); }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in DetermineUpdateVersions() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_DETERMINING_UPDATE_FILE_VERSIONS + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_DETERMINING_UPDATE_FILE_VERSIONS, anyXpt);
            }
        }

        /// <summary>
        /// This method controls the progress bar updates - use a modulus statement
        /// based upon the counter after it is incremented to handle different progress
        /// display options.
        /// </summary>
        /// <returns>INT value of the number of steps in the installation</returns>
        private int CountPatchSteps()
        {
            // Step total used to size the progress bar. It starts at 2 and adds 5 per product, 5
            // per product file, 1 for each Restart, Stop, UnInstall and ReInstall flag set on a
            // product service, and 1 per product registry action. Patch-level services and actions
            // are not counted. On an exception the partial count reached so far is returned.
            // Example: one product, three files, two services flagged Stop and Restart gives
            // 2+5+15+4 = 26.
            int intRetVal = 2; //we start at two for "Checking Requirements" and "Checking Locked Files"
            logger.AddLogEntry("Counting Patch Steps", ENTRY_TYPE.STANDARD_MESSAGE);
            try
            {
                foreach (Product oProduct in patch.Products)
                {
                    intRetVal = intRetVal + 5;
                    foreach (PatchFile oPatchFile in oProduct.Files)
                    { intRetVal = intRetVal + 5; }
                    foreach (Service oService in oProduct.Services)
                    {
                        if (oService.Restart) { intRetVal = intRetVal + 1; }
                        if (oService.Stop) { intRetVal = intRetVal + 1; }
                        if (oService.UnInstall) { intRetVal = intRetVal + 1; }
                        if (oService.ReInstall) { intRetVal = intRetVal + 1; }
                    }
                    foreach (RegistryAction oRegAct in oProduct.RegistryActions)
                    { intRetVal = intRetVal + 1; }
                }
            }
            catch (Exception anyXpt)
            { logger.AddLogEntry("Exception Caught in CountPatchSteps(): " + anyXpt.Message, ENTRY_TYPE.GENERAL_ERROR); }
            logger.AddLogEntry("Patch Steps Found: " + intRetVal.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
            return intRetVal;
        }

        /// <summary>
        /// This method is used to determine if any of the files referenced in the
        /// patch as targets for deployment are locked files; which will cause the
        /// installation to fail.
        /// </summary>
        /// <returns>Returns an empty string if no files are locked, otherwise, it returns a list of locked files.</returns>
        private string AreTargetFilesLocked()
        {
            // Returns the locked files among the existing targets of found products. A file counts
            // as locked when it cannot be opened for exclusive read-write access on three tries,
            // with 500 ms pauses between tries. Targets that do not exist are skipped. Example:
            // two locked files A and B give "\nA\nB\n". No locked files give an empty string.
            string retVal = "";

            try
            {
                progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_FOR_LOCKED_FILES, "");
                logger.AddLogEntry("Checking existing target files to determine if they're locked.", ENTRY_TYPE.STANDARD_MESSAGE);
                foreach (Product oProduct in patch.Products)
                    if (oProduct.Found)
                    {
                        foreach (PatchFile oPatchFile in oProduct.Files)
                        {
                            string sFullTargetFile = StrMan.ExpVar(oPatchFile.Target());
                            logger.AddLogEntry("Now checking to determine locked status of: " + sFullTargetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                            if (File.Exists(sFullTargetFile))
                            {
                                logger.AddLogEntry("Attempting to open: " + sFullTargetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_FOR_LOCKED_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_CHECKING_FOR_LOCKED_FILE, sFullTargetFile));
                                int retryCount = 0;
                                bool retry = true;
                                while (retry)
                                {
                                    try
                                    {
                                        // FileShare.None with ReadWrite fails if any other handle
                                        // is open on the file, or if the file is read-only; both
                                        // cases are treated as locked.
                                        FileStream fsLockCheck = File.Open(sFullTargetFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                                        fsLockCheck.Close();
                                        logger.AddLogEntry("Success, the file is now closed again.", ENTRY_TYPE.STANDARD_MESSAGE);
                                        retry = false;
                                    }
                                    catch
                                    { 
                                        //stops retry at the 3rd attempt to open the file
                                        //if this fails, the method has finished
                                        if ((++retryCount) > 2)
                                        { retVal = retVal + sFullTargetFile + "\n"; //returns a single string
                                        // Reached on the third failed open: retryCount goes 1 and
                                        // 2 on the first two failures (each followed by a sleep)
                                        // and 3 here, so each locked file costs about one second
                                        // of waiting.
                                        logger.AddLogEntry("The following file was locked: " + sFullTargetFile, ENTRY_TYPE.FATAL_ERROR);
                                        retry = false; //no more tries
                                        }
                                        else
                                        { 
                                            // Failures before the third try are logged only as
                                            // standard messages; only the final failure is logged
                                            // as fatal.
                                            logger.AddLogEntry(String.Format("The following file was locked:  {0}, attempting retry number {1}  ", sFullTargetFile, retryCount), ENTRY_TYPE.STANDARD_MESSAGE);
                                            System.Threading.Thread.Sleep(500);
                                        }
                                    }
                                }
                            }
                        }
                    }
                // The leading newline makes the list start on its own line when inserted into the
                // locked-file error message.
                if (retVal != "")
                { retVal = "\n" + retVal; }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in AreTargetFilesLocked() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_CHECKING_LOCKED_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_CHECKING_LOCKED_FILES, anyXpt);
            }
            return retVal;
        }

        /// <summary>
        /// Decides whether banned processes block installation. Handling is read from the first
        /// BannedProcess entry only. If none is running, the result is Ignore. With
        /// force_continuation it is Ignore even when some are running. In either suppressed mode a
        /// running banned process gives Abort. In full dialog mode the dialog repeats until the
        /// user clears the processes or confirms an exit. Any exception is logged and returns
        /// Ignore.
        /// </summary>
        private DialogResult CheckForBannedProcesses()
        {
            DialogResult drRetVal = DialogResult.Ignore;

            bool foundBanned = false;
            BANNED_PROC_HANDLING behavior = BANNED_PROC_HANDLING.DEFAULT;
            logger.AddLogEntry("Started Subroutine CheckForBannedProcesses()", ENTRY_TYPE.STANDARD_MESSAGE);
            try
            {
                // now that banned processes are not call specific, we only have to check the settings for the first entry
                if (0 < this.patch.BannedProcesses.Count)
                {
                    // The cast assumes the BannedProcesses collection holds BannedProcess objects;
                    // its handling type applies to the whole list.
                    BannedProcess bp = (BannedProcess)this.patch.BannedProcesses[0];
                    behavior = bp.GetHandlingType();
                    logger.AddLogEntry("Process handling type set to: " + behavior.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                    // The patch-wide check decides whether anything is running; the loop below
                    // only lists which entries are, for the log.
                    if (this.patch.IsProcessRunning())
                    {
                        foundBanned = true;
                        logger.AddLogEntry("The following Banned Process(es) were running:", ENTRY_TYPE.STANDARD_MESSAGE);
                        foreach (BannedProcess bProc in this.patch.BannedProcesses)
                        {
                            if (bProc.IsRunning())
                            {
                                logger.AddLogEntry("  -> " + bProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                            }
                        }
                    }
                }
                if (foundBanned && behavior == BANNED_PROC_HANDLING.force_continuation)
                {
                    drRetVal = DialogResult.Ignore;
                }
                else if (foundBanned && (this._DialogMode == DIALOG_MODE.suppress_all_dialogs || _DialogMode == DIALOG_MODE.suppress_all_user_input_dialogs))
                {
                    drRetVal = DialogResult.Abort;
                }
                else if (foundBanned && this._DialogMode == DIALOG_MODE.show_all_dialogs)
                {
                    drRetVal = DialogResult.Retry;
                    // Loop outcomes: Retry re-tests the processes and becomes Ignore once none
                    // run. Abort asks for confirmation, and Yes returns Abort while No sets Retry
                    // and shows the dialog again. Any other result, such as OK, Ignore or Cancel,
                    // leaves the loop and is returned as it is.
                    while (drRetVal == DialogResult.Retry)
                    {
                        frmBannedProcesses f1 = new frmBannedProcesses(this.patch);
                        logger.AddLogEntry("Displaying the Banned Processes Dialog", ENTRY_TYPE.STANDARD_MESSAGE);
                        drRetVal = f1.ShowDialog();
                        logger.AddLogEntry("Dialog result = " + drRetVal.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                        switch (drRetVal)
                        {
                            case DialogResult.Retry:
                                if (this.patch.IsProcessRunning())
                                {
                                    drRetVal = DialogResult.Retry;
                                    logger.AddLogEntry("The following Banned Process(es) are still running:", ENTRY_TYPE.STANDARD_MESSAGE);
                                    foreach (BannedProcess bProc in this.patch.BannedProcesses)
                                    {
                                        if (bProc.IsRunning())
                                        {
                                            logger.AddLogEntry(bProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                        }
                                    }
                                }
                                else
                                {
                                    drRetVal = DialogResult.Ignore;
                                    logger.AddLogEntry("All Banned Processes were stopped, continuing installation.", ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                                break;
                            case DialogResult.Abort:
                                drRetVal = logger.AddLogEntry("Are you sure you want to exit the installation of " + this.patch.Name + "?", ENTRY_TYPE.STANDARD_MESSAGE, "Exit Installation?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (drRetVal == DialogResult.Yes)
                                {
                                    drRetVal = DialogResult.Abort;
                                    logger.AddLogEntry("The user has chosen to abort installation.", ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                                else
                                {
                                    drRetVal = DialogResult.Retry;
                                    logger.AddLogEntry("User aborted exit, attempting to continue installation.", ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                                break;
                            default: //Ignore, OK, Continue, Skip...all methods that allow the application to move forward are covered here.
                                break;
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                // The error message reuses the locked-files text even though this is the
                // banned-process check; the run continues as if nothing were running.
                logger.AddLogEntry("Exception Caught in CheckForBannedProcesses() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_CHECKING_LOCKED_FILES + ": " + anyXpt.Message, ENTRY_TYPE.GENERAL_ERROR);
                logger.AddLogEntry("Skipping Banned Process check, attempting to continue installation.", ENTRY_TYPE.GENERAL_ERROR);
                drRetVal = DialogResult.Ignore;
            }
            return drRetVal;
        }

        /// <summary>
        /// Decides whether the patch may be applied. Each file's state is OR-ed as
        /// CLIENT_MACHINE_STATE flags into clientState, which is reset per product, and then into
        /// returnMask. The mask is ranked into an UPDATE_STATUS, possibly after asking the user.
        /// Files with a MinVersion or MaxVersion are judged by version numbers, and the rest by
        /// byte comparison and last-write time. The method also creates _oMCA, which later stages
        /// need.
        /// </summary>
        private UPDATE_STATUS DoesMachineMeetRequirements()
        {
            string filePath = "";
            string fileToReadFrom = "";
            // Initial value that is returned unchanged by the too-new and missing-file branches
            // below, which log their messages without assigning a status.
            UPDATE_STATUS iRetVal = UPDATE_STATUS.update_failed;
            bool somethingFound = false;
            //a CLIENT_MACHINE_STATE object is a 2^n bit maskable
            //we can compare two masks using a logical OR, to effectively combine the logic of several state masks.
            CLIENT_MACHINE_STATE clientState = CLIENT_MACHINE_STATE.is_undefined;
            CLIENT_MACHINE_STATE returnMask = CLIENT_MACHINE_STATE.is_undefined;

            try
            {
                progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_REQUIREMENTS, "");
                // Created before the forced-installation test, so stages can use it even when
                // checks are skipped.
                this._oMCA = new MachineConfigurationAnalyzer();
                if (!this._bForceInstallation)
                {
                    // An invalid configuration records only that flag. No product is examined, so
                    // returnMask equals machine_invalid_configuration exactly and the ranking
                    // below reports no products installed.
                    if (!_oMCA.IsValidConfig(this.patch.AppliesToConfigurations))
                    {
                        logger.AddLogEntry("Machine is not in a valid configuration.", ENTRY_TYPE.FATAL_ERROR);
                        returnMask = CLIENT_MACHINE_STATE.machine_invalid_configuration;
                    }
                    else
                    {
                        foreach (Product oProduct in this.patch.Products)
                        {
                            if (!oProduct.Found)
                            { logger.AddLogEntry("Product Not Found, Skipping Requirements Check for Product: " + oProduct.Name, ENTRY_TYPE.STANDARD_MESSAGE); }
                            else
                            {
                                somethingFound = true; // this is used to determine:  "(iRetVal = UPDATE_STATUS.no_products_installed;)"
                                logger.AddLogEntry("Product Found, Checking Requirements for Product: " + oProduct.Name, ENTRY_TYPE.STANDARD_MESSAGE);

                                // Applies to each found product when the manifest sets
                                // PMProductVersionsMustContain and a product manifest path exists
                                // on the machine; a failing product adds
                                // pm_product_version_failure.
                                if (this.patch.PMProductVersionsMustContain != "" && StdLib.GetProductManifestPath() != "" && oProduct.Found)
                                {
                                    logger.AddLogEntry("Verifying Product Manifest Contains Version Substring: " + this.patch.PMProductVersionsMustContain + " for product " + oProduct.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    if (!ProductManifestWriter.DoesApplicationVersionMeetRequirements(this.patch.SuiteName, this.patch.SuiteVersion, oProduct.Name, this.patch.PMProductVersionsMustContain))
                                    {
                                        logger.AddLogEntry("Client machine failed Version Substring Check in Product Manifest!", ENTRY_TYPE.GENERAL_ERROR);
                                        returnMask |= CLIENT_MACHINE_STATE.pm_product_version_failure;
                                    }
                                }

                                // Reset once per product and not per file, so flags set by one
                                // file of a product are still present while later files of that
                                // product are judged.
                                clientState = CLIENT_MACHINE_STATE.is_undefined;
                                foreach (PatchFile oPatchFile in oProduct.Files)
                                {
                                    logger.AddLogEntry("Checking Requirements for File " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                    // Files that carry a MinVersion or MaxVersion take the version
                                    // branch; files with neither go to the byte and date
                                    // comparison in the else branch.
                                    if (oPatchFile.MinVersion != "" || oPatchFile.MaxVersion != "")
                                    {
                                        // version checksum handling
                                        if (!oPatchFile.IgnoreVersionCheck)
                                        {
                                            if (oPatchFile.MinVersion != "")
                                            { logger.AddLogEntry("Check Minimum Version: " + StrMan.ExpVar(oPatchFile.Target()) + " against " + oPatchFile.MinVersion, ENTRY_TYPE.STANDARD_MESSAGE); }
                                            if (oPatchFile.MaxVersion != "")
                                            { logger.AddLogEntry("Check Maximum Version: " + StrMan.ExpVar(oPatchFile.Target()) + " against " + oPatchFile.MaxVersion, ENTRY_TYPE.STANDARD_MESSAGE); }
                                        }
                                        // existence checksum handling
                                        if (oPatchFile.MustExist)
                                        { logger.AddLogEntry("Check For Existence: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE); }

                                        // start filesystem query code
                                        progressForm.SetMessage(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_REQUIREMENTS, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_CHECKING_FILE_EXISTENCE, oPatchFile.Target()));
                                        fileToReadFrom = StrMan.ExpVar(oPatchFile.Target());

                                        // A missing file is flagged only when MustExist is set; a
                                        // missing optional file sets no flag at all.
                                        if ((oPatchFile.MustExist) && !File.Exists(fileToReadFrom))
                                        {
                                            logger.AddLogEntry("File does not exist on the client machine: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.GENERAL_ERROR);
                                            clientState |= CLIENT_MACHINE_STATE.file_is_missing;
                                        }
                                        else if (File.Exists(fileToReadFrom))
                                        {
                                            logger.AddLogEntry("File exists on the client machine: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                            if (!oPatchFile.IgnoreVersionCheck)
                                            {
                                                FileVersionInfo oFVI = FileVersionInfo.GetVersionInfo(fileToReadFrom);
                                                // Builds a four-part version from the numeric
                                                // resource fields. A file without version resources
                                                // yields 0.0.0.0.
                                                Version foundFileVersion = new Version(oFVI.FileMajorPart, oFVI.FileMinorPart, oFVI.FileBuildPart, oFVI.FilePrivatePart);
                                                if ((oPatchFile.SourceExists()) && (foundFileVersion == new Version(oPatchFile.SourceVersion)))
                                                {
                                                    logger.AddLogEntry("Found file has same version as update file.  No update required for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    clientState |= CLIENT_MACHINE_STATE.file_is_up_to_date;
                                                }
                                                else if ((oPatchFile.SourceExists()) && foundFileVersion < new Version(oPatchFile.SourceVersion))
                                                {
                                                    logger.AddLogEntry("Found file has a smaller version than the update file.  An update is required for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    clientState |= CLIENT_MACHINE_STATE.file_is_not_up_to_date;
                                                }
                                                logger.AddLogEntry("Found version of file: " + StrMan.ExpVar(oPatchFile.Target()) + " is " + foundFileVersion.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                if (oPatchFile.MinVersion != "")
                                                {
                                                    progressForm.SetMessage(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_REQUIREMENTS, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_CHECKING_MIN_VERSION, oPatchFile.Target(), oPatchFile.MinVersion));
                                                    Version minimumVersion = new Version(oPatchFile.MinVersion);
                                                    if (foundFileVersion < minimumVersion)
                                                    {
                                                        logger.AddLogEntry("Minimum version check failed for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.GENERAL_ERROR);
                                                        clientState |= CLIENT_MACHINE_STATE.file_is_too_old;
                                                    }
                                                    else
                                                    {
                                                        logger.AddLogEntry("Minimum version check succeeded for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                        clientState |= CLIENT_MACHINE_STATE.file_meets_min_ver;
                                                    }
                                                }
                                                if (oPatchFile.MaxVersion != "")
                                                {
                                                    progressForm.SetMessage(Sage.Install.SparrowSDK.Resources.Progress.STAGE_CHECKING_REQUIREMENTS, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_CHECKING_MAX_VERSION, oPatchFile.Target(), oPatchFile.MaxVersion));
                                                    Version maximumVersion = new Version(oPatchFile.MaxVersion);
                                                    if (maximumVersion < foundFileVersion && oPatchFile.SourceExists() && foundFileVersion != new Version(oPatchFile.SourceVersion) || maximumVersion < foundFileVersion && !oPatchFile.SourceExists())
                                                    {
                                                        logger.AddLogEntry("Maximum version check failed for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.GENERAL_ERROR);
                                                        clientState |= CLIENT_MACHINE_STATE.file_is_too_new;
                                                    }
                                                    else
                                                    {
                                                        logger.AddLogEntry("Maximum version check succeeded for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                        clientState |= CLIENT_MACHINE_STATE.file_meets_max_ver;
                                                    }
                                                }
                                            }
                                        }

                                        // Both the min and the max flag must be present in the
                                        // product's accumulated state, and up_to_date must be
                                        // absent. A file with only a MinVersion sets no max flag
                                        // of its own, so it earns file_meets_ver_requirement only
                                        // if an earlier file of the same product set the max flag.
                                        if ((clientState & CLIENT_MACHINE_STATE.file_meets_min_ver) == CLIENT_MACHINE_STATE.file_meets_min_ver && (clientState & CLIENT_MACHINE_STATE.file_meets_max_ver) == CLIENT_MACHINE_STATE.file_meets_max_ver && (clientState & CLIENT_MACHINE_STATE.file_is_up_to_date) != CLIENT_MACHINE_STATE.file_is_up_to_date)
                                        { clientState |= CLIENT_MACHINE_STATE.file_meets_ver_requirement; }

                                        //MASK:  remembers all states of each file
                                        returnMask = returnMask | clientState;
                                    }
                                    else
                                    {
                                        // Without version limits, identical bytes mean up to date.
                                        // Otherwise last-write times decide, unless
                                        // IgnoreDateTimeCheck is set, in which case no flag is
                                        // added. If either the source or the target is absent, no
                                        // flag is added for this file.
                                        string sourceFile = StrMan.ExpVar(oPatchFile.Source());
                                        filePath = StrMan.ExpVar(oPatchFile.Target());
                                        if (File.Exists(sourceFile) && File.Exists(filePath))
                                        {
                                            if (StdLib.DoFilesMatch(sourceFile, filePath))
                                            {
                                                logger.AddLogEntry("Update file is binarily identical to existing file.  No update required for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                clientState |= CLIENT_MACHINE_STATE.file_is_up_to_date;
                                            }
                                            else if (!oPatchFile.IgnoreDateTimeCheck)
                                            {
                                                DateTime sourceTime = File.GetLastWriteTime(sourceFile);
                                                DateTime targetTime = File.GetLastWriteTime(filePath);
                                                // A source newer than the target needs the update. A
                                                // source older than the target is flagged too new.
                                                // Equal times count as up to date.
                                                if (sourceTime.CompareTo(targetTime) > 0)
                                                {
                                                    logger.AddLogEntry("Update file is newer than existing file.  File: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    logger.AddLogEntry("Source File DateTime: " + sourceTime.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    logger.AddLogEntry("Target File DateTime: " + targetTime.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    clientState |= CLIENT_MACHINE_STATE.file_is_not_up_to_date;
                                                }
                                                else if (sourceTime.CompareTo(targetTime) < 0)
                                                {
                                                    logger.AddLogEntry("Update file is older than existing file.  File: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.GENERAL_ERROR);
                                                    logger.AddLogEntry("Source File DateTime: " + sourceTime.ToString(), ENTRY_TYPE.GENERAL_ERROR);
                                                    logger.AddLogEntry("Target File DateTime: " + targetTime.ToString(), ENTRY_TYPE.GENERAL_ERROR);
                                                    clientState |= CLIENT_MACHINE_STATE.file_is_too_new;
                                                }
                                                else
                                                {
                                                    logger.AddLogEntry("Found file has same modification date as update file.  No update required for: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                    clientState |= CLIENT_MACHINE_STATE.file_is_up_to_date;
                                                }
                                            }
                                            else if (oPatchFile.IgnoreDateTimeCheck)
                                                logger.AddLogEntry("Skipping date/time check on file: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                        }
                                        returnMask = returnMask | clientState;
                                    }
                                }
                            }
                        }
                    }
                }
                //
                // this block used to rank the statuses that were retrieved for each file. If one of the files was "too new" for example,
                // we return this error status to the calling function for informational purposes.
                //
                if (_bForceInstallation)
                {
                    // The ranking is tested in order: forced, invalid configuration, nothing
                    // found, manifest version failure, too old, too new, missing file. After that
                    // come the acceptance cases: version requirement met or up to date with no
                    // backup folder yet, and version met without up to date. Last come the three
                    // prompts asking whether to apply again, and the fallback that cancels.
                    iRetVal = UPDATE_STATUS.requirements_met; //forcing installation
                    logger.AddLogEntry("Forced installation indicated, skipping requirements check.", ENTRY_TYPE.STANDARD_MESSAGE);
                }
                else if (returnMask == CLIENT_MACHINE_STATE.machine_invalid_configuration) // invalid configuration
                {
                    iRetVal = UPDATE_STATUS.no_products_installed;
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_NO_PRODUCTS_INSTALLED, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.ERROR_NO_PRODUCTS_INSTALLED_TITLE);
                }
                else if (!somethingFound)
                {
                    iRetVal = UPDATE_STATUS.no_products_installed;
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_NO_PRODUCTS_INSTALLED, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.ERROR_NO_PRODUCTS_INSTALLED_TITLE);
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.pm_product_version_failure) == CLIENT_MACHINE_STATE.pm_product_version_failure) // added 10/23/2006
                {
                    // Reports requirements_failed, which Finalize shows no closing message for;
                    // the user sees only the message logged here.
                    iRetVal = UPDATE_STATUS.requirements_failed;
                    logger.AddLogEntry("The required release was not found in the ProductManifest.xml.", ENTRY_TYPE.GENERAL_ERROR);
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_MACHINE_TOO_OLD, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.PATCH_WILL_NOT_BE_APPLIED);
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.file_is_too_old) == CLIENT_MACHINE_STATE.file_is_too_old) // too old - failed
                {
                    iRetVal = UPDATE_STATUS.requirements_failed;
                    logger.AddLogEntry("At least one file is too old for this update to be applied.", ENTRY_TYPE.GENERAL_ERROR);
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_MACHINE_TOO_OLD, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.PATCH_WILL_NOT_BE_APPLIED);
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.file_is_too_new) == CLIENT_MACHINE_STATE.file_is_too_new) // too new - failed
                {
                    // No status is assigned here, so iRetVal stays update_failed; the constructor
                    // skips the stages, and Finalize shows the failure prompt after this message.
                    logger.AddLogEntry("At least one file is too new for this update to be applied.", ENTRY_TYPE.GENERAL_ERROR);
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_MACHINE_TOO_NEW, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.PATCH_WILL_NOT_BE_APPLIED);
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.file_is_missing) == CLIENT_MACHINE_STATE.file_is_missing) // file missing - failed
                {
                    // Also leaves update_failed as the result, with the same Finalize behaviour as
                    // the too-new branch.
                    logger.AddLogEntry("At least one file required for this update to be applied does not exist on the machine.", ENTRY_TYPE.GENERAL_ERROR);
                    logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_MISSING_FILES, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Resources.Messages.PATCH_WILL_NOT_BE_APPLIED);
                }
                else if (((returnMask & CLIENT_MACHINE_STATE.file_meets_ver_requirement) == CLIENT_MACHINE_STATE.file_meets_ver_requirement || (returnMask & CLIENT_MACHINE_STATE.file_is_up_to_date) == CLIENT_MACHINE_STATE.file_is_up_to_date) && Directory.Exists(StrMan.ExpVar(patch.PatchBackupFolder)) == false)
                { iRetVal = UPDATE_STATUS.requirements_met; } // there is no backup folder, the update can be accepted.
                else if ((returnMask & CLIENT_MACHINE_STATE.file_meets_ver_requirement) == CLIENT_MACHINE_STATE.file_meets_ver_requirement && (returnMask & CLIENT_MACHINE_STATE.file_is_up_to_date) != CLIENT_MACHINE_STATE.file_is_up_to_date)
                {
                    //no interaction with user - return
                    iRetVal = UPDATE_STATUS.requirements_met;
                }
                // should the user be asked...
                else if ((returnMask & CLIENT_MACHINE_STATE.file_meets_ver_requirement) != CLIENT_MACHINE_STATE.file_meets_ver_requirement && (returnMask & CLIENT_MACHINE_STATE.file_is_up_to_date) == CLIENT_MACHINE_STATE.file_is_up_to_date)
                {
                    // Reached when the backup folder already exists, no file met a version
                    // requirement, and some file is up to date, which suggests the update was
                    // applied before. Yes or OK continues, and any other answer cancels.
                    DialogResult drContinueCancelNo = logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_APPLIED, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_APPLIED_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drContinueCancelNo == DialogResult.Yes || drContinueCancelNo == DialogResult.OK)
                    { iRetVal = UPDATE_STATUS.requirements_met; }
                    else
                    { iRetVal = UPDATE_STATUS.update_cancelled; }
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.file_meets_ver_requirement) == CLIENT_MACHINE_STATE.file_meets_ver_requirement && (returnMask & CLIENT_MACHINE_STATE.file_is_up_to_date) == CLIENT_MACHINE_STATE.file_is_up_to_date && (returnMask & CLIENT_MACHINE_STATE.file_is_not_up_to_date) == CLIENT_MACHINE_STATE.file_is_not_up_to_date)
                {
                    // Mixed state, with some files meeting requirements, some up to date and some
                    // not, is reported as a partially applied update; the answer decides between
                    // continuing and cancelling.
                    DialogResult drContinueCancelNo = logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_PARTIALLY_APPLIED, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_APPLIED_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drContinueCancelNo == DialogResult.Yes || drContinueCancelNo == DialogResult.OK)
                    { iRetVal = UPDATE_STATUS.requirements_met; }
                    else
                    { iRetVal = UPDATE_STATUS.update_cancelled; }
                }
                else if ((returnMask & CLIENT_MACHINE_STATE.file_meets_ver_requirement) == CLIENT_MACHINE_STATE.file_meets_ver_requirement && (returnMask & CLIENT_MACHINE_STATE.file_is_up_to_date) == CLIENT_MACHINE_STATE.file_is_up_to_date && (returnMask & CLIENT_MACHINE_STATE.file_is_not_up_to_date) != CLIENT_MACHINE_STATE.file_is_not_up_to_date)
                {
                    // All version-checked files either meet requirements or are already up to
                    // date, and none is out of date; the user is asked as in the fully-applied
                    // case.
                    DialogResult drContinueCancelNo = logger.AddLogEntry(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_APPLIED, this.patch.AppliesTo), ENTRY_TYPE.GENERAL_ERROR, Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATE_APPLIED_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drContinueCancelNo == DialogResult.Yes || drContinueCancelNo == DialogResult.OK)
                    { iRetVal = UPDATE_STATUS.requirements_met; }
                    else
                    { iRetVal = UPDATE_STATUS.update_cancelled; }
                }
                else
                {
                    // Any mask matching none of the branches above ends here, and the run is
                    // cancelled without a question.
                    logger.AddLogEntry("The update was unable to determine the machine's configuration.  The installation has been cancelled.", ENTRY_TYPE.GENERAL_ERROR);
                    iRetVal = UPDATE_STATUS.update_cancelled;
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in DoesMachineMeetRequirements() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_CHECKING_REQUIREMENTS + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_CHECKING_REQUIREMENTS, anyXpt);
            }

            // Logged only when no exception escaped; an exception above skips this entry.
            logger.AddLogEntry("Client machine state has been determined to be: " + returnMask.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
            
            return iRetVal;
        }	

        #endregion

        #region Data Driven Behavioral Methods

        /// <summary>
        /// Launches external actions by level. Patch-level actions run when sLevel is empty, "All"
        /// or "Patch", and product-level actions of found, configuration-valid products when it is
        /// empty, "All" or "Product". A non-empty sKey keeps only actions with that Key. A negative
        /// exit code stops the stage with an exception, while zero or any positive value counts as
        /// success. A ServiceProcess TimeoutException is swallowed, and the stage then ends
        /// normally.
        /// </summary>
        private void Stage_LaunchExternalAction(string sLevel, string sProduct, string sKey)
        {
            try
            {
                int iExitCode = 0;
                // Hidden and refreshed before launching, so the external programs' windows are not
                // covered by the progress window; it is shown again at the end of the method.
                progressForm.Hide();
                progressForm.Refresh();

                logger.AddLogEntry("STAGE STARTED:  Launching External Actions", ENTRY_TYPE.STANDARD_MESSAGE);

                if (string.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Patch")
                {
                    logger.AddLogEntry("Launching Patch Level External Actions", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (ExternalAction ea in this.patch.ExternalActions)
                    {
                        if (ea.Key == sKey || string.IsNullOrEmpty(sKey))
                        {
                            // Uses _oMCA from the requirements check, so this stage depends on
                            // running after it, which both callers ensure.
                            if (this._oMCA.IsValidConfig(ea.AppliesToConfigurations))
                            {
                                logger.AddLogEntry("Launching External Action: " + ea.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                iExitCode = ea.Launch();
                                // Example: exit code 1 is logged as success; exit code -1 logs a
                                // failure and throws, which the catch below wraps again with the
                                // same error message.
                                if (iExitCode >= 0)
                                { logger.AddLogEntry("External Action Successfully Executed.  Exit code = " + iExitCode, ENTRY_TYPE.STANDARD_MESSAGE); }
                                else
                                {
                                    logger.AddLogEntry("External Action Failed with exit code = " + iExitCode, ENTRY_TYPE.GENERAL_ERROR);
                                    throw new ApplicationException(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_LAUNCHING_EXTERNAL_ACTION));
                                }
                            }
                        }
                    }
                }

                //launch product level external actions 
                if (string.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Product")
                {
                    logger.AddLogEntry("Launching Product Level External Actions", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product p in this.patch.Products)
                    {
                        if ((p.Found == true))
                        {
                            if (p.Name == sProduct || sProduct == "All" || string.IsNullOrEmpty(sProduct))
                            {
                                if (this._oMCA.IsValidConfig(p.AppliesToConfigurations))
                                {
                                    foreach (ExternalAction ea in p.ExternalActions)
                                    {
                                        if (ea.Key == sKey || string.IsNullOrEmpty(sKey))
                                        {
                                            if (this._oMCA.IsValidConfig(ea.AppliesToConfigurations))
                                            {
                                                logger.AddLogEntry("Launching External Action " + ea.Name + " for product " + p.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                iExitCode = ea.Launch();
                                                if (iExitCode >= 0)
                                                { logger.AddLogEntry("External Action Successfully Executed.  Exit code = " + iExitCode, ENTRY_TYPE.STANDARD_MESSAGE); }
                                                else
                                                {
                                                    logger.AddLogEntry("External Action Failed with exit code " + iExitCode, ENTRY_TYPE.GENERAL_ERROR);
                                                    throw new ApplicationException(String.Format(Sage.Install.SparrowSDK.Resources.Errors.ERROR_LAUNCHING_EXTERNAL_ACTION));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.ServiceProcess.TimeoutException) { }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in LaunchExternalAction( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_LAUNCHING_EXTERNAL_ACTION + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_LAUNCHING_EXTERNAL_ACTION, anyXpt);
            }
            // These lines run on every path that does not throw, in any dialog mode; on the
            // exception path the window stays hidden.
            progressForm.Show();
            progressForm.Refresh();
        }

        /// <summary>
        /// Runs NGen.exe from the current runtime's directory for product files whose NGenAction is
        /// exactly "Install". Only the product level does anything: sLevel "Patch" logs the start
        /// and returns. Products must be found and configuration-valid, files must match sKey when
        /// it is given, and files must be valid for the configuration. A non-zero exit code is
        /// logged and does not stop the stage.
        /// </summary>
        private void Stage_NGenFiles(string sLevel, string sProduct, string sKey)
        {
            try
            {
                string targetFile = "";
                logger.AddLogEntry("STAGE STARTED:  Running NGen.exe", ENTRY_TYPE.STANDARD_MESSAGE);
                System.Diagnostics.Process myProc = new System.Diagnostics.Process();
                // GetRuntimeDirectory gives the folder of the runtime running this installer, so
                // the matching framework version's NGen is used.
                myProc.StartInfo.FileName = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "NGen.exe");
                logger.AddLogEntry("Setting NGen.exe to: " + myProc.StartInfo.FileName, ENTRY_TYPE.STANDARD_MESSAGE);

                //handle product-level NGen commands
                if (sLevel == "All" || sLevel == "Product" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Running NGen at Product Level", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (sProduct == "All" || oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Running NGen for Product " + oProduct.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        // Incremented for each file of a matching product, before
                                        // the NGenAction and key filters, so skipped files also
                                        // advance the bar.
                                        progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_EXECUTING_NGEN, String.Format(Sage.Install.SparrowSDK.Resources.Progress.STAGE_EXECUTING_NGEN_ON_FILE, StrMan.ExpandVariables(oPatchFile.Target())));
                                        if (oPatchFile.NGenAction == "Install")
                                        {
                                            if (oPatchFile.Key == sKey || String.IsNullOrEmpty(sKey))
                                            {
                                                if (this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                                {
                                                    myProc.StartInfo.Arguments = "";
                                                    targetFile = StrMan.ExpandVariables(oPatchFile.Target());
                                                    // Example: action Install, target C:\App\a.dll and
                                                    // parameters /nologo give: Install "C:\App\a.dll"
                                                    // /nologo. The quotes keep paths with spaces
                                                    // together. One Process object is reused, and its
                                                    // arguments are replaced for each file.
                                                    myProc.StartInfo.Arguments = oPatchFile.NGenAction + " \"" + targetFile + "\" " + oPatchFile.NGenParameters;
                                                    if (myProc.StartInfo.Arguments != "")
                                                    {
                                                        logger.AddLogEntry("Setting NGen parameters set to: " + myProc.StartInfo.Arguments, ENTRY_TYPE.STANDARD_MESSAGE);
                                                        logger.AddLogEntry("Launching NGen.exe", ENTRY_TYPE.STANDARD_MESSAGE);
                                                        myProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                                        myProc.Start();
                                                        // Files are compiled one at a time; each run must
                                                        // exit before the next starts.
                                                        myProc.WaitForExit();
                                                        if (myProc.ExitCode == 0)
                                                        { logger.AddLogEntry("Successfully executed NGen.exe on " + targetFile + ".", ENTRY_TYPE.STANDARD_MESSAGE); }
                                                        else
                                                        { logger.AddLogEntry("NGen.exe failed on " + targetFile + " with exit code: " + myProc.ExitCode, ENTRY_TYPE.STANDARD_MESSAGE); }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.ServiceProcess.TimeoutException) { }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in Stage_NGenFiles( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_EXECUTING_NGEN_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_EXECUTING_NGEN_1, anyXpt);
            }
        }

        /// <summary>
        /// Stops services flagged Stop. Patch-level services run for level empty, "All" or "Patch",
        /// and services of found, configuration-valid products for level empty, "All" or "Product".
        /// A non-empty sKey keeps only services with that Key. A ServiceProcess TimeoutException
        /// ends the stage early without error, so later services in the same call are not stopped.
        /// Other errors are logged and rethrown.
        /// </summary>
        private void Stage_StopServices(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Stopping Services", ENTRY_TYPE.STANDARD_MESSAGE);
                if (sLevel == "All" || sLevel == "Patch" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Stopping Patch Level Services", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Service oService in patch.Services)
                    {
                        if (oService.Stop)
                        {
                            if (oService.Key == sKey || String.IsNullOrEmpty(sKey))
                            {
                                // Each service carries its own AppliesToConfigurations, checked in
                                // addition to the level and key filters.
                                if (this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Stopping service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oService.StopService();
                                    logger.AddLogEntry("Service stopped: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level stopping commands
                if (sLevel == "All" || sLevel == "Product" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Stopping Product Level Services", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (sProduct == "All" || oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    foreach (Service oService in oProduct.Services)
                                    {
                                        if (oService.Stop)
                                        {
                                            if (oService.Key == sKey || String.IsNullOrEmpty(sKey))
                                            {
                                                if (this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                                {
                                                    logger.AddLogEntry("For Product " + oProduct.Name + ", stopping service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                    oService.StopService();
                                                    logger.AddLogEntry("For Product " + oProduct.Name + ", service stopped: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.ServiceProcess.TimeoutException) { }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StopServices( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_SERVICE_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_SERVICE_1, anyXpt);
            }
        }

        /// <summary>
        /// Starts services flagged Restart, with the same level, product, key and configuration
        /// filters as Stage_StopServices. Unlike most stages, errors are logged and not rethrown,
        /// so a failing start ends this stage but lets the stage sequence continue;
        /// IsRebootRequired later detects services left stopped.
        /// </summary>
        private void Stage_StartServices(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Starting Services", ENTRY_TYPE.STANDARD_MESSAGE);
                if (sLevel == "All" || sLevel == "Patch" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Starting Patch Level Services", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Service oService in patch.Services)
                    {
                        if (oService.Restart == true)
                        {
                            if (oService.Key == sKey || String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Starting service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oService.StartService();
                                    logger.AddLogEntry("Service Started: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level starting commands
                if (sLevel == "All" || sLevel == "Product" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Starting Product Level Services", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (sProduct == "All" || oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    foreach (Service oService in oProduct.Services)
                                    {
                                        if (oService.Restart)
                                        {
                                            if (oService.Key == sKey || String.IsNullOrEmpty(sKey))
                                            {
                                                if (this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                                {
                                                    logger.AddLogEntry("For Product " + oProduct.Name + ", Starting service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                    oService.StartService();
                                                    logger.AddLogEntry("For Product " + oProduct.Name + ", Service Started: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            } catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StartServices( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STARTING_SERVICE_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
            }
        }

        /// <summary>
        /// Stops IIS application pools flagged Stop, at patch and/or product level. A pool with an
        /// empty AppliesToConfigurations is accepted explicitly. The configuration check uses a new
        /// MachineConfigurationAnalyzer created here, not _oMCA, and product-level pools are not
        /// filtered by the product's own configuration. InitialPatchStages calls this before the
        /// progress window is shown.
        /// </summary>
        private void Stage_StopIISApplicationPools(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Stopping IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                MachineConfigurationAnalyzer oMCA = new MachineConfigurationAnalyzer();
                if (sLevel == "All" || sLevel == "Patch" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Stopping Patch Level IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (IISApplicationPool oIISAppPool in patch.IISApplicationPools)
                    {
                        if (oIISAppPool.Stop)
                        {
                            if (oIISAppPool.Key == sKey || String.IsNullOrEmpty(sKey))
                            {
                                if (oMCA.IsValidConfig(oIISAppPool.AppliesToConfigurations) || String.IsNullOrEmpty(oIISAppPool.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Stopping IIS Application Pool: " + oIISAppPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oIISAppPool.StopIISApplicationPool();
                                    logger.AddLogEntry("IIS Application Pool stopped: " + oIISAppPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level stopping commands
                if (sLevel == "All" || sLevel == "Product" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Stopping Product Level IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (sProduct == "All" || oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct))
                            {
                                foreach (IISApplicationPool oIISApplicationPool in oProduct.IISApplicationPools)
                                {
                                    if (oIISApplicationPool.Stop)
                                    {
                                        if (oIISApplicationPool.Key == sKey || String.IsNullOrEmpty(sKey))
                                        {
                                            if (oMCA.IsValidConfig(oIISApplicationPool.AppliesToConfigurations) || String.IsNullOrEmpty(oIISApplicationPool.AppliesToConfigurations))
                                            {
                                                logger.AddLogEntry("For Product " + oProduct.Name + ", stopping IIS Application Pool: " + oIISApplicationPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                oIISApplicationPool.StopIISApplicationPool();
                                                logger.AddLogEntry("For Product " + oProduct.Name + ", IIS Application Pool stopped: " + oIISApplicationPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StopIISApplicationPools( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_IISAPPPOOL_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_IISAPPPOOL_1, anyXpt);
            }
        }

        /// <summary>
        /// Starts IIS application pools flagged Restart, using the same level, product, key and
        /// configuration filters as Stage_StopIISApplicationPools. Failures are logged and
        /// rethrown, so a pool that fails to start ends the stage sequence.
        /// </summary>
        private void Stage_StartIISApplicationPools(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Starting IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                MachineConfigurationAnalyzer oMCA = new MachineConfigurationAnalyzer();
                if (sLevel == "All" || sLevel == "Patch" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Starting Patch Level IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (IISApplicationPool oIISAppPool in patch.IISApplicationPools)
                    {
                        if (oIISAppPool.Restart)
                        {
                            if (oIISAppPool.Key == sKey || String.IsNullOrEmpty(sKey))
                            {
                                if (oMCA.IsValidConfig(oIISAppPool.AppliesToConfigurations) || String.IsNullOrEmpty(oIISAppPool.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Starting IIS Application Pool: " + oIISAppPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oIISAppPool.StartIISApplicationPool();
                                    logger.AddLogEntry("IIS Application Pool Started: " + oIISAppPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level starting commands
                if (sLevel == "All" || sLevel == "Product" || String.IsNullOrEmpty(sLevel))
                {
                    logger.AddLogEntry("Starting Product Level IIS Application Pools", ENTRY_TYPE.STANDARD_MESSAGE);
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (sProduct == "All" || oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct))
                            {
                                foreach (IISApplicationPool oIISApplicationPool in oProduct.IISApplicationPools)
                                {
                                    if (oIISApplicationPool.Restart)
                                    {
                                        if (oIISApplicationPool.Key == sKey || String.IsNullOrEmpty(sKey))
                                        {
                                            if (oMCA.IsValidConfig(oIISApplicationPool.AppliesToConfigurations) || String.IsNullOrEmpty(oIISApplicationPool.AppliesToConfigurations))
                                            {
                                                logger.AddLogEntry("For Product " + oProduct.Name + ", Starting IIS Application Pool: " + oIISApplicationPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                oIISApplicationPool.StartIISApplicationPool();
                                                logger.AddLogEntry("For Product " + oProduct.Name + ", IIS Application Pool Started: " + oIISApplicationPool.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StartIISApplicationPools( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STARTING_IISAPPPOOL_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_STARTING_IISAPPPOOL_1, anyXpt);
            }
        }

        /// <summary>
        /// Stops processes flagged Stop. Unlike the service stages, the process Key is compared for
        /// equality with sKey and an empty sKey is not a wildcard: with sKey "" only processes
        /// whose Key is "" match, and null matches only null. Product-level processes are
        /// considered only when sKey is empty and the product is found and valid for the
        /// configuration.
        /// </summary>
        private void Stage_StopProcesses(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Stopping Processes", ENTRY_TYPE.STANDARD_MESSAGE);
                if (sLevel == "Patch" || sLevel == "All" || String.IsNullOrEmpty(sLevel))
                {
                    foreach (Sage.Install.SparrowSDK.CoreObjects.Process oPatchProc in patch.Processes)
                    {
                        if (oPatchProc.Stop)
                        {
                            if (oPatchProc.Key == sKey)
                            {
                                if (this._oMCA.IsValidConfig(oPatchProc.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Stopping process: " + oPatchProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oPatchProc.StopProcesses();
                                    logger.AddLogEntry("Process stopped : " + oPatchProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level stopping commands
                if (sLevel == "Product" || sLevel == "All" || String.IsNullOrEmpty(sLevel))
                {
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                            {
                                if (String.IsNullOrEmpty(sKey))
                                {
                                    if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                    {
                                        foreach (Sage.Install.SparrowSDK.CoreObjects.Process oPatchProc in oProduct.Processes)
                                        {
                                            if (oPatchProc.Stop)
                                            {
                                                if (oPatchProc.Key == sKey)
                                                {
                                                    if (this._oMCA.IsValidConfig(oPatchProc.AppliesToConfigurations))
                                                    {
                                                        logger.AddLogEntry("For Product " + oProduct.Name + ", stopping process: " + oPatchProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                        oPatchProc.StopProcesses();
                                                        logger.AddLogEntry("For Product " + oProduct.Name + ", process stopped: " + oPatchProc.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StopProccesses( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_PROCESS_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_STOPPING_PROCESS_1, anyXpt);
            }
        }

        /// <summary>
        /// Starts processes flagged ReStart. A process must also match sProduct by its Product
        /// value (or sProduct is "All" or empty), and its Key must equal sKey exactly, as in
        /// Stage_StopProcesses. Product-level processes need an empty sKey and a found,
        /// configuration-valid product.
        /// </summary>
        private void Stage_StartProcesses(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Starting Processes", ENTRY_TYPE.STANDARD_MESSAGE);
                if (sLevel == "All" || String.IsNullOrEmpty(sLevel) || sLevel == "Patch")
                {
                    foreach (Sage.Install.SparrowSDK.CoreObjects.Process pProcess in patch.Processes)
                    {
                        if (pProcess.ReStart)
                        {
                            if (pProcess.Product == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                            {
                                if (pProcess.Key == sKey)
                                {
                                    if (this._oMCA.IsValidConfig(pProcess.AppliesToConfigurations))
                                    {
                                        logger.AddLogEntry("Starting process: " + pProcess.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                        pProcess.StartProcesses();
                                        logger.AddLogEntry("Process started: " + pProcess.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    }
                                }
                            }
                        }
                    }
                }

                //handle product-level starting commands
                if (sLevel == "All" || String.IsNullOrEmpty(sLevel) || sLevel == "Product")
                {
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                            {
                                if (String.IsNullOrEmpty(sKey))
                                {
                                    if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                    {
                                        foreach (Sage.Install.SparrowSDK.CoreObjects.Process pProcess in oProduct.Processes)
                                        {
                                            if (pProcess.ReStart)
                                            {
                                                if (pProcess.Product == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                                                {
                                                    if (pProcess.Key == sKey)
                                                    {
                                                        if (this._oMCA.IsValidConfig(pProcess.AppliesToConfigurations))
                                                        {
                                                            logger.AddLogEntry("For Product " + oProduct.Name + ", starting process: " + pProcess.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                            pProcess.StartProcesses();
                                                            logger.AddLogEntry("For Product " + oProduct.Name + ", process started: " + pProcess.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in StartProcesses(" + sLevel + ", " + sProduct + ", " + sKey + ") - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_STARTING_PROCESS_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_STARTING_PROCESS_1, anyXpt);
            }
        }

        /// <summary>
        /// Performs the registry actions of found products, filtered by sProduct and by
        /// configuration, and only when sKey is empty; sLevel is not read. Patch-level actions are
        /// not touched here, since ReadRegistryValues already ran the read actions among them.
        /// Unlike ReadRegistryValues, a failing action ends the stage with an exception.
        /// </summary>
        private void Stage_ApplyingRegistryActions(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Applying Registry Actions", ENTRY_TYPE.STANDARD_MESSAGE);
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Found == true)
                    {
                        if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                        {
                            if (String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    foreach (RegistryAction oRegAct in oProduct.RegistryActions)
                                    {
                                        if (this._oMCA.IsValidConfig(oRegAct.AppliesToConfigurations))
                                        {
                                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_APPLYING_REGISTRY_ACTION, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_APPLYING_REGISTRY_ACTION, oRegAct.Action));
                                            logger.AddLogEntry("Performing RegistryAction:", ENTRY_TYPE.STANDARD_MESSAGE);
                                            logger.AddLogEntry("      Action = " + oRegAct.Action, ENTRY_TYPE.STANDARD_MESSAGE);
                                            logger.AddLogEntry("     BaseKey = " + oRegAct.BaseKey, ENTRY_TYPE.STANDARD_MESSAGE);
                                            logger.AddLogEntry("      SubKey = " + oRegAct.SubKey, ENTRY_TYPE.STANDARD_MESSAGE);
                                            logger.AddLogEntry("   ValueName = " + oRegAct.ValueName, ENTRY_TYPE.STANDARD_MESSAGE);
                                            logger.AddLogEntry("   ValueData = " + oRegAct.ValueData, ENTRY_TYPE.STANDARD_MESSAGE);
                                            oRegAct.PerformAction();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in ApplyingRegistryActions( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_1, anyXpt);
            }
        }

        /// <summary>
        /// Uninstalls services flagged UnInstall. At patch level a service must have Product equal
        /// to sProduct and Key equal to sKey, with no "All" or empty wildcard. At product level the
        /// product name must equal sProduct exactly and sKey is not consulted. Services must be
        /// valid for the machine configuration at both levels.
        /// </summary>
        private void Stage_UninstallServices(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Uninstalling Services", ENTRY_TYPE.STANDARD_MESSAGE);
                if (String.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Patch")
                {
                    foreach (Service oService in patch.Services)
                    {
                        if (oService.UnInstall)
                        {
                            if (oService.Product == sProduct && oService.Key == sKey)
                            {
                                if (this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                {
                                    logger.AddLogEntry("Uninstalling service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    oService.Uninstall();
                                    logger.AddLogEntry("Service uninstalled: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                }
                            }
                        }
                    }
                }

                //handle product-level service parsing ... NOTE:  This is only handled once per product (no SKU handling is possible)
                if (String.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Product")
                {
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true)
                        {
                            if (oProduct.Name == sProduct && this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                            {
                                foreach (Service oService in oProduct.Services)
                                {
                                    if (oService.UnInstall)
                                    {
                                        if (oService.Product == sProduct && this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                        {
                                            logger.AddLogEntry("For Product " + oProduct.Name + ", uninstalling service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                            oService.Uninstall();
                                            logger.AddLogEntry("For Product " + oProduct.Name + ", service uninstalled: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in UninstallServices(" + sLevel + ", " + sProduct + ", " + sKey + ") - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_UNINSTALL_SERVICE_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UNINSTALL_SERVICE_1, anyXpt);
            }
        }

        /// <summary>
        /// Reinstalls services flagged ReInstall by calling Install. At patch level the service Key
        /// must equal sKey. At product level the product must be found, named exactly sProduct and
        /// valid for the configuration, sKey must be empty, and the service Key must equal that
        /// empty sKey.
        /// </summary>
        private void Stage_InstallServices(string sLevel, string sProduct, string sKey)
        {
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Installing Services", ENTRY_TYPE.STANDARD_MESSAGE);
                if (String.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Patch")
                {
                    foreach (Service oService in patch.Services)
                    {
                        if (oService.ReInstall)
                        {
                            if (oService.Key == sKey && this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                            {
                                logger.AddLogEntry("Reinstalling service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                oService.Install();
                                logger.AddLogEntry("Service reinstalled: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                            }
                        }
                    }
                }

                //handle product-level service parsing ... NOTE:  This is only handled once per product (no SKU handling is possible)
                if (String.IsNullOrEmpty(sLevel) || sLevel == "All" || sLevel == "Product")
                {
                    foreach (Product oProduct in patch.Products)
                    {
                        if (oProduct.Found == true && oProduct.Name == sProduct && String.IsNullOrEmpty(sKey) && this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                        {
                            foreach (Service oService in oProduct.Services)
                            {
                                if (oService.ReInstall)
                                {
                                    if (oService.Key == sKey && this._oMCA.IsValidConfig(oService.AppliesToConfigurations))
                                    {
                                        logger.AddLogEntry("For Product " + oProduct.Name + ", reinstalling service: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                        oService.Install();
                                        logger.AddLogEntry("For Product " + oProduct.Name + ", service reinstalled: " + oService.Name, ENTRY_TYPE.STANDARD_MESSAGE);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in InstallServices(" + sLevel + ", " + sProduct + ", " + sKey + ") - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_INSTALL_SERVICE_1 + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_INSTALL_SERVICE_1, anyXpt);
            }
        }

        /// <summary>
        /// Rebuilds PatchUpdatesFolder from scratch and copies each matching product's source files
        /// into a subfolder named by the file's BackupFolder. Found and configuration flags are not
        /// checked. Only files whose SourceType is VERSION_CONTROL_SYSTEM or FILESYSTEM are copied,
        /// and nothing is copied when sKey is given. A second call in one run deletes what the
        /// first one copied.
        /// </summary>
        private void Stage_PopulateUpdatesFolder(string sLevel, string sProduct, string sKey)
        {
            try
            {
                string targetFile = "";
                string backupPath = "";
                string sTargetFolder = StrMan.ExpVar(this.patch.PatchUpdatesFolder);
                logger.AddLogEntry("STAGE STARTED:  Populate Updates Folder", ENTRY_TYPE.STANDARD_MESSAGE);
                // Deleted recursively first, so the folder holds only files copied by this call.
                if (Directory.Exists(sTargetFolder))
                { Directory.Delete(sTargetFolder, true); }
                if (!Directory.Exists(sTargetFolder))
                { Directory.CreateDirectory(sTargetFolder); }
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct) || sProduct == "All")
                    {
                        if (String.IsNullOrEmpty(sKey))
                        {
                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_POPULATING_UPDATE_FOLDER, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_POPULATING_UPDATE_FOLDER, this.patch.PatchUpdatesFolder, "All Files"));
                            foreach (PatchFile oPatchFile in oProduct.Files)
                            {
                                if (String.IsNullOrEmpty(sKey))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_POPULATING_UPDATE_FOLDER, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_POPULATING_UPDATE_FOLDER, this.patch.PatchUpdatesFolder, oPatchFile.Target()));
                                    // targetFile is built only for the log message; the copy below
                                    // goes to the folder backupPath.
                                    backupPath = Path.Combine(sTargetFolder, oPatchFile.BackupFolder);
                                    targetFile = Path.Combine(backupPath, oPatchFile.TargetFile);

                                    if (oPatchFile.SourceType == PF_SOURCE_TYPE.VERSION_CONTROL_SYSTEM || oPatchFile.SourceType == PF_SOURCE_TYPE.FILESYSTEM)
                                    {
                                        logger.AddLogEntry("Deploying file to Updates Folder: " + targetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                        string fileToReadFrom = "";
                                        if (this.CountryCode == COUNTRY_CODE.en_us || !oPatchFile.IsCountrySpecific)
                                        { fileToReadFrom = StrMan.ExpVar(oPatchFile.Source()); }
                                        else
                                        {
                                            // Country-specific files come from a subfolder named
                                            // by the enum value, with no fallback here. Example:
                                            // SourceFolder [Src], CountryCode en_can and
                                            // SourceFile a.scr give the expanded Src folder plus
                                            // \en_can\a.scr. If that file is absent, the copy
                                            // fails and the stage throws.
                                            fileToReadFrom = StrMan.ExpVar(oPatchFile.SourceFolder) + @"\" + this.CountryCode.ToString() + @"\" + oPatchFile.SourceFile;
                                        }
                                        StdLib.CopyFile(fileToReadFrom, backupPath);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in PopulateUpdatesFolder( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_POPULATING_UPDATES_FOLDER + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_POPULATING_UPDATES_FOLDER, anyXpt);
            }
        }

        /// <summary>
        /// Backs up the product manifest and the existing targets of matching files flagged Backup.
        /// Found is not checked. Each file is copied to a permanent backup location once, and the
        /// first copy is kept unless the target ends in .DCT, which is copied every time. Each file
        /// is also copied into a timestamped snapshot folder. With a non-empty sKey no product
        /// files are backed up.
        /// </summary>
        private void Stage_BackupFiles(string sLevel, string sProduct, string sKey)
        {
            try
            {
                string targetFile = "";
                string sourcePMDLocation = StdLib.GetProductManifestPath();  // assumes local install, creates the full path to the file in question.
                string sTargetFolder = StrMan.ExpVar(this.patch.PatchBackupFolder);
                // Computed once per call, so all files of one call share a snapshot folder. The
                // format is year-month-day, then a 12-hour hour-minute-second with AM/PM. Two
                // calls within the same second reuse one folder.
                string dtFolder = string.Format("Snapshot {0:yyyy-MM-dd_hh-mm-ss-tt}", System.DateTime.Now);
                logger.AddLogEntry("STAGE STARTED:  Backing Up Files", ENTRY_TYPE.STANDARD_MESSAGE);
                if (!Directory.Exists(sTargetFolder))
                { Directory.CreateDirectory(sTargetFolder); }
                // An empty manifest path means there is no product manifest on this machine to
                // back up.
                if (sourcePMDLocation != "")
                {
                    logger.AddLogEntry("Backing up Product Manifest:  " + sourcePMDLocation, ENTRY_TYPE.STANDARD_MESSAGE);
                    StdLib.CopyFile(sourcePMDLocation, sTargetFolder);
                }
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct) || sProduct == "All")
                    {
                        if (String.IsNullOrEmpty(sKey))
                        {
                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_BACKINGUP_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_BACKING_UP_PRODUCT, oProduct.Name));
                            foreach (PatchFile oPatchFile in oProduct.Files)
                            {
                                if (String.IsNullOrEmpty(sKey))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_BACKINGUP_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_BACKING_UP_FILE, oPatchFile.Target()));
                                    if (File.Exists(StrMan.ExpVar(oPatchFile.Target())) && oPatchFile.Backup)
                                    {
                                        // The permanent copy lands under
                                        // PatchBackupFolder\BackupFolder. Because an existing copy
                                        // is not replaced, it keeps the pre-patch file across
                                        // repeated runs, and Stage_TransferScreenFileActivation
                                        // and Stage_UpdateDictionaries read it from there.
                                        targetFile = Path.Combine(sTargetFolder, oPatchFile.BackupFolder);

                                        //BACKUP TO THE PATCH FOLDER once
                                        if (!File.Exists(StrMan.ExpVar(Path.Combine(targetFile, oPatchFile.TargetFile))) || StrMan.ExpVar(oPatchFile.Target()).ToUpper().EndsWith(".DCT"))
                                        {
                                            logger.AddLogEntry("Backing up file: " + StrMan.ExpVar(oPatchFile.Target()) + " to " + targetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                            StdLib.CopyFile(StrMan.ExpVar(oPatchFile.Target()), targetFile);
                                        }
                                        else
                                        { logger.AddLogEntry("Skipping file backup, already exists in backup folder: " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE); }

                                        //BACKUP TO THE SNAPSHOT FOLDER
                                        targetFile = Path.Combine(Path.Combine(sTargetFolder, dtFolder), oPatchFile.BackupFolder);
                                        logger.AddLogEntry("Backing up to snapshot folder: " + targetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                        // CreateDirectory creates every missing level, including
                                        // the snapshot folder itself, and does nothing when the
                                        // folder already exists.
                                        Directory.CreateDirectory(targetFile); //create backup folder and snapshot folder (independent path)
                                        StdLib.CopyFile(StrMan.ExpVar(oPatchFile.Target()), targetFile);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in BackupFiles( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_BACKINGUP_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_BACKINGUP_FILES, anyXpt);
            }
        }

        /// <summary>
        /// Copies source files of found, configuration-valid products over their targets. Nothing
        /// is copied when sKey is given. A target folder is created when absent, unless the file is
        /// DeployOnlyIfFound, in which case an absent target is skipped. Deployment is skipped when
        /// the target is newer by date or by version. Only VERSION_CONTROL_SYSTEM and FILESYSTEM
        /// sources are copied. Each copied file is marked Deployed.
        /// </summary>
        private void Stage_DeployFiles(string sLevel, string sProduct, string sKey)
        {
            try
            {
                bool bSkip = false;
                string sourceFile = "";
                logger.AddLogEntry("STAGE STARTED:  Deploying Files", ENTRY_TYPE.STANDARD_MESSAGE);
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Found)
                    {
                        if (oProduct.Name == sProduct || String.IsNullOrEmpty(sProduct) || sProduct == "All")
                        {
                            if (String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_DEPLOYING_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_DEPLOYING_PRODUCT, oProduct.Name));
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        if (String.IsNullOrEmpty(sKey) && this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                        {
                                            //this is used to create the Common Components folders
                                            if (!Directory.Exists( Path.GetDirectoryName(StrMan.ExpVar(oPatchFile.Target())) ) && !oPatchFile.DeployOnlyIfFound)
                                            { Directory.CreateDirectory(Path.GetDirectoryName(StrMan.ExpVar(oPatchFile.Target()))); }

                                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_DEPLOYING_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_DEPLOYING_FILE, oPatchFile.Target()));
                                            // Evaluates to true for any file not marked
                                            // DeployOnlyIfFound; a DeployOnlyIfFound file also
                                            // passes when its target exists.
                                            if ((File.Exists(StrMan.ExpVar(oPatchFile.Target())) && oPatchFile.DeployOnlyIfFound) || !oPatchFile.DeployOnlyIfFound)
                                            {
                                                bSkip = false;
                                                // The date comparison runs only when both the
                                                // default source and the target exist. For
                                                // country-specific files in a non-en_us run, the
                                                // date of the country subfolder's file is used.
                                                if (!oPatchFile.IgnoreDateTimeCheck)
                                                {
                                                    if (File.Exists(StrMan.ExpVar(oPatchFile.Source())) && File.Exists(StrMan.ExpVar(oPatchFile.Target())))
                                                    {
                                                        DateTime dtSource;
                                                        if (this.CountryCode == COUNTRY_CODE.en_us || !oPatchFile.IsCountrySpecific)
                                                        { dtSource = File.GetLastWriteTime(StrMan.ExpVar(oPatchFile.Source())); }
                                                        else
                                                        {
                                                            dtSource = File.GetLastWriteTime(StrMan.ExpVar(StrMan.ExpVar(oPatchFile.SourceFolder) + @"\" + this.CountryCode.ToString() + @"\" + oPatchFile.SourceFile));
                                                        }
                                                        DateTime dtTarget = File.GetLastWriteTime(StrMan.ExpVar(oPatchFile.Target()));
                                                        // A source strictly older than the target sets
                                                        // bSkip; equal times deploy, despite the wording of
                                                        // the log message.
                                                        if (dtSource.CompareTo(dtTarget) < 0)
                                                        {
                                                            logger.AddLogEntry("Source file is older to or equal to the target, not deploying " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                            logger.AddLogEntry("Source file date: " + dtSource.ToString() + "   Target file date: " + dtTarget.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                            bSkip = true;
                                                        }
                                                    }
                                                }
                                                if (File.Exists(StrMan.ExpVar(oPatchFile.Source())) && File.Exists(StrMan.ExpVar(oPatchFile.Target())))
                                                {
                                                    FileVersionInfo oFVISource = FileVersionInfo.GetVersionInfo(StrMan.ExpVar(oPatchFile.Source()));
                                                    FileVersionInfo oFVITarget = FileVersionInfo.GetVersionInfo(StrMan.ExpVar(oPatchFile.Target()));
                                                    if (oFVISource.FileVersion != null && oFVITarget.FileVersion != null)
                                                    {
                                                        Version SourceVer = new Version(oFVISource.FileMajorPart, oFVISource.FileMinorPart, oFVISource.FileBuildPart, oFVISource.FilePrivatePart);
                                                        Version TargetVer = new Version(oFVITarget.FileMajorPart, oFVITarget.FileMinorPart, oFVITarget.FileBuildPart, oFVITarget.FilePrivatePart);
                                                        bSkip = (TargetVer > SourceVer);
                                                        if (bSkip)
                                                        {
                                                            logger.AddLogEntry("Source file version is older than the target file version, not deploying " + StrMan.ExpVar(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                                            logger.AddLogEntry("Source file version: " + SourceVer.ToString() + "   Target file version: " + TargetVer.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                        }
                                                    }
                                                }
                                                if (oPatchFile.SourceType == PF_SOURCE_TYPE.VERSION_CONTROL_SYSTEM || oPatchFile.SourceType == PF_SOURCE_TYPE.FILESYSTEM) // no updates are possible
                                                {
                                                    if (!bSkip)
                                                    {
                                                        if (CountryCode == COUNTRY_CODE.en_us || !oPatchFile.IsCountrySpecific)
                                                        { sourceFile = StrMan.ExpVar(oPatchFile.Source()); }
                                                        else
                                                        {
                                                            // Country-specific source with a fallback: when the
                                                            // country subfolder lacks the file, the default
                                                            // Source() path is used instead.
                                                            sourceFile = StrMan.ExpVar(oPatchFile.SourceFolder) + @"\" + this.CountryCode.ToString() + @"\" + oPatchFile.SourceFile;
                                                            if (!File.Exists(sourceFile))
                                                            {
                                                                sourceFile = StrMan.ExpVar(oPatchFile.Source());
                                                            }
                                                        }
                                                        if (this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                                        {
                                                            logger.AddLogEntry("Deploying file: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);


                                                            // Copied into the expanded TargetFolder, not to a
                                                            // full target path.
                                                            StdLib.CopyFile(sourceFile, StrMan.ExpVar(oPatchFile.TargetFolder));
                                                            oPatchFile.Deployed = true;
                                                            logger.AddLogEntry("File Successfully Deployed: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);
                                                        }
                                                        else
                                                        { logger.AddLogEntry("Machine not in required configuration, not deploying: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE); }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in DeployFiles( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_DEPLOYING_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_DEPLOYING_FILES, anyXpt);
            }
        }

        /// <summary>
        /// Registers COM files of found, configuration-valid products by running regsvr32 /s on
        /// each existing target flagged ComRegister; nothing runs when sKey is given. Registrations
        /// run one at a time, each waiting for exit, and the exit code is not examined, so a failed
        /// registration does not stop the stage. Errors starting the process are logged and
        /// rethrown.
        /// </summary>
        private void Stage_RegisterComFiles(string sLevel, string sProduct, string sKey)
        {
  
            // 8.  Register COM
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Registering COM Files", ENTRY_TYPE.STANDARD_MESSAGE);
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Found)
                    {
                        if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                        {
                            if (String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_REGISTERING_COM_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_REGISTERING_COM_FILES, oProduct.Name));
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        if (File.Exists(StrMan.ExpVar(oPatchFile.Target())) && oPatchFile.ComRegister && String.IsNullOrEmpty(sKey) && this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                        {
                                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_REGISTERING_COM_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_REGISTERING_COM_FILE, oPatchFile.Target()));
                                            System.Diagnostics.Process oRegSvr32 = new System.Diagnostics.Process();
                                            oRegSvr32.StartInfo.FileName = "regsvr32.exe";
                                            // /s suppresses regsvr32's message boxes; the path is
                                            // quoted so paths with spaces stay one argument.
                                            oRegSvr32.StartInfo.Arguments = "/s \"" + StrMan.ExpVar(oPatchFile.Target()) + "\"";
                                            oRegSvr32.StartInfo.UseShellExecute = false;
                                            oRegSvr32.StartInfo.RedirectStandardOutput = true;
                                            oRegSvr32.Start();
                                            oRegSvr32.WaitForExit();
                                            logger.AddLogEntry("Registering COM file: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in RegisterComFiles( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_REGISTERING_COM_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_REGISTERING_COM_FILES, anyXpt);
            }
        }

        /// <summary>
        /// Installs existing targets flagged GACInstall into the Global Assembly Cache, using
        /// Publish.GacInstall from System.EnterpriseServices.Internal. The same found, product,
        /// empty-key and configuration filters as the COM stage apply, and a failure is logged and
        /// rethrown.
        /// </summary>
        private void Stage_InstallGACFiles(string sLevel, string sProduct, string sKey)
        {
            
            // 9.  Register GAC
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Install GAC Files", ENTRY_TYPE.STANDARD_MESSAGE);
                Publish myPublish = new Publish();
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Found)
                    {
                        if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                        {
                            if (String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_INSTALLING_GAC_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_INSTALLING_GAC_FILES, oProduct.Name));
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        if (File.Exists(StrMan.ExpVar(oPatchFile.Target())) && oPatchFile.GACInstall && String.IsNullOrEmpty(sKey) && this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                        {
                                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_INSTALLING_GAC_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_INSTALLING_GAC_FILE, oPatchFile.Target()));
                                            logger.AddLogEntry("Installing file in GAC: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);
                                            myPublish.GacInstall(StrMan.ExpVar(oPatchFile.Target()));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in RegisterGACFiles( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_INSTALLING_GAC_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_INSTALLING_GAC_FILES, anyXpt);
            }
        }

        /// <summary>
        /// Registers existing targets flagged RegisterAssembly through Publish.RegisterAssembly,
        /// with the same filters as the GAC stage. A failure on one file is logged and the loop
        /// continues, and the outer handler logs without rethrowing, so this stage does not end the
        /// stage sequence.
        /// </summary>
        private void Stage_RegisterAssemblies(string sLevel, string sProduct, string sKey)
        {
            
            // 9b. Register .NET Assemblies (IE non-GAC)
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Registering Assembly Files", ENTRY_TYPE.STANDARD_MESSAGE);
                Publish myPublish = new Publish();
                foreach (Product oProduct in patch.Products)
                {
                    if (oProduct.Found)
                    {
                        if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                        {
                            if (String.IsNullOrEmpty(sKey))
                            {
                                if (this._oMCA.IsValidConfig(oProduct.AppliesToConfigurations))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_REGISTERING_ASSEMBLY_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_REGISTERING_ASSEMBLY_FILES, oProduct.Name));
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        if (File.Exists(StrMan.ExpVar(oPatchFile.Target())) && oPatchFile.RegisterAssembly && String.IsNullOrEmpty(sKey) && this._oMCA.IsValidConfig(oPatchFile.AppliesToConfigurations))
                                        {
                                            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_REGISTERING_ASSEMBLY_FILES, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_REGISTERING_ASSEMBLY_FILE, oPatchFile.Target()));
                                            logger.AddLogEntry("Registering .NET Assembly: " + oPatchFile.Target(), ENTRY_TYPE.STANDARD_MESSAGE);
                                            try
                                            {
                                                myPublish.RegisterAssembly(StrMan.ExpVar(oPatchFile.Target()));
                                            }
                                            catch (Exception anyXpt)
                                            { logger.AddLogEntry("Exception Caught in RegisterAssemblies.RegisterAssembly() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_REGISTERING_ASSEMBLY_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR); }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in RegisterAssemblies( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_REGISTERING_ASSEMBLY_FILES + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
            }
        }

        /// <summary>
        /// Carries activation data from backed-up .scr files into the newly deployed ones. It runs
        /// only when _oMCA accepts the configuration string "ACC_SERVER,ESTIMATING" and only for
        /// found, matching products with an empty sKey. A file is transferred only when both its
        /// deployed target and its copy under PatchBackupFolder\BackupFolder exist, so
        /// Stage_BackupFiles must come earlier in StageOrder.
        /// </summary>
        private void Stage_TransferScreenFileActivation(string sLevel, string sProduct, string sKey)
        {
            
            // 11.  Transfer Activation Info for SCRs - do not use xDocument yet - 2.0 base doesn't support it
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Transfer Screen File Activation Information", ENTRY_TYPE.STANDARD_MESSAGE);
                if (this._oMCA.IsValidConfig("ACC_SERVER,ESTIMATING"))
                {
                    foreach (Product oProduct in patch.Products)
                        if (oProduct.Found)
                        {
                            if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                            {
                                if (String.IsNullOrEmpty(sKey))
                                {
                                    progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_TRANSFERING_SCREENFILE_ACTIVATION, "");
                                    foreach (PatchFile oPatchFile in oProduct.Files)
                                    {
                                        if (oPatchFile.SourceFile.ToLower().EndsWith(".scr") && String.IsNullOrEmpty(sKey))
                                        {
                                            // The backup copy is looked up by SourceFile while the
                                            // deployed file uses TargetFile; the two names must
                                            // agree for the backup to be found.
                                            string tempFile = Path.Combine(StrMan.ExpVar(this.patch.PatchBackupFolder), oPatchFile.BackupFolder);
                                            tempFile = Path.Combine(tempFile, oPatchFile.SourceFile);
                                            string targetFile = StrMan.ExpVar(oPatchFile.Target());
                                            if (File.Exists(targetFile) && File.Exists(tempFile))
                                            {
                                                progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_TRANSFERING_SCREENFILE_ACTIVATION, String.Format(Sage.Install.SparrowSDK.Resources.Progress.ACTION_TRANSFERING_SCREENFILE_ACTIVATION, oPatchFile.Target()));
                                                logger.AddLogEntry("Transferring screen file information from: " + tempFile + " to " + targetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                                // The data folder passed is
                                                // LocalApplicationDataDirectory\Accounting after
                                                // expansion, and the screen name is the target file
                                                // name without extension, for example "pay.scr"
                                                // gives "pay".
                                                ScreenFile sfNewScreenFile = new ScreenFile(targetFile, StrMan.ExpVar(Path.Combine(registry.LocalApplicationDataDirectory, "Accounting")), Path.GetFileNameWithoutExtension(oPatchFile.TargetFile));
                                                sfNewScreenFile.TransferActivationInformation(Path.GetFileNameWithoutExtension(oPatchFile.TargetFile), Path.Combine(StrMan.ExpVar(this.patch.PatchBackupFolder), oPatchFile.BackupFolder));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                }
            }
            catch (Exception hne)
            {
                logger.AddLogEntry("Exception Caught in TransferScreenFileActivation( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.FAILURE_SCREENFILE_TRANSFERING_ACTIVATION_1 + ": " + hne.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.FAILURE_SCREENFILE_TRANSFERING_ACTIVATION_1, hne);
            }
        }

        /// <summary>
        /// Runs only for the "ACC_SERVER" configuration and when
        /// ApplicationDataDirectory\Accounting\Wininst exists. It empties that folder of .dct files
        /// and copies the backed-up originals of deployed .dct targets with an empty BackupFolder
        /// into it. If any were copied, it calls the native UpdateDictionaryFiles, where 0 means
        /// failure, and then removes the .dct files again.
        /// </summary>
        private void Stage_UpdateDictionaries(string sLevel, string sProduct, string sKey)
        {
            bool updateDct = false;
            try
            {
                logger.AddLogEntry("STAGE STARTED: Updating Dictionaries", ENTRY_TYPE.STANDARD_MESSAGE);
                // The configuration string is passed to _oMCA as is; a machine outside that
                // configuration skips the stage without logging anything more.
                if (this._oMCA.IsValidConfig("ACC_SERVER"))
                {
                    // there may not be a local wininst folder (on a remote client for instance) - wrap in if statement
                    if (Directory.Exists(Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Wininst")))
                    {
                        logger.AddLogEntry("Deleting dictionary files found in Wininst folder.", ENTRY_TYPE.STANDARD_MESSAGE);
                        StdLib.CleanFolderByExtension(Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Wininst"), "*.dct");
                        foreach (Product oProduct in patch.Products)
                            if (oProduct.Found)
                            {
                                if (oProduct.Name == sProduct || sProduct == "All" || String.IsNullOrEmpty(sProduct))
                                {
                                    if (String.IsNullOrEmpty(sKey))
                                    {
                                        foreach (PatchFile oPatchFile in oProduct.Files)
                                        {
                                            if (oPatchFile.TargetExists() && String.IsNullOrEmpty(sKey))
                                            {
                                                FileInfo oFileInfo = new FileInfo(oPatchFile.Target());
                                                // Only .dct targets whose BackupFolder is empty
                                                // qualify, so the backup path below is
                                                // PatchBackupFolder\TargetFile, written there by
                                                // Stage_BackupFiles.
                                                if (oFileInfo.Extension.ToLower() == ".dct" && String.IsNullOrEmpty(oPatchFile.BackupFolder))
                                                {
                                                    logger.AddLogEntry("Copying original dictionary file to Wininst folder: " + oPatchFile.TargetFile, ENTRY_TYPE.STANDARD_MESSAGE);
                                                    StdLib.CopyFile(StrMan.ExpVar(Path.Combine(Path.Combine(this.patch.PatchBackupFolder, oPatchFile.BackupFolder), oPatchFile.TargetFile)), Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Wininst"));
                                                    updateDct = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        // The native update runs only when at least one dictionary was copied; a
                        // return of 0 throws, and the catch wraps it as a dictionary update
                        // failure.
                        if (updateDct)
                        {
                            logger.AddLogEntry("Updating dictionary files.", ENTRY_TYPE.STANDARD_MESSAGE);
                            if (UpdateDictionaryFiles() == 0)
                            { throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_DICT_CANNOT_UPGRADE); }
                        }
                        // Removes the copies again on success. When the native call fails, the
                        // exception skips this line and the copies remain in Wininst.
                        logger.AddLogEntry("Deleting dictionary files found in Wininst folder.", ENTRY_TYPE.STANDARD_MESSAGE);
                        StdLib.CleanFolderByExtension(Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Wininst"), "*.dct");
                    }
                }
            }
            catch (Exception hne)
            {
                logger.AddLogEntry("Exception Caught in UpdateDictionaries( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATING_DICT_FILES + ": " + hne.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATING_DICT_FILES, hne);
            }
        }

        /// <summary>
        /// Skips silently when the machine has no product manifest. Otherwise it updates the
        /// managed product's version entry, writes a version entry for each found product, and
        /// finally writes one entry for the patch's associated applications. The progress bar
        /// advances before the try, even if the update then fails.
        /// </summary>
        private void Stage_UpdateProductManifestXML(string sLevel, string sProduct, string sKey)
        {
            if (String.IsNullOrEmpty(StdLib.GetProductManifestPath()))
            { return; } //skip this stage
            progressForm.IncrementProgress(Sage.Install.SparrowSDK.Resources.Progress.STAGE_UPDATING_PRODUCTMANIFEST, "");
            try
            {
                logger.AddLogEntry("STAGE STARTED:  Updating the ProductManifest.xml file", ENTRY_TYPE.STANDARD_MESSAGE);
                // Sets the managed product name and version from the manifest before the
                // per-product entries are written.
                ProductManifestWriter.UpdateSIMVersion(this.patch.SuiteName, this.patch.SuiteVersion, this.patch.SIMManagedProductName, this.patch.SIMManagedProductVersion);

                Product oLastProduct = null;
                foreach (Product product in this.patch.Products)
                {
                    if (product.Found)
                    {
                        logger.AddLogEntry("Updating ProductManifest.xml file: " + this.patch.SuiteName + ", " + this.patch.SuiteVersion + ", " + product.Name + ", " + product.ProductManifestVersion + ", " + product.Version, ENTRY_TYPE.STANDARD_MESSAGE);
                        ProductManifestWriter.UpdateManifest(this.patch.SuiteName, this.patch.SuiteVersion, product.Name, product.ProductManifestVersion, product.Version);

                    }
                    // Assigned for every product, found or not, so the final update below runs
                    // whenever the manifest lists at least one product.
                    oLastProduct = product;
                }

                if (oLastProduct != null)
                {
                    logger.AddLogEntry("Updating ProductManifest.xml file for applications: " + this.patch.AssociatedApplications, ENTRY_TYPE.STANDARD_MESSAGE);
                    // The applications entry is written with the patch's own PatchVersion under
                    // the same suite name and version.
                    ProductManifestWriter.UpdateManifest(this.patch.SuiteName, this.patch.SuiteVersion, this.patch.PatchVersion, this.patch.AssociatedApplications);
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in UpdateProductManifestXML( " + sLevel + ", " + sProduct + ", " + sKey + " ) - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATING_PRODUCTMANIFEST + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_UPDATING_PRODUCTMANIFEST, anyXpt);
            }
        }

        /// <summary>
        /// Returns en_us unless a screen file reports Australia or Canada. It looks for the first
        /// product file whose TargetFile ends in .scr and exists either at its target or in
        /// ApplicationDataDirectory\Accounting\Screen. That file is then queried through
        /// ScreenFile. When the Screen folder is absent or no such file exists, en_us is kept.
        /// Errors are logged and rethrown.
        /// </summary>
        private COUNTRY_CODE DetermineCountryCode()
        {
            COUNTRY_CODE locationCode = COUNTRY_CODE.en_us;
            try
            {
                if (Directory.Exists(Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Screen")))
                {
                    //Initialize to nothing
                    PatchFile targetScreenFile = null; //generic var for iterations

                    // 1) search for a usable SCR file locally
                    foreach (Product oProduct in patch.Products)
                    {
                        foreach (PatchFile oPatchFile in oProduct.Files)
                        {
                            // this requires a bit of clarification - check the screenfile suffix for .scr - check the existance
                            // of the file in the local machine folder and the applibution folder - if found, exit loop with targetScreenFile containing
                            // a found scr file.
                            if (oPatchFile.TargetFile.Length > 5 && oPatchFile.TargetFile.Substring((oPatchFile.TargetFile.Length - 4), 4).ToLower() == ".scr")
                            {
                                // Either location is enough to pick the file, and the first match
                                // across products ends both loops.
                                if (File.Exists(StrMan.ExpVar(oPatchFile.Target())) || File.Exists(Path.Combine(registry.ApplicationDataDirectory, @"Accounting\Screen\" + oPatchFile.TargetFile)))
                                {
                                    targetScreenFile = oPatchFile;
                                    logger.AddLogEntry("Found screen file for country code analysis: " + StrMan.ExpandVariables(oPatchFile.Target()), ENTRY_TYPE.STANDARD_MESSAGE);
                                    break;
                                }
                            }
                        }
                        if (targetScreenFile != null)
                        { break; }
                    }

                    // 2) execute the scr file using the special 0-value activation sequence
                    if (targetScreenFile != null)
                    {
                        // Strips the last four characters, for example "ab.scr" becomes "ab". The
                        // length test above requires more than five characters, so a name like
                        // "a.scr" is never chosen.
                        string tempScrName = targetScreenFile.TargetFile.Substring(0, (targetScreenFile.TargetFile.Length - 4));//remove the .ext
                        ScreenFile targetScr = new ScreenFile(StrMan.ExpVar(targetScreenFile.Target()), StrMan.ExpVar(Path.Combine(registry.ApplicationDataDirectory, "Accounting")), tempScrName);
                        // Both flags are read in turn, so if a screen file reported both countries
                        // the Canada code, checked second, would win.
                        if (targetScr.IsCountryCodeAustralia)
                        { locationCode = COUNTRY_CODE.en_aus; }
                        if (targetScr.IsCountryCodeCanada)
                        { locationCode = COUNTRY_CODE.en_can; }
                        logger.AddLogEntry("Country code being set to: " + locationCode.ToString(), ENTRY_TYPE.STANDARD_MESSAGE);
                    }
                }
            }
            catch (Exception anyXpt)
            {
                logger.AddLogEntry("Exception Caught in DetermineCountryCode() - " + Sage.Install.SparrowSDK.Resources.Errors.ERROR_DETERMINING_COUNTRY_CODE + ": " + anyXpt.Message, ENTRY_TYPE.FATAL_ERROR);
                throw new ApplicationException(Sage.Install.SparrowSDK.Resources.Errors.ERROR_DETERMINING_COUNTRY_CODE, anyXpt);
            }
            return locationCode;
        }

        #endregion
    }
}
