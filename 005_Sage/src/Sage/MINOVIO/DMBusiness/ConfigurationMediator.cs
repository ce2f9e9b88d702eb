/*
 * Holds one configuration editing session over a single settings XML document. The document is
 * read from the data store, falling back to the default spec, and each list or settings object is
 * created lazily and filled from that original document the first time it is asked for. Dirty
 * checks and saves rebuild a working copy: they copy the original and let every list and persist
 * object write its own fragment into the copy. Dirty checks then compare fragments of the two
 * documents, while Save sends the copy's XML to the store with persistence flags chosen from the
 * setup mode. A static instance is shared through Instance(), and the static last-write time
 * recorded at load lets Instance() replace it when the stored settings have changed.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Globalization;

using Sage.Diagnostics;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMServiceManager;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMInterfaces;

using System.Security.Cryptography;
using Cypress.DVA;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.Messaging;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Contains the logic for managing a configuration session
    /// </summary>
    public class ConfigurationMediator
    {
        /// <summary>
        /// Shared instance handed out by Instance(); it is replaced when the stored settings change
        /// and cleared by ClearStaticInstance.
        /// </summary>
        private static ConfigurationMediator _instance = null;

        /// <summary>
        /// Last-write time of the document most recently read by GetDMXmlDocument. It is static, so
        /// it survives instance replacement and is what Instance() compares against; Save does not
        /// update it.
        /// </summary>
        protected static DateTime _dmXMLLastWrite = DateTime.MinValue;
        private const string _configDefaultCategory = "DefaultSettings";
        public const string DMSettingsXmlFileName = "DocumentManagement.xml";

        /// <summary>
        /// The document as read from the store; every lazy list loads from it, and dirty checks use
        /// it as the baseline.
        /// </summary>
        private XmlDocument _originalDocument = null;
        /// <summary>
        /// Working copy, rebuilt from the original by each save or dirty check and then overwritten
        /// fragment by fragment.
        /// </summary>
        private XmlDocument _newDocument = null;
        private DocumentGroupList _docGroupList = null;
        private OperatorGroupList _operatorGroupList = null;
        private EmailSettingsPersist _emailSettingsPersist = null;
        private ConfigurationSettings _settings = null;
        /// <summary>
        /// Roles cached by GetRolesInDV, valid only for the dv name and server name held in the
        /// next two fields.
        /// </summary>
        private CypressRoleCollection _dvRoles = null;
        private string _dvRolesDvName = null;
        private string _dvRolesServerName = null;
        private readonly ServiceManager _serviceManager;
        /// <summary>
        /// Read by InternalSave only when the store is a CypressSettingsXmlPersist; true stops
        /// saving as individual properties there.
        /// </summary>
        private bool _overridePersistToDv = false;

        protected SecurityPersist _securityPersist = null;
        protected OperatorList _operatorList = null;
        protected IndexList _indexList = null;
        protected DocumentTypeList _docTypeList = null;
        protected IXmlFilePersist _dataStore = null;
        protected IConfigureDVMediator _configDVMediator;

        /// <summary>
        /// Used only when the Settings spec does not exist in the store; both specs name the same
        /// file and differ only by category.
        /// </summary>
        protected IXmlFileSpec _defaultSpec = new XmlFileSpec("DefaultSettings",DMSettingsXmlFileName);
        protected IXmlFileSpec _settingsSpec = new XmlFileSpec("Settings",DMSettingsXmlFileName);

        /// <summary>
        /// Production constructor.
        /// </summary>
        protected ConfigurationMediator()
            : this(new ServiceManager())
        {
        }

        /// <summary>
        /// Unit test constructor.
        /// </summary>
        protected ConfigurationMediator(ServiceManager serviceManager)
        {
            // Each list receives this service manager when it is created, so all lists of one
            // session share it.
            this._serviceManager = serviceManager;
        }

        /// <summary>
        /// The first call creates the instance without loading anything. Later calls ask the store
        /// for the Settings last-write time and build a new instance when it differs from the time
        /// recorded at the last load.
        /// </summary>
        public static ConfigurationMediator Instance()
        {
            if (_instance == null)
            {
                _instance = new ConfigurationMediator(new ServiceManager());
            }
            else
            {
                // make sure the last saved instance is the same as current file
                DateTime xmlWriteTime =_instance.DataStore.LastWrite( new XmlFileSpec("Settings", DMSettingsXmlFileName));
                // While nothing has loaded yet, the recorded time is still DateTime.MinValue, so
                // any other time returned by the store replaces the instance on every call.
                if (xmlWriteTime != _dmXMLLastWrite)
                {
                    // Replacing the instance drops every cached list and any unsaved edits; the
                    // new instance reloads lazily on first use.
                    _instance = null;
                    // create a new instance
                    _instance = new ConfigurationMediator(new ServiceManager());
                }
            }

            return _instance;
        }

        /// <summary>
        /// Useful for tests, to cause a fresh instance to be created next time
        /// ConfigurationMediator.Instance() is called.
        /// </summary>
        public static void ClearStaticInstance()
        {
            // Only the instance is dropped; _dmXMLLastWrite keeps its value.
            _instance = null;
        }


        public ServiceManager ServiceManager
        {
            get
            {
                return this._serviceManager;
            }
        }

        /// <summary>
        /// Gets or sets the index list.
        /// </summary>
        public virtual IndexList IndexList
        {
            get
            {

                // Building the index list first builds the operator list, because the index list
                // is constructed with it, and both load from the original document.
                if (this._indexList == null)
                {
                    this._indexList = new IndexList(this.ServiceManager, this.OperatorList);
                    this.LoadListState(this._indexList, true);
                }

                return this._indexList;
            }
            set
            {
                // Setting null makes the next get rebuild the list from the original document.
                this._indexList = value;
            }
        }

        /// <summary>
        /// Gets or sets the operator list.
        /// </summary>
        public virtual OperatorList OperatorList
        {
            get
            {
                if (this._operatorList == null)
                {
                    this._operatorList = new OperatorList(this.ServiceManager);
                    this.LoadListState(_operatorList, true);
                }

                return this._operatorList;
            }
            set
            {
                this._operatorList = value;
            }
        }

        /// <summary>
        /// Gets or sets the persistence layer.
        /// </summary>
        public virtual IXmlFilePersist DataStore
        {
            get
            {
                if (_dataStore == null)
                {
                    // Default store, created on first use unless one was set.
                    _dataStore = new RemoteSettingsXmlPersist();
                }
                return _dataStore;
            }
            set
            {
                // The store's concrete type decides which persistence flags InternalSave sets.
                _dataStore = value;
            }
        }

        /// <summary>
        /// Gets or sets the XML file specification for <b>Default</b> data.
        /// </summary>
        public virtual IXmlFileSpec DefaultSpec
        {
            get
            {
                return _defaultSpec;
            }
            set
            {
                _defaultSpec = value;
            }
        }

        /// <summary>
        /// Gets or sets the XML file specification for <b>Settings</b> data.
        /// </summary>
        public virtual IXmlFileSpec SettingsSpec
        {
            get
            {
                return _settingsSpec;
            }
            set
            {
                _settingsSpec = value;
            }
        }

        /// <summary>
        /// Get a (reference to) document group list; load the list if it's not already done.
        /// </summary>
        public DocumentGroupList DocumentGroupList
        {
            get
            {
                // Loading this list also triggers loading of the original document if it has not
                // been read yet.
                if (this._docGroupList == null)
                {
                    this._docGroupList = new DocumentGroupList(this.ServiceManager);
                    this.LoadListState ( this._docGroupList, true );
                }

                return this._docGroupList;
            }
        }

        public virtual DocumentTypeList DocumentTypeList
        {
            get
            {
                if (this._docTypeList == null)
                {
                    // Built after IndexList and DocumentGroupList, and it reads
                    // ConfigurationSettings.SetupMode, so getting this list can create all of
                    // those first.
                    this._docTypeList = new DocumentTypeList(this.ServiceManager,this.IndexList,
                        ConfigurationSettings.SetupMode,this.DocumentGroupList);
                    this.LoadListState(this._docTypeList,true);
                }

                return this._docTypeList;
            }
            set
            {
                this._docTypeList = value;
            }
        }

        public OperatorGroupList OperatorGroupList
        {
            get
            {
                if (this._operatorGroupList == null)
                {
                    // The operator list is created before this list, since the constructor takes
                    // it.
                    this._operatorGroupList = new OperatorGroupList(this.ServiceManager,this.OperatorList);
                    this.LoadListState(this._operatorGroupList, true);
                }

                return this._operatorGroupList;
            }
        }

        public EmailSettings EmailSettings
        {
            // Reading this loads the email fragment from the original document the first time.
            get { return this.EmailSettingsPersist.EmailSettings; }
        }

        public SecurableObjects Security
        {
            get { return this.SecurityPersist.Security; }
        }

        public ConfigurationSettings ConfigurationSettings
        {
            get
            {
                // Created once and filled from the original document; Save later resets its
                // SetupMode.
                if (this._settings == null)
                {
                    this._settings = new ConfigurationSettings();
                    this._settings.LoadFrom(this.OriginalXmlDocument);
                }

                return this._settings;
            }
        }

        public bool OverridePersistToDv
        {
            get { return _overridePersistToDv; }
            set { _overridePersistToDv = value; }
        }

        /// <summary>
        /// Mediator Interface to configuring Cypress objects in DocuVault.  
        /// Provides the control over  manipulating the object, committing changes, and monitoring status.
        /// </summary>
        public IConfigureDVMediator ConfigDVMediator
        {
            get { return _configDVMediator; }
            set { _configDVMediator = value; }
        }

        private SecurityPersist SecurityPersist
        {
            get
            {
                if (this._securityPersist == null)
                {
                    // Filled from the original document on first use.
                    this._securityPersist = new SecurityPersist(null, null);
                    this._securityPersist.LoadFrom(this.OriginalXmlDocument);
                }

                return this._securityPersist;
            }
        }

        private EmailSettingsPersist EmailSettingsPersist
        {
            get
            {
                if (this._emailSettingsPersist == null)
                {
                    this._emailSettingsPersist = new EmailSettingsPersist();
                    this._emailSettingsPersist.LoadFrom(this.OriginalXmlDocument);
                }
                return this._emailSettingsPersist;
            }
        }

        public void Load()
        {
            // Replaces the original document; lists built earlier keep the state they loaded from
            // the previous document.
            _originalDocument = this.GetDMXmlDocument();
        }

        /// <summary>
        /// Gets the XML document that contains configuration settings.
        /// </summary>
        public XmlDocument GetDMXmlDocument()
        {
            // Prefers the Settings spec and tries the Default spec only when Settings is missing.
            // If neither exists, it throws a DMBaseException that wraps a FileNotFoundException.
            IXmlFileInfo info = DataStore.GetXmlFileInfo(_settingsSpec);
            if (!info.Exists)
            {
                info = DataStore.GetXmlFileInfo(_defaultSpec);
                if (!info.Exists)
                {
                    string errMsg = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, 
                            Resources.msgFileNotFound, DMSettingsXmlFileName);
                    throw new DMBaseException(errMsg, new FileNotFoundException(errMsg));
                }
            }
            // Records the time of whichever spec was actually read, Settings or Default.
            _dmXMLLastWrite = info.LastWriteTime;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(info.Xml);
            return xmlDoc;
        }

        public void Save()
        {
            // Same as Save(false): setup-mode rules alone decide the persistence flags.
            this.InternalSave(false);
        }

        // Overloading to ensure that existing public API calls will not be affected, but provide a way to override setupMode's value to false
        public void Save(bool overrideSetupModeFalse)
        {
            // Passing true forces PersistToDocuVault to false for a RemoteSettingsXmlPersist
            // store. It has no effect on a CypressSettingsXmlPersist store, whose flag comes from
            // OverridePersistToDv.
            this.InternalSave(overrideSetupModeFalse);
        }

        public bool IsDirty()
        {
            bool isDirty = false;
            // Returns false without loading anything when no list or settings object has been
            // touched. Otherwise building the save document creates every list, so a dirty check
            // loads all of them.
            if (this.IsDocumentLoaded())
            {
                this.BuildSaveDocument();

                isDirty = this.InternalIsDirty();
            }

            return isDirty;
        }

        /// <summary>
        /// Calls CypressToDmSecurityBridge to get a roles collection.
        /// </summary>
        /// <remarks>Careful, this is connecting to the dv server that is
        /// passed.  It may be different than the Global server.</remarks>
        /// <param name="dvName">The dv name.</param>
        /// <param name="dvServerName">The dv server name.</param>
        /// <returns></returns>
        public CypressRoleCollection GetRolesInDV(
            string dvName, string dvServerName)
        {
            // Both names must be non-empty before the cache is consulted.
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "ConfigurationMediator.GetRolesInDV");
            ArgumentValidator.ValidateNonEmptyString(dvServerName, "dvServerName", "ConfigurationMediator.GetRolesInDV");

            // The cache holds one dv/server pair; asking for a different pair replaces it. The
            // comparison is ordinal, so "Srv" and "srv" count as different and trigger a new
            // fetch.
            if (this._dvRoles == null || this._dvRolesDvName != dvName || this._dvRolesServerName != dvServerName)
            {
                this._dvRoles =
                    CypressToDmSecurityBridge.GetRolesInDV(dvName, dvServerName);
                this._dvRolesDvName = dvName;
                this._dvRolesServerName = dvServerName;
            }
            
            return this._dvRoles;
        }

        #region private methods

        private void InternalSave(bool overrideSetupModeToFalse)
        {
            //Allow save only if a document is loaded.  
            if (this.IsDocumentLoaded())
            {
                // The copy is rebuilt before the flags are set. For a RemoteSettingsXmlPersist
                // store, PersistToDocuVault is true only when intended setup mode is off and the
                // caller did not override: Save() outside setup mode gives true, and Save(true)
                // gives false. Other store types get no flags.
                this.BuildSaveDocument();

                //Let the data store (it will control or use the IConfigDVSettings) 
                //control whether to write an xml file or commit to DV during save
                if (DataStore is RemoteSettingsXmlPersist)
                {
                    ((RemoteSettingsXmlPersist)DataStore).PersistToDocuVault =
                        !(ConfigurationSettings.IntendedSetupMode) && 
                        !overrideSetupModeToFalse;
                }
                else if (DataStore is CypressSettingsXmlPersist)
                {
                    // Process for allowing CypressSettingsXmlPersist 
                    //to determine wheather to persist its info to individual properties (for compatibility with DBSP) 
                    bool saveAsIndividualProps = 
                       (!_overridePersistToDv && !ConfigurationSettings.IntendedSetupMode);
                    // The Cypress flags are strings. Example: IntendedSetupMode false with
                    // OverridePersistToDv true gives PersistToDocuvault "false" and
                    // PersistDmSettingsXml "true"; IntendedSetupMode true gives "false" for both.
                    bool paramsRequired =
                       (!ConfigurationSettings.IntendedSetupMode);
                    ((CypressSettingsXmlPersist)DataStore).PersistToDocuvault =
                       saveAsIndividualProps ? "true" : "false";
                    ((CypressSettingsXmlPersist)DataStore).PersistDmSettingsXml =
                       paramsRequired ? "true" : "false";
                }

                // The XML is serialized before the save time is assigned, so the new ticks value
                // is not in the XML just written. SetupMode is reset only when the store's Save
                // returns; exceptions other than MessageResponseErrorException propagate
                // unchanged.
                try
                {
                    // Set save time after all configurations have been saved
                    ConfigurationSettings.LastSettingsSaveTime = DataStore.Save(this._settingsSpec,
                        this.NewXmlDocument.OuterXml).Ticks;

                    // Reset setup mode flag after settings has been saved
                    ConfigurationSettings.SetupMode = ConfigurationSettings.IntendedSetupMode;
                }
                catch (Sage.Messaging.MessageResponseErrorException ex)
                {
                    // The message response error is rethrown as a DMDocuVaultException whose text
                    // embeds the original message.
                    string msg = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, 
                        Resources.msgSaveSettingsFailed, ex.Message);
                    throw new DMDocuVaultException(msg);
                }                
            }
        }

        private bool InternalIsDirty()
        {
            // Stops at the first changed fragment. Fields still null are skipped, and the fragment
            // written by ConfigurationSettings is not among those compared.
            bool isDirty = false;
            if ((_docGroupList != null &&
                this.IsFragmentChanged(_docGroupList.CreateListPersist())) ||
                (_docTypeList != null &&
                this.IsFragmentChanged(_docTypeList.CreateListPersist())) ||
                (_operatorGroupList != null &&
                this.IsFragmentChanged(_operatorGroupList.CreateListPersist())) ||
                (_operatorList != null &&
                this.IsFragmentChanged(_operatorList.CreateListPersist())) ||
                (_indexList != null &&
                this.IsFragmentChanged(_indexList.CreateListPersist())) ||
                (_emailSettingsPersist != null &&
                this.IsFragmentChanged(_emailSettingsPersist)) ||
                (_securityPersist != null &&
                this.IsFragmentChanged(_securityPersist)))
            {
                isDirty = true;
            }
            return isDirty;
        }

        private bool IsFragmentChanged(IXmlDocumentPersist persist)
        {
            // Each persist object picks its own fragment out of both the original and the working
            // document, so only that section is compared.
            string origFragment =
                persist.GetFragment(this.OriginalXmlDocument).CreateNavigator().OuterXml;
            string newFragment =
                persist.GetFragment(this.NewXmlDocument).CreateNavigator().OuterXml;
            // The comparison ignores case, so "<Name>abc</Name>" against "<Name>ABC</Name>"
            // returns 0 and the fragment counts as unchanged.
            return !(String.Compare(origFragment, newFragment, true, CultureInfo.InvariantCulture) == 0);
        }

        private bool IsDocumentLoaded()
        {
            // True as soon as any lazy member exists. Load() alone sets none of these fields, so
            // after only Load, IsDirty returns false and Save writes nothing.
            return (_docGroupList != null ||
                _docTypeList != null ||
                _operatorGroupList != null ||
                _operatorList != null ||
                _indexList != null ||
                _emailSettingsPersist != null ||
                _securityPersist != null ||
                _settings != null);
        }

        private void BuildSaveDocument()
        {
            // Copying first discards fragments written by an earlier build. The getters that
            // follow then create any list not yet loaded, in dependency order, before each one
            // writes its fragment.
            this.CopyOriginalToNew();
            this.SaveListState(this.DocumentGroupList);
            this.SaveListState(this.DocumentTypeList);
            this.SaveListState(this.OperatorGroupList);
            this.SaveListState(this.OperatorList);
            this.SaveListState(this.IndexList);
            this.SaveObjectState(this.SecurityPersist);
            this.SaveObjectState(this.EmailSettingsPersist);
            this.SaveObjectState(this.ConfigurationSettings);
        }

        private void CopyOriginalToNew()
        {
            // Reparsing the root element's outer XML gives an independent copy, so writes to the
            // new document never touch the original. Anything outside the root element, such as
            // the XML declaration, is not copied.
            this._newDocument = new XmlDocument();
            this._newDocument.LoadXml(
                this.OriginalXmlDocument.DocumentElement.OuterXml);
        }

        #endregion

        #region protected methods


        /// <summary>
        /// Gets the (original, unchanged) XML document that contains configuration settings.
        /// </summary>
        protected XmlDocument OriginalXmlDocument
        {
            get
            {
                // Get the xml from the database if 
                // we don't already have it loaded
                if (this._originalDocument == null)
                {
                    // Throws from GetDMXmlDocument when neither the Settings nor the Default spec
                    // exists.
                    this.Load();
                }
                return this._originalDocument;
            }
        }

        private XmlDocument NewXmlDocument
        {
            get
            {
                // Clone the original document if we don't
                // already have a new document to work with.
                if (this._newDocument == null)
                {
                    // Created only when no build has run yet; BuildSaveDocument always replaces
                    // it.
                    this.CopyOriginalToNew();
                }
                return this._newDocument;
            }
        }

        protected void LoadListState(ListBase list, bool loadServiceTargets)
        {
            ArgumentValidator.ValidateNonNullReference(list, "LoadListState", "ConfigurationMediator.LoadListState");

            // The list's persist object reads the list's section of the original document into the
            // list; every caller shown passes true for loadServiceTargets.
            ListPersist listPersist = list.CreateListPersist();
            listPersist.LoadServiceTargets = loadServiceTargets;

            listPersist.LoadFrom(this.OriginalXmlDocument);
        }

        /// <summary>
        /// Save the state of the given list to the new document (but not
        /// to disk).  
        /// </summary>
        /// <param name="list">The list whose state is saved.</param>
        /// <remarks>If list is null, we don't do anything.</remarks>
        private void SaveListState(ListBase list)
        {
            if (list != null)
            {
                // Writes only to the in-memory working document; the store is touched only by
                // InternalSave.
                ListPersist listPersist = list.CreateListPersist();

                listPersist.SaveTo(this.NewXmlDocument);
            }
        }

        private void SaveObjectState(IXmlDocumentPersist persist)
        {
            if (persist != null)
            {
                // Skipped for null, otherwise the object writes its own fragment into the working
                // document.
                persist.SaveTo(this.NewXmlDocument);
            }
        }

        public bool DoesCurrentUserHavePermission(SecurityItemCollection secItems, DmSecurityPermissionTypes permType)
        {
            ArgumentValidator.ValidateNonNullReference(secItems, "secItems", "ConfigurationMediator.DoesCurrentUserHavePermission");
            ArgumentValidator.ValidateNonNullReference(permType, "permType", "ConfigurationMediator.DoesCurrentUserHavePermission");

            bool hasPermission = false;
            // Getting OperatorList builds it lazily, so this check can load the original document.
            if (this.OperatorList != null && this.OperatorList.CurrentUser != null)
            {
                // A privileged user is granted the permission regardless of secItems.
                if (this.OperatorList.CurrentUser.IsPrivileged) //If System Administrator
                {
                    hasPermission = true;
                }
                else
                {
                    string sageUserId = this.OperatorList.CurrentUser.SageUserId;
                    if (!String.IsNullOrEmpty(sageUserId))
                    {
                        // A user with no entry, or an entry lacking this permission type, gets
                        // false. Example: when secItems has the user but lacks permType, the
                        // result stays false.
                        if (secItems.Contains(sageUserId) &&
                            secItems[sageUserId].Permissions.Contains(permType))
                        {
                            hasPermission = secItems[sageUserId].Permissions[permType].HasPermission;
                        }
                    }
                }
            }

            return hasPermission;
        }

        #endregion

    }
}
