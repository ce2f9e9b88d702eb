/*
 * Holds process-wide configuration objects built on a ServiceManager created with false, loading
 * operator, index and document type lists and security settings on first use rather than through a
 * config service. Two static instances are cached, one plain and one carrying an
 * IConfigureDVMediator. On each later request the accessor reads the settings file's last-write
 * time from the data store, compares it with _dmXMLLastWrite, and rebuilds the instance when they
 * differ. Lists depend on each other in a fixed order: operators feed the index list, and the
 * index list feeds the document type list. An EventArgs type carrying a security upgrade message
 * is also defined here.
 */
using System;

using System.Xml.XPath;
using Sage.MINOVIO.DMQuery;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMInterfaces;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMServiceManager;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// This ConfigurationMediatorLight class does not have a config service. 
    /// It reads settings from the DMSettings.xml.
    /// </summary>
    public class ConfigurationMediatorLight : ConfigurationMediator
    {
        /// <summary>
        /// Cached instance returned by the parameterless Instance(); replaced whenever the settings
        /// file's last-write time changes.
        /// </summary>
        static ConfigurationMediatorLight _instance = null;
        /// <summary>
        /// Separate cache for the mediator overload, so the two accessors never share an instance.
        /// </summary>
        static ConfigurationMediatorLight _instanceWithConfigureDV = null;

        protected ConfigurationMediatorLight()
            : base(new ServiceManager(false))
        {
        }

        /// <summary>
        /// Access the global configuration (once per process)
        /// </summary>
        /// <returns></returns>
        public static ConfigurationMediatorLight Instance()
        {
            // The first call builds the instance and loads every list eagerly, not on first
            // property access.
            if (_instance == null)
            {
                _instance = new ConfigurationMediatorLight();
                _instance.ForceLoad();
            }
            else
            {
                // Every later call asks the data store for the file time, and any difference
                // rebuilds the instance, whether the time is earlier or later. Callers still
                // holding the old reference keep its stale lists.
                DateTime fileQmodifyDate = _instance.DataStore.LastWrite(new XmlFileSpec("Settings", DMSettingsXmlFileName));
                if (fileQmodifyDate != _dmXMLLastWrite)
                {
                    _instance = null;
                    _instance = new ConfigurationMediatorLight();
                    _instance.ForceLoad();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Access the global configuration using IConfigureDVMediator to get configuration (once per process)
        /// </summary>
        /// <returns></returns>
        public static ConfigurationMediatorLight Instance(IConfigureDVMediator configureDVMediator)
        {
            // The mediator argument is only used when building; if a cached instance exists and
            // the file is unchanged, the passed mediator is ignored.
            if (_instanceWithConfigureDV == null)
            {
                _instanceWithConfigureDV = new ConfigurationMediatorLight();
                // Set before ForceLoad so that a data store created lazily during loading receives
                // this mediator through the DataStore getter.
                _instanceWithConfigureDV.ConfigDVMediator = configureDVMediator;
                _instanceWithConfigureDV.ForceLoad();
            }
            else
            {
                DateTime fileQmodifyDate = _instanceWithConfigureDV.DataStore.LastWrite(new XmlFileSpec("Settings", DMSettingsXmlFileName));
                if (fileQmodifyDate != _dmXMLLastWrite)
                {
                    _instanceWithConfigureDV = null;
                    _instanceWithConfigureDV = new ConfigurationMediatorLight();
                    _instanceWithConfigureDV.ConfigDVMediator = configureDVMediator;
                    _instanceWithConfigureDV.ForceLoad();                    
                }
            }

            return _instanceWithConfigureDV;
        }

        /// <summary>
        /// After clearing, the next Instance call of either kind builds and loads a fresh object.
        /// </summary>
        public static void ClearStaticInstance()
        {
            _instance = null;
            _instanceWithConfigureDV = null;
        }
        
        /// <summary>
        /// Order matters: the index list is built with OperatorList and the document type list with
        /// IndexList. The getters would also load these on demand.
        /// </summary>
        public void ForceLoad()
        {
            LoadOperatorListOnDemand();
            LoadIndexListOnDemand();
            LoadDocumentTypeListOnDemand();
            LoadSecurityOnDemand();
        }

        #region Properties
        /// <summary>
        /// This file path should include the original dmsettings.xml file plus an appended update file
        /// </summary>
        public string FileNameAndPath
        {
            set
            {
                // Both the settings and default specs point at the same path, so they always
                // resolve to one file.
                _settingsSpec = new XmlFileSpec(null, value);
                _defaultSpec = new XmlFileSpec(null, value);
            }
        }

        public override IXmlFilePersist DataStore
        {
            get
            {
                // Created once on first access with fixed values, unless the setter has already
                // supplied a store.
                if (_dataStore == null)
                {
                    CypressSettingsXmlPersist xmlStore = new CypressSettingsXmlPersist();
                    xmlStore.ConfigDVMediator = ConfigDVMediator;
                    xmlStore.DocuVaultName = "localhost";
                    xmlStore.PersistToDocuvault = "true";
                    _dataStore = xmlStore;
                }

                return _dataStore;
            }

            set
            {
                _dataStore = value;
            }
        }

        public override DocumentTypeList DocumentTypeList
        {
            get
            {
                // Each list getter loads its list on the first call and returns the cached list
                // afterwards.
                LoadDocumentTypeListOnDemand(); 
                return _docTypeList;
            }
        }

        public override IndexList IndexList
        {
            get
            {
                LoadIndexListOnDemand();
                return _indexList;
            }
        }

        public override OperatorList OperatorList
        {
            get
            {
                LoadOperatorListOnDemand();
                return _operatorList;
            }
        }
        #endregion

        private void LoadIndexListOnDemand()
        {
            if (_indexList == null)
            {
                // Reading OperatorList here loads the operator list first if it is still null.
                _indexList =
                    new IndexList(ServiceManager, OperatorList);

                LoadListState(_indexList, false);
            }
        }

        private void LoadDocumentTypeListOnDemand()
        {
            if (_docTypeList == null)
            {
                // Reading IndexList here in turn loads the index and operator lists if needed.
                _docTypeList =
                    new DocumentTypeList(ServiceManager, IndexList, ConfigurationSettings.SetupMode, DocumentGroupList);

                LoadListState(_docTypeList, false);
            }

        }
        
        private void LoadOperatorListOnDemand()
        {
            if (_operatorList == null)
            {
                _operatorList =
                    new OperatorList(ServiceManager);

                LoadListState(_operatorList, false);
            }
        }

        private void LoadSecurityOnDemand( )
        {
            if ( _securityPersist == null )
            {
                // Built with no list and no service manager; its contents come only from
                // OriginalXmlDocument, and the cast to ListPersist exposes LoadFrom.
                _securityPersist = new SecurityPersist( (ListBase)null, (ServiceManager)null );

				((ListPersist)_securityPersist).LoadFrom( OriginalXmlDocument );
            }
        }
    }

	/// <summary>
	/// Event data carrying a security upgrade message. The private parameterless constructor forces
	/// callers to supply a message.
	/// </summary>
	public class OnDmSecurityUpgradeUpdate : EventArgs
	{
		#region public
		private OnDmSecurityUpgradeUpdate()
		{
		}

		public OnDmSecurityUpgradeUpdate(string message)
		{
			_msg = message;
		}

		/// <summary>
		/// Notification of Security Upgrade Updates
		/// </summary>
		public string Message
		{
			get { return _msg; }
		}
		#endregion
		#region private
		private string _msg;
		#endregion
	}
}
