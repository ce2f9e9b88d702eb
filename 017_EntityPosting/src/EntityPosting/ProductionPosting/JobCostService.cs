/*
 * Sends production units to Job Cost as transactions, then posts the resulting batch.
 * SendTransactionsToJobCost opens a batch and passes each unit to SendOneTransactionToJobCost,
 * which fills a JCTransactionData and processes it inside a data file transaction. It then closes
 * the batch and posts it with JCBatchPoster, but only when no exception occurred and at least one
 * unit was accepted. Results are collected in AcceptedProductionUnits and RejectedProductionUnits,
 * and problems are written to Errors and Traces. The COM objects held in the fields are released
 * in Dispose.
 */
using Sage.MINOVIO.CloudIntegration.Common;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Interop.tsObjectFactory;
using System;
using System.Collections.Generic;
using Interop.tsGoldSuiteManager;
using System.Text;
using Interop.jcTransaction;
using Interop.TSTRANSMGRINTERFACESLib;
using Interop.tsDataFileManager;
using Interop.tsComUtils;
using Interop.tsDataFileResolver;
using Interop.tsFactoryManager;
using Sage.Data.CRE;
using Sage.Business.CRE;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    internal partial class JobCostService : IDisposable
    {
        /// <summary>
        /// Errors and Traces have no initializer, so the caller must assign both lists before
        /// SendTransactionsToJobCost runs, because exceptions and traces are added to them
        /// directly.
        /// </summary>
        public List<ErrorInformation> Errors { get; set; }
        public List<string> Traces { get; set; }
        private string m_batchNumber = string.Empty;
        public List<ProductionUnit> AcceptedProductionUnits = new List<ProductionUnit>();
        public List<EntityErrorInformation<ProductionUnit>> RejectedProductionUnits = new List<EntityErrorInformation<ProductionUnit>>();
        private string m_dataFolderPath = string.Empty;
        private string m_username = string.Empty;
        private string m_password = string.Empty;
        #region JobCost_Interops
        private SuiteManagerClass m_suiteManager;
        private IObjectFactory m_objFactory;
        private IJCTransactionData m_transData;
        private ITransactionManager m_transManager;
        private IDataFileManager m_dfManager;
        private IRequireDataFileResolver m_requireResolver;
        private IDataFileResolver m_dfResolver;
        private IDataFileManagerResources2 m_dfmResources;
        private IDataFileManagerControl2 m_dfmControl;
        private IDataFileResolverInitializer m_dfrInitializer;
        private IDataFileManagerInitializer m_dfmInitializer;
        private IObjectInitializer m_dfrObjectInitializer;
        private IObjectInitializer m_dfmObjectInitializer;
        private IFactoryManager m_factoryManager;
        private DataFileManager m_objDataFileManager;
        private AccountingConnectionInfo m_conn;
        private FormattingService m_fs;
        #endregion

        public JobCostService(string username, string password, string dataFolderPath)
        {
            m_username = username;
            m_password = password;
            m_dataFolderPath = dataFolderPath;
        }

        /// <returns>True if the JC tranasctions are processed in Job Cost (even if they are not posted).</returns>
        public bool SendTransactionsToJobCost(IEnumerable<ProductionUnit> productionUnits)
        {
            // Set by a failed BeginBatch or by an exception while handling a unit, but not by a
            // unit that SendOneTransactionToJobCost merely rejects; it decides both whether the
            // batch is posted and the return value.
            bool hasFailed = false;

            // Initialize JobCost DLLs with the proper suite and dev ID so the ProcessTransaction calls will work.
            try
            {
                BeginBatch();
            }
            catch (Exception e)
            {
                hasFailed = true;
                AddExceptionToErrorsAndTraces("beginning a batch", e);
                // When the batch cannot be opened, every unit is rejected with the same message
                // and none is sent.
                foreach (var prodUnit in productionUnits)
                {
                    RejectedProductionUnits.Add(CreateEntityError(prodUnit, @"Unable to configure Job Cost to accept transactions."));
                }
            }

            if (!hasFailed)
            {
                string errorMsg;
                foreach (ProductionUnit prodUnit in productionUnits)
                {
                    try
                    {
                        if (!ValidateProductionUnit(prodUnit, out errorMsg))
                        {
                            //Rejected Production Units
                            RejectedProductionUnits.Add(CreateEntityError(prodUnit, errorMsg));
                        }
                        else if (SendOneTransactionToJobCost(prodUnit, out errorMsg))
                        {
                            //Accepted Production Units
                            AcceptedProductionUnits.Add(prodUnit);
                        }
                        else
                        {
                            //Rejected Production Units
                            RejectedProductionUnits.Add(CreateEntityError(prodUnit, errorMsg));
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception rejects only this unit and the loop goes on with the rest,
                        // but the run now counts as failed and will not be posted.
                        LogHelper.CreateEntry(Common.StringResource.SCAProductionUnits, Common.StringResource.ErrorCreatingProductionUnits, e);
                        RejectedProductionUnits.Add(CreateEntityError(prodUnit, e.Message));
                        hasFailed = true;
                    }
                }
            }

            try
            {
                // EndBatch runs even after a failure so that an opened batch is closed; an
                // exception here is recorded but does not change hasFailed.
                EndBatch();
                CleanUp();
            }
            catch (Exception e)
            {
                AddExceptionToErrorsAndTraces("ending a batch", e);
            }

            // Example: of three units, two are sent and one is rejected by Job Cost without an
            // exception; hasFailed stays false, so the batch is posted with the two accepted
            // units.
            if (!hasFailed && AcceptedProductionUnits.Count > 0)
            {
                PostProductionUnitTransactions();
            }

            return !hasFailed;
        }

        private void PostProductionUnitTransactions()
        {
            bool hasFailed = false;

            // Post the uploaded phases
            try
            {
                // Post the uploaded phases
                JCBatchPoster poster = new JCBatchPoster();
                // These names are passed as the current and new JCT file names to the Job Cost
                // post call.
                poster.CurrentJCTFileName = @"CURRENT";
                poster.NewJCTFileName = @"NEW";
                poster.PostBatch(m_conn, m_batchNumber);

                if (!poster.PostSucceeded)
                {
                    hasFailed = true;
                }
            }
            catch (Exception)
            {
                hasFailed = true;
            }

            // A failed or throwing post is only traced and its exception is discarded; it is not
            // added to Errors and does not change the value SendTransactionsToJobCost returns,
            // which matches that method's "even if they are not posted".
            if (hasFailed)
            {
                string msg = string.Format("Failed to post batch {0}", m_batchNumber);
                Traces.Add(msg);
            }
        }

        internal bool ValidateProductionUnit(ProductionUnit prodUnit, out string errorMsg)
        {
            errorMsg = string.Empty;

            return true;
        }

        /// <summary>
        /// Pairs the unit with an ErrorInformation built from the message, the form stored in
        /// RejectedProductionUnits.
        /// </summary>
        private static EntityErrorInformation<ProductionUnit> CreateEntityError(ProductionUnit timeEntry, string errorMsg)
        {
            return new EntityErrorInformation<ProductionUnit>(new ErrorInformation(errorMsg), timeEntry);
        }

        /// <summary>
        /// Creates a data file resource through the factory by its ProgID, initializes it with the
        /// abbreviation, code and ID, sets its file number, adds it to m_dfmResources, and then
        /// releases the local reference; nothing happens if the factory returns null.
        /// </summary>
        private void CreateDataFileResource(string strFileAbbr, short nFileCode, short nFileId, short nFileNum)
        {
            //create resource file
            IDataFileResource pResource = (IDataFileResource)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileResource");
            if (pResource != null)
            {
                pResource.InitDataFileResource(strFileAbbr, nFileCode, nFileId);
                pResource.SetFileNum(nFileNum);
                m_dfmResources.AddResource(pResource);
                Marshal.ReleaseComObject(pResource);
            }
        }

        /// <summary>
        /// Closes the batch, releases its resources and the COM object, then clears the field, so a
        /// second call does nothing.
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

        private bool SendOneTransactionToJobCost(ProductionUnit prodUnit, out string errorMsg)
        {
            errorMsg = string.Empty;

            // A new transaction data object is created for every unit and stored in m_transData,
            // which Dispose releases.
            m_transData = (IJCTransactionData)m_objFactory.CreateObject("Timberline.JobCost.JCTransactionData");

            // The formatting service converts each identifier into its Job Cost value, using the
            // given master field name and format name.
            m_transData.Job = m_fs.UnformatText("JCM_MASTER_JOB", "JOB", prodUnit.JobUniqueIdentifier);
            m_transData.Extra = m_fs.UnformatText("JCM_MASTER_EXTRA", "EXTRA", prodUnit.SubJobUniqueIdentifier);
            m_transData.CostCode = m_fs.UnformatText("JCM_MASTER_COST_CODE", "PHASE", prodUnit.CostCodeUniqueIdentifier);
            m_transData.Category = string.Empty;

            m_transData.TransactionDate = prodUnit.ReportDate;
            m_transData.AccountingDate = prodUnit.ReportDate;
            m_transData.Units = (double)prodUnit.ReportUnit;
            m_transData.TransactionType = (int)JobCostTransactionType.ProductionUnit;
            m_transData.Description = @"Prod units in place";

            //Notes doesn't live in the API yet - until then we need to do a hack to handle Notes
            if (prodUnit.Notes is List<Note> && (prodUnit.Notes as List<Note>).Count > 0)
            {
                m_transData.Notes = Notes.ToStringForSaving(prodUnit.Notes);
            }

            bool isSuccess = true;
            StringCollection traces = new StringCollectionClass();

            try
            {
                // ProcessTransaction and the commit run inside a data file transaction, so their
                // changes can be rolled back if any step throws.
                m_dfmControl.StartTransaction();

                //At this point you should have 2 files an Old and New JCT file.
                //The New JCT file never gets updated unless you take the step to commit it.

                m_transManager.ProcessTransaction(m_transData, out traces);

                m_dfmControl.CommitTransaction();

                //Write any traces generate by the Wrapper to the cloud connector logs.
                if (traces != null && traces.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("ProcessTransaction for ProductionUnit {0}", prodUnit.ToUserFacingIdentifier()));
                    foreach (string trace in traces)
                    {
                        sb.AppendLine(string.Format("  {0}", trace));
                    }
                    this.Traces.Add(sb.ToString());
                }
            }
            catch (Exception e)
            {
                // Exceptions from the start, the processing, the commit or the trace writing all
                // land here, and the unit is rejected with the exception message; if
                // RollbackTransaction itself throws, SendTransactionsToJobCost catches it, rejects
                // the unit and marks the run failed.
                m_dfmControl.RollbackTransaction();
                errorMsg = e.Message;
                isSuccess = false;
            }

            return isSuccess;
        }

        private string GetNextJCBatchNumber()
        {
            string strLastBatchNumber;

            DataHelpers.GetLastJCBatchId(out strLastBatchNumber);

            int lastBatchIdNum = 0;
            Int32.TryParse(strLastBatchNumber, out lastBatchIdNum); //I don't think we really care if this fails as we just reset the next batch id if it does.

            // Example: a stored last ID of "41" gives "42", which is saved before it is returned;
            // a null or unparsable value leaves 0, so the next ID is "1".
            lastBatchIdNum++;
            string strNextBatchNumber = lastBatchIdNum.ToString();
            DataHelpers.SetLastJCBatchId(strNextBatchNumber);

            return strNextBatchNumber;
        }

        private void AddExceptionToErrorsAndTraces(string context, Exception ex)
        {
            StringBuilder traceText = new StringBuilder();
            traceText.Append("An exception was encountered ");
            traceText.Append(context);
            traceText.AppendLine(@":");
            traceText.AppendLine(ex.Message);

            if (ex.InnerException != null)
            {
                traceText.AppendLine();
                traceText.AppendLine(@"Inner exception:");
                traceText.AppendLine(ex.InnerException.Message);
            }

            // Errors receives only the messages; the stack trace is appended afterwards, so it
            // appears in Traces alone.
            Errors.Add(new ErrorInformation(traceText.ToString()));

            traceText.AppendLine();
            if (ex.InnerException != null)
            {
                // When an inner exception is present, this label marks the stack trace as the
                // outer exception's.
                traceText.Append(@"Main Exception ");
            }
            traceText.AppendLine(@"StackTrace: ");
            traceText.AppendLine(ex.StackTrace);

            Traces.Add(traceText.ToString());
        }
        public void CleanUp()
        {
        }

        public void Dispose()
        {
            // Collecting and waiting for finalizers before and after the releases lets runtime
            // callable wrappers that are no longer referenced be finalized, so their COM
            // references do not outlive Dispose.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Each field is released with FinalReleaseComObject and set to null, so a second
            // Dispose skips it.
            if (m_dfmObjectInitializer != null)
            {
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

                // The DataFileManager object is released only inside this branch, so it stays held
                // when m_dfmInitializer is null.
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
                Marshal.FinalReleaseComObject(m_suiteManager);
                m_suiteManager = null;
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
