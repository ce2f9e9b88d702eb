/*
 * Posts one Job Cost batch through the Timberline COM components. PostBatch builds a suite manager
 * and object factory, then opens and activates a data connection to the Pervasive database named
 * in the connection info. It registers the business-layer library key and creates the desktop
 * poster object. _PostOneBatch hands that poster the batch ID and the two JCT file names set
 * through the properties, then copies the poster's success flag into PostSucceeded. Both file
 * names must therefore be set before PostBatch is called.
 */
#region Namespaces

using Sage.Data.CRE;
using Sage.MINOVIO.CloudIntegration.Common;
using Interop.tsGoldSuiteManager;   // For SuiteManagerClass
using Interop.tsObjectFactory;      // For IObjectFactory
using Interop.tsDataConnection;     // For IDataConnection
using Interop.tsGoldDataConnection; // For DataConnectionClass
using Interop.JCCOMBusinessLayer;   // For JCPostFromDesktopClass
#endregion


namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    public class JCBatchPoster
    {
        #region Constants

        /// <summary>
        /// Developer ID assigned to the object factory before it creates any object.
        /// </summary>
        private const string TIMBERLINE_DEV_ID = "807568A0-5E88-4bfe-B856-C0240513767A";
        /// <summary>
        /// Library key registered for JCCOMBusinessLayer before the desktop poster object is
        /// requested.
        /// </summary>
        private const string JCCOM_BUS_LAYER_LIB_KEY = "9DB2865B-B312-447d-BF39-497EB3389EDA";

        #endregion


        #region Fields

        private string _currentJCTFileName = string.Empty;
        private string _newJCTFileName = string.Empty;
        /// <summary>
        /// Starts true, so PostSucceeded reports success before any post has run, or when PostBatch
        /// returns early on null or empty input.
        /// </summary>
        private bool _bPostSucceeded = true;

        #endregion
        public JCBatchPoster()
        {
        }
        #region Properties

        public string CurrentJCTFileName
        {
            get { return _currentJCTFileName; }
            set { _currentJCTFileName = value; }
        }

        public string NewJCTFileName
        {
            get { return _newJCTFileName; }
            set { _newJCTFileName = value; }
        }

        public bool PostSucceeded
        {
            get { return _bPostSucceeded; }
        }

        #endregion

        internal void PostBatch(AccountingConnectionInfo acctConnInfo, string batchNumber)
        {
            // Nothing is created or posted on this path, and PostSucceeded keeps whatever value it
            // had.
            if (acctConnInfo == null || string.IsNullOrEmpty(batchNumber))
            {
                return;
            }
            SuiteManagerClass suite = new SuiteManagerClass();

             // Instantiate the object factory 
            Interop.tsObjectFactory.IObjectFactory objFactory = (Interop.tsObjectFactory.IObjectFactory)suite.FactoryManager;
            // The developer ID has to be on the factory before CreateObjectEx creates the data
            // connection below.
            objFactory.DeveloperID = TIMBERLINE_DEV_ID;

            // Create a DataConnection object that is already connected.
            object oDataConn = objFactory.CreateObjectEx(typeof(DataConnectionClass).GUID,
                               typeof(Interop.tsDataConnection.IDataConnection).GUID);

            // In this case, we have the same IDataConnection COM interface for compilation purposes truly.
            Interop.tsDataConnection.IDataConnection dataConn = (Interop.tsDataConnection.IDataConnection)oDataConn;
            // The cast requires the connection info to be a CREPervasiveConnectionInfo; any other
            // subtype throws InvalidCastException here.
            dataConn.Connect(((CREPervasiveConnectionInfo)acctConnInfo).Database);

            // Connect the SuiteManager object to the DataConnection object.
            suite.DataConnection = dataConn;

            // Attach named users to the DataConnection object and security services for 
            // Timberline programs.
            suite.InitializeSecurity();

            // Activate dataconnection object.
            Interop.tsDataConnection.IConnectionActivate act = (Interop.tsDataConnection.IConnectionActivate)dataConn;
            act.Activate();

            // The key must be registered before the JCPostFromDesktop object is requested from the
            // factory on the next line.
            objFactory.SetLibraryKey("JCCOMBusinessLayer", JCCOM_BUS_LAYER_LIB_KEY);
            object oPostFromDesktop = objFactory.CreateObjectEx(typeof(JCPostFromDesktopClass).GUID, typeof(Interop.JCCOMBusinessLayer.IJCPostFromDesktop).GUID);
            Interop.JCCOMBusinessLayer.IJCPostFromDesktop postFromDesktop = (Interop.JCCOMBusinessLayer.IJCPostFromDesktop)oPostFromDesktop;

            _PostOneBatch(postFromDesktop, batchNumber);

            // Deactivate runs only when the post returns normally; an exception from Post leaves
            // the connection active and propagates to the caller.
            act.Deactivate();
        }

        private void _PostOneBatch(Interop.JCCOMBusinessLayer.IJCPostFromDesktop postFromDesktop, string batchId)
        {
            // The flag is reset first, and it stays true if Post throws, so callers must treat an
            // exception as a failure, as PostProductionUnitTransactions does.
            _bPostSucceeded = true;

            string appAbbr = StringResource.SCAApplicationAbbreviation;
            string strBatch = batchId;
            short postFromDataEntry = (short)1;
            postFromDesktop.Post(appAbbr, strBatch, postFromDataEntry, _currentJCTFileName, _newJCTFileName);
            _bPostSucceeded = postFromDesktop.PostSucceeded;
        }
    }
}
