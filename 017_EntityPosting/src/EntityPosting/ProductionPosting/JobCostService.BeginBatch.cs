/*
 * Builds the job cost posting setup once per service instance: a suite manager connected to the
 * session company's database, a data file manager with the JC master and new transaction files
 * registered, a resolver wired in through the factory's initializers, and a JC transaction manager
 * with a batch open. Everything lives in fields, so later calls reuse the same objects and the
 * same open batch. Each step uses objects made by earlier ones, so the order below is the order
 * they can run in.
 */
using Sage.Data.CRE.Connect;
using Interop.tsDataConnection;
using Interop.tsGoldDataConnection;
using Interop.tsGoldSuiteManager;
using Interop.tsDataFileManager;
using Interop.tsDataFileResolver;
using Interop.tsFactoryManager;
using Interop.TSTRANSMGRINTERFACESLib;
using Sage.Data.CRE;
using Sage.Business.CRE;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    internal partial class JobCostService
    {
        /// <summary>
        /// Connects the JC business layer to the company of the current session, opens the JC master and new
        /// transaction files, and opens the next JC batch for SCA production units.
        /// </summary>
        private void BeginBatch()
        {
            // A null suite manager means setup has not run yet; once it is set, repeat calls do
            // nothing.
            if (m_suiteManager == null)
            {
                m_suiteManager = new SuiteManagerClass();
                m_conn = CRESessionFactory.GetCRESession().CompanyDataFolderConnection;
                m_fs = new FormattingService();
                DataConnection dataConn = new DataConnectionClass();
                ((IDataConnection)dataConn).Connect(((CREPervasiveConnectionInfo)m_conn).Database);
                m_suiteManager.DataConnection = (IDataConnection)dataConn;
                m_suiteManager.DeveloperID = "00000000-0000-0000-0000-000000000000";
                m_suiteManager.InitializeSecurity();

                // The suite manager also serves as the factory for every CreateObject call below.
                m_objFactory = m_suiteManager;
                m_factoryManager = m_suiteManager.FactoryManager;

                m_dfManager = (IDataFileManager)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileManager");
                m_dfmResources = (IDataFileManagerResources2)m_dfManager;

                PervasiveFileOpener fileOpener = new PervasiveFileOpener(true);
                // A file is opened and registered only when the manager has no resource for those
                // same three arguments, so a file it already knows is not opened again.
                if (m_dfmResources.FindDataFileResource("JCM", 1, 410) == null)  // open Master.JCM
                {
                    // The master file must open; any other status stops setup with the opener's
                    // error.
                    fileOpener.OpenDataFile("MASTER.JCM", false);
                    if (fileOpener.GetStatus != PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    // The opener's file number links the new resource to the file just opened.
                    CreateDataFileResource("JCM", 1, 410, fileOpener.GetFileNumber);
                }

                if (m_dfmResources.FindDataFileResource("JCT", 1, 430) == null)  // open New.JCT
                {
                    // The same opener is reused here, and this file may be created rather than
                    // only opened.
                    fileOpener.OpenOrCreateDataFile("NEW.JCT", false, 1);
                    if (fileOpener.GetStatus != PervasiveFileOpenerStatus.Succeed)
                        throw new EntityPostingException(fileOpener.GetError);

                    CreateDataFileResource("JCT", 1, 430, fileOpener.GetFileNumber);
                }

                m_requireResolver = (IRequireDataFileResolver)m_dfManager;
                m_dfResolver = (IDataFileResolver)m_objFactory.CreateObject("Timberline.tsDataFileResolver.DataFileResolver");
                m_dfrInitializer = (IDataFileResolverInitializer)m_objFactory.CreateObject("Timberline.tsDataFileResolver.DataFileResolverInitializer");
                // Each initializer is given its target object, then registered with the factory
                // manager under the class name used to create it.
                m_dfrInitializer.DataFileResolver = m_dfResolver;
                m_dfmInitializer = (IDataFileManagerInitializer)m_objFactory.CreateObject("Timberline.tsDataFileManager.DataFileManagerInitializer");
                m_objDataFileManager = (DataFileManager)m_dfManager;
                m_dfmInitializer.DataFileManager = m_objDataFileManager;

                m_dfrObjectInitializer = (IObjectInitializer)m_dfrInitializer;
                m_dfmObjectInitializer = (IObjectInitializer)m_dfmInitializer;
                m_factoryManager.AddInitializer("Timberline.tsDataFileResolver.DataFileResolverInitializer", m_dfrObjectInitializer);
                m_factoryManager.AddInitializer("Timberline.tsDataFileManager.DataFileManagerInitializer", m_dfmObjectInitializer);
                // The data file manager gets the same resolver instance the resolver initializer
                // holds.
                m_requireResolver.SetDataFileResolver(m_dfResolver);

                m_dfmControl = (IDataFileManagerControl2)m_dfmResources;
                m_dfmControl.OpenDataFilesWithNoAutoUpgradeOption(3400, true);

                m_transManager = (ITransactionManager)m_objFactory.CreateObject("Timberline.JobCost.JCTransactionManager");
                // Resources are reserved before the batch number is read and the batch is opened.
                m_transManager.ReserveResources();

                // The number is kept in a field so later work in this service refers to the batch
                // opened here.
                m_batchNumber = GetNextJCBatchNumber();
                m_transManager.OpenBatch(StringResource.SCAApplicationAbbreviation, m_batchNumber, StringResource.SCAProductionUnitsTaskName);
            }
        }
    }
}
