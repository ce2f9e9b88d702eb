/*
 * Posts time entries into the payroll system through its COM business layer, one batch per send
 * call. A send call first runs BeginBatch, which connects a suite manager to the company data,
 * opens and registers the payroll data files (and the general ledger or job cost master files when
 * those interfaces are active), wires a data file resolver into the factory manager, reserves a
 * transaction manager and opens a numbered batch. Each entry is then mapped onto a transaction
 * data object and processed inside its own data file transaction, landing in an accepted or
 * rejected list. EndBatch closes and releases the transaction manager, and Dispose releases the
 * remaining COM objects in reverse order of creation. Extension methods turn a TimeEntry into the
 * hours, notes text and display label the mapping uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ts = Sage.Business.CRE;
using System.Runtime.InteropServices;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.Data.CRE;
using Sage.Data.CRE.Connect;
using Sage.MINOVIO.CloudIntegration.Common;
using PRLib = Interop.PRBusinessLayer;
using tsTransLib = Interop.TSTRANSMGRINTERFACESLib;
using ObjFlib = Interop.tsObjectFactory;
using tsFMLib = Interop.tsFactoryManager;
using DFMlib = Interop.tsDataFileManager;
using tsDFRLib = Interop.tsDataFileResolver;
using tsSUMgrLib = Interop.tsGoldSuiteManager;
using tsGoldDataConnLib = Interop.tsGoldDataConnection;
using tsDataConnLib = Interop.tsDataConnection;
using comLib = Interop.tsComUtils;
using glslib = Interop.tsGoldSuiteManager;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    /// <summary>
    /// Holds live COM objects across calls, so an instance must be disposed after use; the owner
    /// reads the accepted and rejected lists and Errors/Traces after each send.
    /// </summary>
    internal class PayrollService : IDisposable
    {
        /// <summary>
        /// Besides being the root COM object, a null value here is what lets BeginBatch run its
        /// setup; once it is set, later BeginBatch calls do nothing.
        /// </summary>
        private tsSUMgrLib.SuiteManagerClass m_suiteManager;
        private ObjFlib.IObjectFactory m_objFactory;
        /// <summary>
        /// Replaced with a fresh object for every entry sent, so only the last one created is still
        /// referenced when Dispose runs.
        /// </summary>
        private PRLib.IPRTransactionData m_transData;
        /// <summary>
        /// Non-null only between a successful BeginBatch and the next EndBatch, which is why
        /// EndBatch can be called even when setup failed.
        /// </summary>
        private tsTransLib.ITransactionManager m_transManager;
        /// <summary>
        /// m_dfmResources, m_requireResolver, m_dfmControl and m_objDataFileManager are all cast
        /// from this one data file manager object, so they share its state.
        /// </summary>
        private DFMlib.IDataFileManager m_dfManager;
        private DFMlib.IRequireDataFileResolver m_requireResolver;
        private DFMlib.IDataFileResolver m_dfResolver;
        private DFMlib.IDataFileManagerResources2 m_dfmResources;
        private DFMlib.IDataFileManagerControl2 m_dfmControl;
        private tsDFRLib.IDataFileResolverInitializer m_dfrInitializer;
        private DFMlib.IDataFileManagerInitializer m_dfmInitializer;
        private tsFMLib.IObjectInitializer m_dfrObjectInitializer;
        private tsFMLib.IObjectInitializer m_dfmObjectInitializer;
        private tsFMLib.IFactoryManager m_factoryManager;
        private DFMlib.DataFileManager m_objDataFileManager;

        /// <summary>
        /// Neither list is created in this class; the caller must assign both before sending, or
        /// the first error or trace written throws NullReferenceException.
        /// </summary>
        public List<ErrorInformation> Errors { get; set; }
        public List<string> Traces { get; set; } 

        /// <summary>
        /// Set by BeginBatch from GetNextBatchNumber and passed to OpenBatch.
        /// </summary>
        private string m_batchNumber = String.Empty;
        private string m_dataFolderPath = String.Empty;
        private string m_username = String.Empty;
        private string m_password = String.Empty;
        /// <summary>
        /// These four lists are public and never cleared here, so results accumulate across send
        /// calls on the same instance.
        /// </summary>
        public List<TimeEntry> AcceptedTimeEntries = new List<TimeEntry>();
        public List<EntityErrorInformation<TimeEntry>> RejectedTimeEntries = new List<EntityErrorInformation<TimeEntry>>();
        public List<TimeEntryV2> AcceptedV2TimeEntries = new List<TimeEntryV2>();
        public List<EntityErrorInformation<TimeEntryV2>> RejectedV2TimeEntries = new List<EntityErrorInformation<TimeEntryV2>>();
        /// <summary>
        /// Only stores the arguments; no COM object is created until the first send call reaches
        /// BeginBatch.
        /// </summary>
        public PayrollService(string username, string password, string dataFolderPath)
        {
            m_username = username;
            m_password = password;
            m_dataFolderPath = dataFolderPath;
        }

        /// <summary>
        /// The return value reports only whether the batch could be started: per-entry rejections
        /// and a failure while ending the batch still return true, and appear instead in
        /// RejectedTimeEntries and Errors.
        /// </summary>
        public bool SendTransactionsToPayroll(IEnumerable<TimeEntry> timeEntries)
        {
            var error = false;
            try
            {
                // Any exception from the one-time setup lands in the catch below, where error
                // stays true and skips the per-entry loop.
                BeginBatch();
            }
            catch (System.Exception ex)
            {
                error = true;
                AddExceptionToErrorsAndTraces("beginning a batch", ex);
                // Failed to process any TimeEntry in the argument's collection
                foreach (var timeEntry in timeEntries)
                {
                    // With no batch open, every entry is rejected with the same message so the
                    // caller still gets one result per input entry.
                    RejectedTimeEntries.Add(CreateEntityError(timeEntry, "Unable to configure Payroll to accept time."));
                }
            }

            string errorMsg;
            if (!error)
            {
                // Each entry is handled in its own try block, so one failing entry is rejected and
                // the loop goes on to the next.
                foreach (TimeEntry timeEntry in timeEntries)
                {
                    try
                    {
                        if (!ValidateTimeEntry(timeEntry, out errorMsg))
                        {
                            RejectedTimeEntries.Add(CreateEntityError(timeEntry, errorMsg));
                        }
                        else
                        {
                            // A false return here means the payroll transaction threw and was
                            // rolled back; errorMsg carries that exception's message.
                            if (SendOneTransactionToPayroll(timeEntry, out errorMsg))
                            {
                                AcceptedTimeEntries.Add(timeEntry);
                            }
                            else
                            {
                                RejectedTimeEntries.Add(CreateEntityError(timeEntry, errorMsg));
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Exceptions escaping validation or mapping are logged and turned into a
                        // rejection instead of stopping the batch.
                        LogHelper.CreateEntry(Common.StringResource.SCATimeEntry, Common.StringResource.ErrorCreatingTimeEntries, ex);
                        RejectedTimeEntries.Add(CreateEntityError(timeEntry, ex.Message));
                    }
                }
            }

            try
            {
                // Runs on both paths; when BeginBatch failed, EndBatch finds no transaction
                // manager and does nothing.
                EndBatch();
                CleanUp();
            }
            catch (System.Exception ex)
            {
                AddExceptionToErrorsAndTraces("ending a batch", ex);
            }
            // Example: setup succeeds, two entries accepted and one rejected, then CloseBatch
            // throws: the result is still true, with one rejection and one Errors item.
            return !error;
        }

        /// <summary>
        /// Same flow as the TimeEntry overload, but results go to the V2 lists and the V2 mapping
        /// also sends union fields.
        /// </summary>
        public bool SendTransactionsToPayroll(IEnumerable<TimeEntryV2> timeEntries)
        {
            var error = false;
            try
            {
                BeginBatch();
            }
            catch (System.Exception ex)
            {
                error = true;
                AddExceptionToErrorsAndTraces("beginning a batch", ex);
                // Failed to process any TimeEntry in the argument's collection
                foreach (var timeEntry in timeEntries)
                {
                    RejectedV2TimeEntries.Add(CreateEntityError(timeEntry, "Unable to configure Payroll to accept time."));
                }
            }

            string errorMsg;
            if (!error)
            {
                foreach (TimeEntryV2 timeEntry in timeEntries)
                {
                    try
                    {
                        if (!ValidateTimeEntry(timeEntry, out errorMsg))
                        {
                            RejectedV2TimeEntries.Add(CreateEntityError(timeEntry, errorMsg));
                        }
                        else
                        {
                            if (SendOneTransactionToPayroll(timeEntry, out errorMsg))
                            {
                                AcceptedV2TimeEntries.Add(timeEntry);
                            }
                            else
                            {
                                RejectedV2TimeEntries.Add(CreateEntityError(timeEntry, errorMsg));
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogHelper.CreateEntry(Common.StringResource.SCATimeEntry, Common.StringResource.ErrorCreatingTimeEntries, ex);
                        RejectedV2TimeEntries.Add(CreateEntityError(timeEntry, ex.Message));
                    }
                }
            }

            try
            {
                EndBatch();
                CleanUp();
            }
            catch (System.Exception ex)
            {
                AddExceptionToErrorsAndTraces("ending a batch", ex);
            }
            return !error;
        }

        internal bool ValidateTimeEntry(TimeEntry timeEntry, out string errorMsg)
        {
            errorMsg = String.Empty;
            return true;
        }

        internal bool ValidateTimeEntry(TimeEntryV2 timeEntry, out string errorMsg)
        {
            errorMsg = String.Empty;
            return true;
        }

        /// <summary>
        /// Wraps the message in an ErrorInformation and pairs it with the entry it belongs to, the
        /// shape the rejected lists hold.
        /// </summary>
        static EntityErrorInformation<TimeEntry> CreateEntityError(TimeEntry timeEntry, string errorMsg)
        {
            return new EntityErrorInformation<TimeEntry>(new ErrorInformation(errorMsg), timeEntry);
        }

        static EntityErrorInformation<TimeEntryV2> CreateEntityError(TimeEntryV2 timeEntry, string errorMsg)
        {
            return new EntityErrorInformation<TimeEntryV2>(new ErrorInformation(errorMsg), timeEntry);
        }

        /// <summary>
        /// The steps below run in a required order: connection and security first, then data files,
        /// then resolver wiring, and only then the transaction manager and batch, which rely on the
        /// files and resolver being registered.
        /// </summary>
        private void BeginBatch()
        {
            if (m_suiteManager == null)
            {
                m_suiteManager = new tsSUMgrLib.SuiteManagerClass();
                // The company data folder connection from the current session is cast to
                // CREPervasiveConnectionInfo, so a session with another connection type throws
                // here and the whole send is rejected.
                CRESession session = CRESessionFactory.GetCRESession();
                AccountingConnectionInfo connInfo = session.CompanyDataFolderConnection;
                tsGoldDataConnLib.DataConnection dataConn = new tsGoldDataConnLib.DataConnectionClass();
                ((tsDataConnLib.IDataConnection)dataConn).Connect(((CREPervasiveConnectionInfo)connInfo).Database);
                m_suiteManager.DataConnection = (tsDataConnLib.IDataConnection)dataConn;
                m_suiteManager.DeveloperID = "00000000-0000-0000-0000-000000000000";
                m_suiteManager.InitializeSecurity();

                // The suite manager doubles as the object factory used for every CreateObject call
                // in this class.
                m_objFactory = m_suiteManager;
                m_factoryManager = m_suiteManager.FactoryManager;
            
                // determine the "JCInterface" and "OldJCInterface" preferences to see if we need to map the JCM file
                ts.AppInterfaceServices interfaceManager = new ts.AppInterfaceServices();

                ts.IAppInterface glInterface = null;
                // Each flag records whether payroll has an active interface to that module; false
                // skips opening the matching master file below.
                bool glPref = interfaceManager.GetActiveInterfaceInfo("PR", "GL", out glInterface);

                ts.IAppInterface jcInterface = null;
                bool jcPref = interfaceManager.GetActiveInterfaceInfo("PR", "JC", out jcInterface);

                // Open the PR DataFileManager object
                m_dfManager = (DFMlib.IDataFileManager)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileManager");
                // The resources view is used to check whether a file is already registered before
                // opening it, so no file gets a second resource.
                m_dfmResources = (DFMlib.IDataFileManagerResources2)m_dfManager;

                // open the necessary data files
                ts.PervasiveFileOpener fileOpener = new ts.PervasiveFileOpener(true);
                
                // Each block opens one file and registers it under its abbreviation, code and id;
                // a failed open throws EntityPostingException with the opener's error, which
                // aborts the rest of the setup.
                if (m_dfmResources.FindDataFileResource("PRM", 0, 620) == null)  // open Master.PRM
                {
                    fileOpener.OpenDataFile("MASTER.PRM", false);
                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("PRM", 1, 620, fileOpener.GetFileNumber);
                }
                
                if (m_dfmResources.FindDataFileResource("PRS", 1, 610) == null)  // open System.PRS
                {
                    fileOpener.OpenDataFile("SYSTEM.PRS", false);
                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("PRS", 1, 610, fileOpener.GetFileNumber);
                }
                
                if (m_dfmResources.FindDataFileResource("PRT", 1, 630) == null)  // open New.PRT
                {
                    // Unlike the other files, this one is opened or created, so a missing
                    // transaction file does not fail setup.
                    fileOpener.OpenOrCreateDataFile("NEW.PRT", false, 1);
                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("PRT", 1, 630, fileOpener.GetFileNumber);
                }
 
                if (m_dfmResources.FindDataFileResource("PRX", 1, 640) == null)  // open Tax.PRX
                {
                    fileOpener.OpenDataFile("TAX.PRX", false);

                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("PRX", 1, 640, fileOpener.GetFileNumber);
                }

                // Only opened when the GL interface flag from above is true and the file is not
                // yet registered.
                if (glPref == true && (m_dfmResources.FindDataFileResource("GLM", 1, 310) == null)) // open Master.glm
                {
                    fileOpener.OpenDataFile("MASTER.GLM", false);
                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("GLM", 1, 310, fileOpener.GetFileNumber);
                }

                if (jcPref == true && (m_dfmResources.FindDataFileResource("JCM", 1, 410) == null)) // open Master.jcm
                {
                    fileOpener.OpenDataFile("MASTER.JCM", false);

                    if (fileOpener.GetStatus != ts.PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("JCM", 1, 410, fileOpener.GetFileNumber);
                }

                // Create and initialize the C# version of the DataFileResolver in PR
                m_requireResolver = (DFMlib.IRequireDataFileResolver)m_dfManager;
                // The resolver is created by ProgID through the factory so it belongs to the same
                // suite manager as the data file manager.
                m_dfResolver = (DFMlib.IDataFileResolver)m_objFactory.CreateObject("Timberline.tsDataFileResolver.DataFileResolver");

                // and create the respective initializers for the tsFactoryManager
                m_dfrInitializer = (tsDFRLib.IDataFileResolverInitializer)m_objFactory.CreateObject("Timberline.tsDataFileResolver.DataFileResolverInitializer");
                // The resolver must be set on its initializer before the initializer is registered
                // below, so objects the factory initializes later receive this resolver.
                m_dfrInitializer.DataFileResolver = m_dfResolver; //assign our new data file resolver class

                m_dfmInitializer = (DFMlib.IDataFileManagerInitializer)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileManagerInitializer");
                m_objDataFileManager = (DFMlib.DataFileManager)m_dfManager;
                m_dfmInitializer.DataFileManager = m_objDataFileManager; //assign the replaced PR data file manager object, tells the factory manager about the PR data file manager.

                m_dfrObjectInitializer = (tsFMLib.IObjectInitializer)m_dfrInitializer;
                m_dfmObjectInitializer = (tsFMLib.IObjectInitializer)m_dfmInitializer;
                // Registering both initializers lets objects the factory manager builds later,
                // such as the transaction manager, receive this resolver and this data file
                // manager.
                m_factoryManager.AddInitializer("Timberline.tsDataFileResolver.DataFileResolverInitializer", m_dfrObjectInitializer); // added the  the new data file resolver into the factory manager
                m_factoryManager.AddInitializer("Timberline.tsDataFileManager.DataFileManagerInitializer", m_dfmObjectInitializer); // added the new PR data file manager object into the factory manager

                // Assign the new data file resolver object to the lagacy PR objects
                m_requireResolver.SetDataFileResolver(m_dfResolver); // assign our new data file resolver class

                // The control view is kept in a field because each entry's StartTransaction,
                // CommitTransaction and RollbackTransaction go through it.
                m_dfmControl = (DFMlib.IDataFileManagerControl2)m_dfmResources;
                // Need to open Data Files with No Auto Upgrade Option to fix issue with concurrency with DSAP(NOT SCA)
                m_dfmControl.OpenDataFilesWithNoAutoUpgradeOption(3400,true);
            
                // Created only after the initializers are registered so it picks up the configured
                // data file manager and resolver.
                m_transManager = (tsTransLib.ITransactionManager)m_objFactory.CreateObject("Timberline.PRBusinessLayer.PRTransactionManager");
                m_transManager.ReserveResources();

                // The batch number is taken and stored before the batch opens, so a later failure
                // in OpenBatch still consumes that number.
                m_batchNumber = GetNextBatchNumber();
                m_transManager.OpenBatch(StringResource.SCAApplicationAbbreviation, m_batchNumber, StringResource.SCATimeEntryTaskName);
            }
        }

        /// <summary>
        /// Registers an already opened file with the data file manager; if the factory returns
        /// null, nothing is registered and no error is raised.
        /// </summary>
        private void CreateDataFileResource(string strFileAbbr, short nFileCode, short nFileId, short nFileNum)
        {
            DFMlib.IDataFileResource objDataFileResource;

            // create a new instance of the legacy PR file resource
            objDataFileResource = (DFMlib.IDataFileResource)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileResource");
            if (objDataFileResource != null)
            {
                objDataFileResource.InitDataFileResource(strFileAbbr, nFileCode, nFileId); // initialize the file resource
                objDataFileResource.SetFileNum(nFileNum); // set the actual pervasive data file number
                m_dfmResources.AddResource(objDataFileResource);
                // Only this wrapper's reference is dropped; the data file manager keeps the
                // resource it was given in AddResource.
                Marshal.ReleaseComObject(objDataFileResource); // release our reference to the file resource because it is now owned by the PR data file manager
            }
        }

        /// <summary>
        /// Reverses the last two setup steps, closing the batch before releasing resources, then
        /// clears the field so repeated calls are harmless.
        /// </summary>
        private void EndBatch()
        {
            if (m_transManager != null)
            {
                m_transManager.CloseBatch();
                m_transManager.ReleaseResources();
                Marshal.FinalReleaseComObject(m_transManager);
                m_transManager = null;
            }
        }

        /// <summary>
        /// Maps one entry onto a new transaction data object and processes it in a data file
        /// transaction; returns false with the exception text when processing fails.
        /// </summary>
        private bool SendOneTransactionToPayroll(TimeEntry timeEntry, out string errorMsg)
        {
            errorMsg = String.Empty;

            // Set the transaction data object.
            m_transData = (PRLib.IPRTransactionData)m_objFactory.CreateObject("Timberline.PRBusinessLayer.PRTransactionData");

            // Create a formatting service object.
            ts.FormattingService objFormatting = new ts.FormattingService();

            // The employee, pay type, category and certification identifiers are copied as they
            // are, while job, extra and cost code go through the formatting service below.
            m_transData.Employee = timeEntry.EmployeeUniqueIdentifier;
            m_transData.PeriodEndDate = timeEntry.PeriodEndDate;
            // Every entry is posted with check sequence 1.
            m_transData.CheckSequence = 1;
            // Job, extra and cost code are passed through UnformatText with their master-file
            // field names before assignment.
            m_transData.Job = objFormatting.UnformatText("JCM_MASTER_JOB", "JOB", timeEntry.JobUniqueIdentifier);
            m_transData.Extra = objFormatting.UnformatText("JCM_MASTER_EXTRA", "EXTRA", timeEntry.SubJobUniqueIdentifier);
            m_transData.CostCode = objFormatting.UnformatText("JCM_MASTER_COST_CODE", "PHASE", timeEntry.CostCodeUniqueIdentifier);
            m_transData.Category = timeEntry.CategoryUniqueIdentifier;
            
            // A default WorkDate leaves Date unset on the transaction data object rather than
            // sending DateTime.MinValue.
            if ( timeEntry.WorkDate != DateTime.MinValue ) 
                m_transData.Date = timeEntry.WorkDate;

            // Use hours worked value if there is one,otherwise set Units to the decimal Units value which may or may not
            // be zero. Helper function renamed to GetHoursWorked since it gets the units whether they are hours or not.
            m_transData.PayID = timeEntry.PayTypeUniqueIdentifier;
            // GetHoursWorked chooses among Hours, start/end times and Units, as traced in that
            // method.
            m_transData.Units = timeEntry.GetHoursWorked();
            m_transData.Certified = timeEntry.Certified;
            m_transData.CertifiedClass = timeEntry.CertificationUniqueIdentifier;
            
            // Rate and Amount are only assigned when the nullable values are present, with decimal
            // converted to double.
            if (timeEntry.UnitCost != null)
            {
                m_transData.Rate = (double)timeEntry.UnitCost.Value;
            }

            if (timeEntry.Amount != null)
            {
                m_transData.Amount = (double)timeEntry.Amount.Value;    
            }

            m_transData.Notes = timeEntry.NotesString();

            bool flag = true;

            // Let's send it and process it and see if it generates any messages.
            comLib.StringCollection objProcessMgrErrorMessages = new comLib.StringCollectionClass();
            try
            {
                // Process and commit share one try block, so a throw from either one rolls back
                // this entry's transaction only, leaving earlier committed entries in place.
                m_dfmControl.StartTransaction();
                m_transManager.ProcessTransaction((object)m_transData, out objProcessMgrErrorMessages);
                m_dfmControl.CommitTransaction();

                // Messages returned by ProcessTransaction do not reject the entry; they are only
                // written to Traces under a line naming the employee and work date.
                if (objProcessMgrErrorMessages != null && objProcessMgrErrorMessages.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(string.Format("ProcessTransaction for TimeEntry {0}", timeEntry.ToUserFacingIdentifier()));
                    foreach (string message in objProcessMgrErrorMessages)
                    {
                        builder.AppendLine(string.Format("  {0}", message));
                    }
                    Traces.Add(builder.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Runs before the error is recorded; if the rollback itself throws, that exception
                // escapes to the caller's per-entry catch instead.
                m_dfmControl.RollbackTransaction();
                errorMsg = ex.Message;
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Same as the TimeEntry version, plus the three union fields.
        /// </summary>
        private bool SendOneTransactionToPayroll(TimeEntryV2 timeEntry, out string errorMsg)
        {
            errorMsg = String.Empty;

            // Set the transaction data object.
            m_transData = (PRLib.IPRTransactionData)m_objFactory.CreateObject("Timberline.PRBusinessLayer.PRTransactionData");

            // Create a formatting service object.
            ts.FormattingService objFormatting = new ts.FormattingService();

            m_transData.Employee = timeEntry.EmployeeUniqueIdentifier;
            m_transData.PeriodEndDate = timeEntry.PeriodEndDate;
            m_transData.CheckSequence = 1;
            m_transData.Job = objFormatting.UnformatText("JCM_MASTER_JOB", "JOB", timeEntry.JobUniqueIdentifier);
            m_transData.Extra = objFormatting.UnformatText("JCM_MASTER_EXTRA", "EXTRA", timeEntry.SubJobUniqueIdentifier);
            m_transData.CostCode = objFormatting.UnformatText("JCM_MASTER_COST_CODE", "PHASE", timeEntry.CostCodeUniqueIdentifier);
            m_transData.Category = timeEntry.CategoryUniqueIdentifier;

            if (timeEntry.WorkDate != DateTime.MinValue)
                m_transData.Date = timeEntry.WorkDate;

            // Use hours worked value if there is one,otherwise set Units to the decimal Units value which may or may not
            // be zero. Helper function renamed to GetHoursWorked since it gets the units whether they are hours or not.
            m_transData.PayID = timeEntry.PayTypeUniqueIdentifier;
            m_transData.Units = timeEntry.GetHoursWorked();
            m_transData.Certified = timeEntry.Certified;
            m_transData.CertifiedClass = timeEntry.CertificationUniqueIdentifier;
            // Union ID, local and class are copied as they are, without formatting.
            m_transData.UnionID = timeEntry.UnionUniqueIdentifier;
            m_transData.UnionLocal = timeEntry.UnionLocalUniqueIdentifier;
            m_transData.UnionClass = timeEntry.UnionClassUniqueIdentifier;

            if (timeEntry.UnitCost != null)
            {
                m_transData.Rate = (double)timeEntry.UnitCost.Value;
            }

            if (timeEntry.Amount != null)
            {
                m_transData.Amount = (double)timeEntry.Amount.Value;
            }

            m_transData.Notes = timeEntry.NotesString();

            bool flag = true;

            // Let's send it and process it and see if it generates any messages.
            comLib.StringCollection objProcessMgrErrorMessages = new comLib.StringCollectionClass();
            try
            {
                m_dfmControl.StartTransaction();
                m_transManager.ProcessTransaction((object)m_transData, out objProcessMgrErrorMessages);
                m_dfmControl.CommitTransaction();

                if (objProcessMgrErrorMessages != null && objProcessMgrErrorMessages.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(string.Format("ProcessTransaction for TimeEntry {0}", timeEntry.ToUserFacingIdentifier()));
                    foreach (string message in objProcessMgrErrorMessages)
                    {
                        builder.AppendLine(string.Format("  {0}", message));
                    }
                    Traces.Add(builder.ToString());
                }
            }
            catch (System.Exception ex)
            {
                m_dfmControl.RollbackTransaction();
                errorMsg = ex.Message;
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Reads the last stored batch id, adds one, saves it back and returns it; for example "41"
        /// becomes "42", and text that does not parse counts as 0, giving "1".
        /// </summary>
        private string GetNextBatchNumber()
        {
            string lastPRBatchId;

            DataHelpers.GetLastPRBatchId(out lastPRBatchId);
            int lastId = 0;
            // The TryParse result is ignored on purpose, so a missing or non-numeric stored id
            // restarts numbering rather than throwing.
            Int32.TryParse(lastPRBatchId, out lastId);
            lastId++;
            string nextId = lastId.ToString();
            // Saved before the batch is opened, so the next call gets a new number even if this
            // batch fails.
            DataHelpers.SetLastPRBatchId(nextId);

            return nextId;
        }

        /// <summary>
        /// Builds one message for Errors and a longer one for Traces from the same builder, the
        /// trace copy adding the stack trace.
        /// </summary>
        private void AddExceptionToErrorsAndTraces(string context, System.Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("An exception was encountered ");
            sb.Append(context);
            sb.AppendLine(":");
            sb.AppendLine(ex.Message);
            if (ex.InnerException != null)
            {
                sb.AppendLine();
                sb.AppendLine("Inner exception:");
                sb.AppendLine(ex.InnerException.Message);
            }
            // Taken at this point so Errors holds only the context, message and inner message; the
            // lines appended after this go to Traces alone.
            Errors.Add(new ErrorInformation(sb.ToString()));
            sb.AppendLine();
            if (ex.InnerException != null)
            {
                sb.Append("Main Exception ");
            }
            // When there is an inner exception the label reads "Main Exception StackTrace:",
            // making clear the trace is the outer exception's.
            sb.AppendLine("StackTrace: ");
            sb.AppendLine(ex.StackTrace);
            Traces.Add(sb.ToString());
        }

        public void CleanUp()
        {
            // Did not own these COM objects and should not be expected to release them.
        }
        #region IDisposable Members

        /// <summary>
        /// Releases every COM field that is not null and sets it to null, so a second Dispose does
        /// nothing; the transaction manager is released by EndBatch, not here.
        /// </summary>
        public void Dispose()
        {
            // Collecting and waiting for finalizers before the explicit releases lets pending
            // runtime callable wrappers finish first.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Make sure you call this routine in the reverse order that you initialized the objects in.
            if (m_dfmObjectInitializer != null)
            {
                // Initializers are released first because the factory manager registered them
                // after the objects they point at were created.
                Marshal.FinalReleaseComObject(m_dfmObjectInitializer);
                m_dfmObjectInitializer = null;
            }
            if (m_dfrObjectInitializer != null)
            {
                Marshal.FinalReleaseComObject(m_dfrObjectInitializer);
                m_dfrObjectInitializer = null;
            }

            if (m_dfmInitializer != null)
            {
                Marshal.FinalReleaseComObject(m_dfmInitializer);
                m_dfmInitializer = null;
                // Released together with its initializer because it is the object that initializer
                // was given.
                Marshal.FinalReleaseComObject(m_objDataFileManager);
                m_objDataFileManager = null;
            }
            if (m_dfrInitializer != null)
            {
                Marshal.FinalReleaseComObject(m_dfrInitializer);
                m_dfrInitializer = null;
            }
            if (m_dfResolver != null)
            {
                Marshal.FinalReleaseComObject(m_dfResolver);
                m_dfResolver = null;
            }
            if (m_requireResolver != null)
            {
                Marshal.FinalReleaseComObject(m_requireResolver);
                m_requireResolver = null;
            }
            if (m_dfmControl != null)
            {
                Marshal.FinalReleaseComObject(m_dfmControl);
                m_dfmControl = null;
            }
            if (m_dfmResources != null)
            {
                Marshal.FinalReleaseComObject(m_dfmResources);
                m_dfmResources = null;
            }
            if (m_dfManager != null)
            {
                Marshal.FinalReleaseComObject(m_dfManager);
                m_dfManager = null;
            }
            if (m_factoryManager != null)
            {
                Marshal.FinalReleaseComObject(m_factoryManager);
                m_factoryManager = null;
            }
            if (m_transData != null)
            {
                Marshal.FinalReleaseComObject(m_transData);
                m_transData = null;
            }
            if (m_objFactory != null)
            {
                Marshal.FinalReleaseComObject(m_objFactory);
                m_objFactory = null;
            }
            if (m_suiteManager != null)
            {
                // The suite manager is released last since it created every other object here.
                Marshal.FinalReleaseComObject(m_suiteManager);
                m_suiteManager = null;
            }

            // A second collection after the releases lets finalizers of the now-unreferenced
            // wrappers run before Dispose returns.
            GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
        #endregion
    }

    /// <summary>
    /// Helpers used by the posting code to label, measure and describe a TimeEntry.
    /// </summary>
    public static class TimeEntryExtensionMethods
    {
        /// <summary>
        /// Produces text like "employee E1 for work date " followed by the work date in the current
        /// culture's short date format, used in trace headings.
        /// </summary>
        public static string ToUserFacingIdentifier(this TimeEntry time)
        {
            var builder = new StringBuilder();
            builder
                .Append("employee ")
                .Append(time.EmployeeUniqueIdentifier);
            builder
                .Append(" for work date ")
                .Append(time.WorkDate.ToShortDateString());
            return builder.ToString();
        }

        /// <summary>
        /// Get hours worked from each of the possible fields in the TimeEntry payload.
        /// This is a centralized method that is used for consistent processing of TimeEntry
        /// data. Something using a TimeEntry should *not* be aware that the client sends one
        /// of hours,time,worked,ManualHours,Units. This is the only place TimeEntry is
        /// processed in preparation for sending data to Pay.
        /// </summary>
        /// <returns></returns>
        internal static double GetHoursWorked(this TimeEntry timeEntry)
        {
            // Each source below is tried only while units is still 0.0, so the first nonzero value
            // wins.
            double units = 0.0; // must initialize or compiler warns
            // Hours is used whenever it has a nonzero value; a null or zero Hours falls through to
            // the time span.
            if (timeEntry.Hours != null && (timeEntry.Hours != 0 || timeEntry.Hours == null))
            {
                units = (double)timeEntry.Hours;
            }
            // still not found use start/end datetimes regardless of whether task is FORM or DETAIL
            if (units == 0.0)
            {
                // Example: WorkStart 08:00 and WorkEnd 16:30 give 8.5; if WorkEnd is earlier, the
                // negative span is nonzero and is returned as is.
                if (timeEntry.WorkStart != null && timeEntry.WorkEnd != null)
                {
                    var timeSpan = timeEntry.WorkEnd - timeEntry.WorkStart.Value;
                    if (timeSpan != null)
                        units = timeSpan.Value.TotalHours;
                }
            }
            // never found start/end date time values to get hours worked. Let's assume Units was specified and use it,
            // this is the processing for TimeEntryDetail csv which does not specify hours.
            if (units == 0.0)
            {
                // Last resort for entries without hours or times; if Units is null too, the method
                // returns 0.0.
                if (timeEntry.Units != null)
                {
                    units = (double)timeEntry.Units;
                }
            }
            return units;
        }

        /// <summary>
        /// Throws NullReferenceException if Notes is null, since foreach reads it directly.
        /// </summary>
        public static string NotesString(this TimeEntry timeEntry)
        {
            var copy = new List<Note>();
            // Builds new Note objects instead of editing the originals, so the entry's own note
            // dates stay unchanged.
            foreach (var n in timeEntry.Notes)
            {
                var note = new Note(n.UniqueIdentifier,
                    n.ReferenceUniqueIdentifier,
                    n.User,
                    n.Content,
                    n.NoteDate.ToLocalTime()); //Convert time to agent's time zone
                // Only the copies carry the local-time dates passed to the serializer.
                copy.Add(note);
            }
            // Serialization is left entirely to Notes.ToStringForSaving; the result becomes the
            // transaction's Notes field.
            return Notes.ToStringForSaving(copy);
        }
    }
}
