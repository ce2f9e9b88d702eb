using System;
using System.Data;
using System.Configuration; 
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMQuery;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMServiceManager;
using Sage.MINOVIO.DMSecurityManager;
using System.Collections.Generic;
using Cypress.DVA;
using Sage.Diagnostics;
using Sage.Data.CRE;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Sage.MINOVIO.DMBusiness;


namespace Sage.MINOVIO.DMBusiness
{
    public class DMDocument
    {
        private int _docId;
        private string _dvName;
        private string _dvServer;
        private DMIndexesCollection _idxsCurrUI;
        private DMIndexesCollection _idxsLastSaved;
        private bool _isClassified;
        private StampGenerator _stampGenerator;
        private DocumentType _docType;
        private DocumentType _lastSavedDocType;
        private IDocumentAdapter _docAdapter;
        private bool _isDirty;
        private ConfigurationMediator _configMediator;
        private string _docTitle;
        private string _docTitleLastSaved;
        
        private DMCommon.DMIndexesCollection _idxsTmpBackup;
        private bool _isReceivedStamped;
        private bool _isReviewedStamped;
        private bool _isApprovedStamped;
        private bool _docIsValid;
        private PreSaveReturnVals _preSaveState;

        private bool _isStampingAllowed = true;
        private string _codingStampId = "";
        private string _receivedStampId = "";
        private string _reviewedStampId = "";
        private string _approvedStampId = "";

        public event EventHandler<OnDocumentDirtyChangeEventArgs> OnDirtyChangeEvent;
        public event EventHandler<OnDataHasChangedBeforeSaveEventArgs> OnDataHasChangedBeforeSaveEvent;

        public enum SaveReturnVals
        {
            Succeeded,
            SucceededAndNeedsRefresh,
            Canceled,
            CancelAndGetFromDV,             //User wants reload from DV
            CannotSave,
            InvalidSaveMode,
            CannotAcquireLock,
            CannotSaveDocInvalid,
            CannotSaveDocUnlinked,
        };

        public enum PreSaveReturnVals
        {
            DataNormal,
            DataModifiedExternally,
            DataUnlinkedExternally,
        };

        // Default hidden as it creates an invalid DMIObject. 
        private DMDocument()
        {
        }

        public DMDocument(IDocumentAdapter docAdapter, ConfigurationMediator configMediator)
        {
            ArgumentValidator.ValidateNonNullReference(docAdapter, "docAdapter", "DMDocument.DMDocument");
            ArgumentValidator.ValidateNonNullReference(configMediator, "configMediator", "DMDocument.DMDocument");
            _configMediator = configMediator;
            _docAdapter = docAdapter;
            // The connection string is parsed once, so the DocuVault name and server stay fixed
            // for the life of this instance.
            CypressConnectionInfo dvConnectInfo = CypressAdapterHelper.ParseConnectionString(docAdapter.CypressAdapter.DocuVault);
            _dvName = dvConnectInfo.DVName;
            _dvServer = dvConnectInfo.DVServer;
        }

        /// <summary>
        /// Gets or sets the CypressID of the Document associated with this DMDocument.
        /// </summary>
        public int CypressId
        {
            get { return _docId; }
            set { _docId = value; }
        }

        /// <summary>
        /// Gets/Sets the StampGenerator associated with this DMDocument
        /// </summary>
        public StampGenerator StampGeneratorRef
        {
            get { return _stampGenerator; }
            set { _stampGenerator = value; }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the DocumentType of the DMDocument.
        /// </summary>
        public DocumentType DocType
        {
            get
            {
                //return null if the document is invalid
                if (!IsDocumentValid())
                {
                    _docType = null;
                }
                return _docType;
            }
            set { _docType = value; }
        }

        /// <summary>
        /// Gets flag that states whether the Document has been classified.
        /// The Document is considered classified if it has DM Indexes in the DocuVault.
        /// </summary>
        public bool IsClassified
        {
            get { return _isClassified; }		
        }

        /// <summary>
        /// Gets the flag that indicates whether the Document has a Received Stamp placed on it.
        /// </summary>
        public bool IsReceivedStamped
        {
            get { return _isReceivedStamped; }
        }

        /// <summary>
        /// Gets the flag that indicates whether the Document has a Reviewed Stamp placed on it.
        /// </summary>
        public bool IsReviewedStamped
        {
            get { return _isReviewedStamped; }
        }

        /// <summary>
        /// Gets the flag that indicates whether the Document has an Approved Stamp placed on it.
        /// </summary>
        public bool IsApprovedStamped
        {
            get { return _isApprovedStamped; }
        }

        public bool IsStampingAllowed
        {
            get { return _isStampingAllowed; }
            set { _isStampingAllowed = value; }
        }

        /// <summary>
        /// Gets the name of the current DocuVault in use by the Document.  
        /// This is determined by parsing the DocuVault ConnectionString (field). 
        /// </summary>
        public string DocuVaultName
		{
            get { return _dvName; }
		}

        /// <summary>
        /// Gets the current server of the DocuVault in use by the 
        /// Document.  This is determined by parsing the DocuVault ConnectionString (field).
        /// </summary>
        public string DocuVaultServer
		{
            get { return _dvServer; }
		}

        public IDocumentAdapter DocAdapter
        {
            get { return _docAdapter; }
        }

        /// <summary>
        /// Gets or sets the flag that indicates a Document has unsaved changes.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                // The event is raised on every assignment, even when the value does not change.
                // Code that writes _isDirty directly, such as Initialize and the workflow setters,
                // raises no event.
                if (OnDirtyChangeEvent != null) OnDirtyChangeEvent(this, new OnDocumentDirtyChangeEventArgs(IsDirty));
            }
        }

        /// <summary>
        /// Determines whether the route status index of the Document states that routing is in progress.
        /// Returns false if there are no DM Indexes.
        /// </summary>
        public bool IsRoutingInProgress()
        {
            bool retVal = false;
            if (_idxsCurrUI != null)
            {
                // The stored value is compared by its string form with the workflow's InProgress
                // status. A missing index means routing is not in progress.
                object idxValues = _idxsCurrUI.GetSingleValue("TS_DM_RouteStatus");
                if (idxValues != null)
                {
                    
                        string idxVal =idxValues.ToString();
                        if (idxVal.Equals(RulesBasedRoutingSupport.RoutingTrackingConstants.WorkflowStatus.InProgress))
                        {
                            retVal = true;
                            
                        }
                    
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets flag that states whether the Document is Linked (to it's Data Folder).  
        /// It is determined by the value of the "Linked" index in the Document.  If there is
        /// no such index it returns false.
        /// </summary>
        public bool Linked
        {
            get
            {
                if (this._idxsCurrUI == null)
                {
                    return false;
                }
                // get the bool from the cypress boolean value of "Y" or "N" 

                object retVal = _idxsCurrUI.GetSingleValue("TS_DM_Linked");
                if (retVal == null)
                {
                    return false;
                }
                else
                {
                    // The index holds a Cypress boolean, which the converter turns into a bool.
                    return CypressTypeConverter.GetBooleanFromCypressBoolean(retVal);
                }
            }
        }

        /// <summary>
        /// Gets currently set Document Id for the document
        /// </summary>
        public string DMDocId
        {
            get
            {
                if (this._idxsCurrUI == null)
                {
                    return "";
                }
                object retVal = _idxsCurrUI.GetSingleValue("TS_DM_DocID");
                if (retVal == null)
                {
                    return "";
                }
                else
                {
                    return retVal.ToString(); 
                }
            }
        }

        public string DataFolderId
        {
            get
            {
                if (this._idxsCurrUI == null)
                {
                    return "";
                }
                object retVal = _idxsCurrUI.GetSingleValue("TS_DM_DataFolderId");
                if (retVal == null)
                {
                    return "";
                }
                else
                {
                    return retVal.ToString();
                }
            }
        }

        /// <summary>
        /// Get and Set routeTrackingId to the TS_DM_RouteTrackingId index.
        /// </summary>
        public Guid RouteTrackingId
        {
            get
            {
                
                    if (this._idxsCurrUI == null)
                    {
                        return Guid.Empty;
                    }
                    else
                    {
                        object retVal = _idxsCurrUI.GetSingleValue("TS_DM_RouteTrackingId");
                        if (retVal == null)
                        {
                            return Guid.Empty;
                        }
                        string routeTrackingId = retVal.ToString();
                        if (string.IsNullOrEmpty(routeTrackingId))
                        {
                            return Guid.Empty;
                        }
                        // A stored value that is not in Guid format makes the Guid constructor
                        // throw a FormatException.
                        return new Guid(routeTrackingId);
                    }
            }
            set
            {
                string routeTrackingId;

                // Guid.Empty is stored as an empty string, which the getter reads back as
                // Guid.Empty.
                if (Guid.Empty == value)
                {
                    routeTrackingId = string.Empty;
                }
                else
                {
                    routeTrackingId = value.ToString();
                }
                if (this._idxsCurrUI == null)
                {
                    this._idxsCurrUI = new DMIndexesCollection();
                }
                this._idxsCurrUI["TS_DM_RouteTrackingId"] = routeTrackingId.ToString();
            }
        }

        /// <summary>
        /// Gets the ConfigurationMediator used within the business logic layer.
        /// </summary>
        public ConfigurationMediator ConfigMediator
        {
            get { return _configMediator; }
        }

        #region Externally Modified I.E. not by Smart Capture

        /// <summary>
        /// Returns the pres-save state of a document.
        /// The pre-save state is checked on the events that call Save
        /// 
        /// DocumentManager.DataModifiedExternally event will also call the DMDocument.DataModifiedExternally.
        /// The pre-save state test occurs on all the following events that call Save:
        /// SmartCaptureView.FileSave
        /// IM PrePrint 
        /// RouteDocument (RouteManager)
        /// RouteDocument (Indexing Window)
        /// OnReceivedStampClicked
        /// OnReviewedStampClicked
        /// OnApprovedStampClicked
        /// </summary>
        public PreSaveReturnVals PreSaveState
        {
            get { return _preSaveState; }
            set{ _preSaveState = value;}
        }
        #endregion


        #region Team Admin CUI Modifed

		/// <summary>
		/// Gets the Cypress document type depending on whether there is a Document (register) Control.
		/// If there is a Document Control, then the document is really a Page, whereas if there is no Document 
        /// Control then the image has either been created on a Folder or Cabinet.
		/// </summary>
        public CypressDocType CypressDocumentType
        {
            get {
                // Any control type other than Document gives CypressDocType.Document. Only a
                // Document control gives Page.
                if (_docAdapter.CypressAdapter.GetControlType() != Sage.MINOVIO.CypressUIAdapters.CypressAdapter.CypressControlTypes.Document)
                {
                    return CypressDocType.Document;
                }
                else
                {
                    return CypressDocType.Page;
                }
            }
        }

        #endregion

		#endregion
        #region Public Methods
        #region Event Handlers

        /// <summary>
        /// Called at the end of the dropdown change event in the DR Task.  
        /// This method updates the Document Type of the Document.
        /// </summary>
        /// <param name="newDocType">The new Document Type of the document</param>
        /// <returns>bool flag to indicate success</returns>
        public bool OnDocumentTypeChange(DocumentType newDocType)
        {
            if (!IsDocumentValid() || !_isStampingAllowed)
            {
                return false;
            }

            //Check to see if the underlying data has changed.
            if (UnderlyingDataHasChanged())
            {
                _isClassified = true;

                //Set the Received / Reviewed / Approved Stamped flags correctly
                if (this.StampExists(StampTypes.Received))
                {
                    _isReceivedStamped = true;
                }
                else if (this.StampExists(StampTypes.Reviewed))
                {
                    _isReviewedStamped = true;
                }
                else if (this.StampExists(StampTypes.Approved))
                {
                    _isApprovedStamped = true;
                }
            }

            // The new type must be assigned before PrefillWithPreviousEdits, which reads it as the
            // target type. The old type is still recovered from the indexes.
            _docType = newDocType;

            //Prefill any of the new fields based on the old ones.
            PrefillWithPreviousEdits();

            //If we haven't already populated the Document indexes in the
            //UI, then we need to do so now.
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            // The document id is generated after the prefill, because the prefill clears the index
            // collection and may leave TS_DM_DocID unset.
            SetDMDocID();
            SetStampsData();

            this.IsDirty = true;

            return true;
        }

        /// <summary>
        /// Check if the data may not fit in the new document type
        /// </summary>
        /// <param name="idxId"></param>
        /// <param name="docTypeOld"></param>
        /// <param name="docTypeNew"></param>
        public void CheckForDataLengthProblem(string idxId,DocumentType docTypeOld, DocumentType docTypeNew)
        {
            ArgumentValidator.ValidateNonNullReference(docTypeOld, "docTypeOld", "DMDocument.CheckForDataLengthProblem.");
            ArgumentValidator.ValidateNonNullReference(docTypeNew, "docTypeNew", "DMDocument.CheckForDataLengthProblem.");

            // if the new doc type contains the indexid we need to check
           ActiveIndex actIdxNew=  docTypeNew.ActiveIndexes[idxId];
            if (actIdxNew != null)
            {
                if (actIdxNew.InUse)
                {
                    Sage.MINOVIO.DMIndex.Index aIdx = actIdxNew.Parent;
                    // The length limit applies only when the index's override belongs to the old
                    // document type and the index is in use on the new one.
                    if (docTypeOld.DocumentTypeId == aIdx.OverrideDocType)
                    {
                        // get the value
                        object oVal = GetIndexValue(idxId);
                        if (oVal != null)
                        {
                            // An OverrideLength of -1 or less means there is no limit.
                            if (aIdx.OverrideLength > -1)
                            {
                                // For example, with OverrideLength 10, a 12-character value throws
                                // an exception whose message comes from msgDocTypeChangeWarning,
                                // while a 10-character value passes.
                                if (oVal.ToString().Length > aIdx.OverrideLength)
                                {
                                    string sMsg = string.Format(
                                        CultureInfo.CurrentCulture,
                                        Resources.msgDocTypeChangeWarning,
                                        aIdx.Description.ToLower(Thread.CurrentThread.CurrentCulture),
                                        aIdx.OverrideLength.ToString(CultureInfo.CurrentCulture),
                                        aIdx.Description.ToLower(Thread.CurrentThread.CurrentCulture)
                                    );

                                    // ok so throw an exception
                                   throw new Exception(sMsg);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Basic Document manipulation methods

        /// <summary>
        /// This method will re-initialize the Document, retrieve its DM Indexes from the DocuVault
        /// and set them, together with the Document Type, on the Document.
        /// </summary>
        public bool PopulateCurrentIndexes()
        {
            // Initialize must run first. It resets the stamp flags that
            // SetCurrentIndexesOnDocument can only raise, and it reloads the title from the
            // adapter.
            this.Initialize();
            DMIndexesCollection idxs = this.GetIndexesFromDV();
            return PopulateOnIndexes(idxs);
        }

        /// <summary>
        /// This method will set the collection of DM Indexes of the Document, and
        /// also set the Document Type of the Document into the DocType property.
        /// </summary>
        /// <param name="idxs">
        /// A DMIndexesCollection object, with the DM Indexes retrieved from
        /// the DM framework from the server or the test file.
        /// </param>
        public bool PopulateOnIndexes(DMIndexesCollection idxs)
        {
            if (idxs != null)
            {
                // The last saved snapshot is taken as a separate clone, so edits to the current
                // indexes never alter it.
                _idxsLastSaved = (DMIndexesCollection)idxs.Clone();
                return SetCurrentIndexesOnDocument(idxs);
            }
            else
            {
                _idxsLastSaved = null;
                return false;
            }

        }

        /// <summary>
        /// Initializes all the internal flags to a known "no document state".
        /// </summary>
        public void Initialize()
        {
            _isClassified = false;
            _isDirty = false;
            _isReceivedStamped = false;
            _isReviewedStamped = false;
            _isApprovedStamped = false;
            _idxsCurrUI = null;
            _idxsLastSaved = null;
            _lastSavedDocType = null;
            _docTitle = _docAdapter.GetDocumentTitle();
            _docTitleLastSaved = _docTitle;
        }

        /// <summary>
        /// Returns the value of the specified Index on the Document.
        /// If the Index Name is TS_DM_Title then it formulates a new Title for the document
        /// </summary>
        /// <param name="idxName">The name of the DM Index in question.</param>
        /// <returns>an object containing the value of the desired DM Index.  Will return null if the
        /// DM Index isn't in the list of DM Indexes associated with the Document.</returns>
        public object GetIndexValue(string idxName)
        {
            // An unclassified document always takes its title from the adapter rather than the
            // stored index. Each read also writes the title back through SetIndexValue without
            // restamping, and the result of that write is ignored.
            if (!_isClassified && idxName == "TS_DM_Title")
            {
                //use the filename until the content is classified
                _docTitle = _docAdapter.GetDocumentTitle();
                SetIndexValue("TS_DM_Title", _docTitle,false);
                return _docTitle;
            }

            if (_idxsCurrUI == null)
            {
                return null;
            }

            return _idxsCurrUI.GetSingleValue(idxName);
        }


        /// <summary>
        /// Returns the DM Stamp Id of the desired Stamp Type for the Document.
        /// </summary>
        /// <remarks>
        /// If:
        /// 1) The Document Type is set on the DMDocument, and
        /// 2) The Document is NOT classified (ie there ARE NO DM Indexes in the DocuVault),
        ///    and the Stamp associated with the particular Stamp Type IS set on the 
        ///    DocumentType Item
        /// the Document will put retrieve the Stamp Id appropriate to the Document's Document Type (but will NOT save the
        /// Document).
        /// </remarks>
        /// <param name="stampType">A value from the StampType enumeration defining the type of Stamp.</param>
        /// <returns>The DM Stamp Id in string format of the desired Stamp, or in the case of a 
        /// Document that has not yet been classified, or has but does not have any Stamp defined
        /// at all, return an empty string.</returns>
        public string GetStampId(StampTypes stampType)
        {
            string retVal = "";
            // A classified document uses the stamp ids cached from its indexes. An unclassified
            // one falls back to the ids on its document type. With neither available, the result
            // is an empty string.
            if (_isClassified)
            {
                if (stampType == StampTypes.Coding)
                {
                    retVal = _codingStampId;
                }
                else if (stampType == StampTypes.Received)
                {
                    retVal = _receivedStampId;
                }
                else if (stampType == StampTypes.Reviewed)
                {
                    retVal = _reviewedStampId;
                }
                else if (stampType == StampTypes.Approved)
                {
                    retVal = _approvedStampId;
                }
            }
            else if (_docType != null)
            {
                if (stampType == StampTypes.Coding)
                {
                    retVal = _docType.CodingStampId;
                }
                else if (stampType == StampTypes.Received)
                {
                    retVal = _docType.ReceivedStampId;
                }
                else if (stampType == StampTypes.Reviewed)
                {
                    retVal = _docType.ReviewedStampId;
                }
                else if (stampType == StampTypes.Approved)
                {
                    retVal = _docType.ApprovedStampId;
                }

            }
            return retVal;
        }

        /// <summary>
        /// Sets the value of a DM Index of the Document.
        /// </summary>
        /// <remarks>
        /// The DMIContainer (DMDocument Instance) keeps track locally of any index that has been set, but this method does NOT set any indexes in the DocuVault.  That will happen when the Save method is called.
        /// </remarks>
        /// <param name="idxName">The name of the DM Index to be set (see DMCommon class).</param>
        /// <param name="newVal">An object containing the value of the DM Index to be set..</param>
        /// <param name="setStamps">A bool flag to specify whether or not to apply stamps.  
        /// If the Document is not classified, refreshing the stamps can generate additional deep pages</param>
        /// <returns>Flag to indicate success</returns>
        public bool SetIndexValue(string idxName, object newVal,bool setStamps)
        {
            // The title is applied before the index collection is touched. A rejected title
            // therefore leaves every index unchanged and returns false, so the user can correct
            // it.
            if (DMDocumentHelper.IsEmptyDocTypeSelected(idxName, newVal, _configMediator))
            {
                return false;
            }

            if(!SetDocTitle(idxName, newVal))
            {
                return false;                
            }

            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }
            else if (IndexValuesAreEqual(_idxsCurrUI.GetSingleValue(idxName),newVal))
            {
                return false;
            }
            _idxsCurrUI[idxName] = newVal;

            //Only reapply the stamps when the value is used on a stamp
            if (setStamps)
            {
                if (DMDocumentHelper.IndexUsedInStamp(idxName, _codingStampId, StampGeneratorRef.LayoutManager) ||
                    DMDocumentHelper.IndexUsedInStamp(idxName, _receivedStampId, StampGeneratorRef.LayoutManager) ||
                    DMDocumentHelper.IndexUsedInStamp(idxName, _reviewedStampId, StampGeneratorRef.LayoutManager) ||
                    DMDocumentHelper.IndexUsedInStamp(idxName, _approvedStampId, StampGeneratorRef.LayoutManager))
                {
                    this.ApplyStampsToActiveDocument(false);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the internal copy of the DM Indexes associated with the Document 
        /// </summary>
        /// <remarks>
        /// Should be called after the classification process and just prior to calling the Save method
        /// </remarks>
        /// <returns>A DMIndexesCollection object containing the current set of DM Indexes</returns>
        public DMIndexesCollection CurrentIndexes
        {
            get { return _idxsCurrUI; }
        }

        /// <summary>
        /// First establishes a live connection with the DocuVault, and retrieves any established DM Indexes 
        /// associated with the Document.
        /// </summary>
        /// <returns>A DMIndexesCollection object containing the DM Indexes from the DocuVault associate with the Document.</returns>
        public DMIndexesCollection GetIndexesFromDV()
        {
            DMIndexesCollection idxs = null;
            try
            {
                // Any exception from the adapter, not only DMCypressAdapterException, marks the
                // document invalid and returns null. Callers must treat a null result as "could
                // not read", not as "no indexes".
                idxs = _docAdapter.GetIndexesFromDV(_dvName, _docId);
                _docIsValid = true;
            }
            catch(DMCypressAdapterException)
            {
                _docIsValid = false;
            }
            catch (Exception)
            {
                _docIsValid = false;
            }
            return idxs;
        }

        /// <summary>
        /// Sets the collection of DM Indexes of the Document.
        /// This method is *NOT* normally used by the outside world.
        /// </summary>
        /// <remarks>
        /// Class users should instead use the PopulateOnIndexes or PopulateCurrentIndexes methods to set the collection of
        /// current indexes.
        /// </remarks>
        /// <param name="idxs">A DMIndexesCollection object, with the DM Indexes of the type that need to be specified for a DM framework-aware document.</param>
        public void SetIndexes(DMIndexesCollection idxs)
        {
            this.IsDirty = true;

            if (idxs == null)
            {
                _idxsCurrUI = null;
                return;
            }

            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            _idxsCurrUI = (DMIndexesCollection)idxs.Clone();
        }

        /// <summary>
        /// Gets the current collection of DM Indexes of the Document.
        /// </summary>
        /// <returns>A DMIndexesCollection, where each pair in the collection contains the 
        /// 'name' (key) of the DM index, and the value (the value of the DM index as returned by the DV via DMD)</returns>
        public DMIndexesCollection GetIndexes()
        {
            if (_idxsCurrUI == null) return null;
            return (DMIndexesCollection)_idxsCurrUI.Clone();
        }

        /// <summary>
        /// Removes the given DM Index from the current collection of DM Indexes of the Document.
        /// </summary>
        public void RemoveIndex(string idxName)
        {
            if (_idxsCurrUI != null)
            {
                _idxsCurrUI.Remove(idxName);
            }
        }

        /// <summary>
        /// Applies the DM Indexes to and the associated Stamps to the Document, and also
        /// handles any special rules and requirements before adding the date and staff Index
        /// if not already found
        /// </summary>
        /// <remarks>
        /// Records using the classification system, should use this method to
        /// set any special indexes ( routelisting ).  
        /// 
        /// if checkForDataConflict = true, the method will catch data conflicts (TS_DM_UnderlyingDataChanged).   Records
        /// which are simply saving using functionality from classification (and which
        /// therefore don't open fresh from Datavision), will not check for data conflicts.  Those
        /// records should however, check for conflicts ffrom the time they were originally opened.  but should not
        /// check for conflicts on save(like routelisting). This also means that the caller must handle the return value and ignore
        /// the data changed message.
        ///
        /// At the moment only routeListing does this.  Each module which calls DMD has the ability
        /// to open the document, classify the document, and then possibly switch back to data to get
        /// more data before saving the document.
        /// </remarks>
        /// <param name="checkForDataConflict">Bool to determine if the system should check for a data conflict.</param>
        /// <returns>A SaveReturnVal enumeration value to indicate the success or failure of the operation.</returns>
        public SaveReturnVals Save(bool checkForDataConflict)
        {
            SaveReturnVals retVal = SaveReturnVals.Succeeded;

            if (!IsDocumentValid())
            {
                return SaveReturnVals.CannotSaveDocInvalid;
            }

            // A document unlinked elsewhere is never saved. Its indexes are reloaded from the
            // DocuVault so that the UI shows the unlinked state.
            if (_preSaveState == PreSaveReturnVals.DataUnlinkedExternally)
            {
                PopulateCurrentIndexes();
                return SaveReturnVals.CannotSaveDocUnlinked;
            }

            if (!CanSave())
            {
                return SaveReturnVals.CannotSave;
            }

            bool lockAcquired = false;

            // Only DMCypressAdapterException is turned into CannotAcquireLock. Any other exception
            // propagates without the finally block below running, because the lock was never
            // taken.
            try
            {
                _docAdapter.AcquireLock(_dvName, _docId);
                lockAcquired = true;
            }
            catch (DMCypressAdapterException)
            {
                return SaveReturnVals.CannotAcquireLock;
            }

            DialogResult userResponse;

            // The finally block releases the lock on every path, including the early returns
            // below. Those early returns skip the saved event and leave _preSaveState unchanged.
            try
            {
                if (lockAcquired)
                {
                    if (checkForDataConflict && UnderlyingDataHasChanged())
                    {
                        //check to see if there is a data conflict first
                        if (!IsDocumentValid())
                        {
                            return SaveReturnVals.CannotSaveDocInvalid;
                        }

                        // Stamp flags are only ever set to true here, each checked independently.
                        // A stamp removed elsewhere does not clear its flag.
                        _isClassified = true;
                        //Set the Received / Reviewed / Approved Stamped flags correctly
                        if (StampExists(StampTypes.Received))
                        {
                            _isReceivedStamped = true;
                        }
                        if (StampExists(StampTypes.Reviewed))
                        {
                            _isReviewedStamped = true;
                        }
                        if (StampExists(StampTypes.Approved))
                        {
                            _isApprovedStamped = true;
                        }

                        // If nobody subscribes to OnDataHasChangedBeforeSaveEvent, the answer
                        // defaults to Yes and the save overwrites the changed data.
                        userResponse = ResolveUnderlyingDataChangeConflict();

                        if (userResponse == DialogResult.Cancel)
                        {
                            return SaveReturnVals.Canceled;
                        }
                        else if (userResponse == DialogResult.No)
                        {
                            return SaveReturnVals.CancelAndGetFromDV;
                        }
                    }

                    // The snapshot is retaken from the DocuVault before anything is written. This
                    // way a later Cancel reverts to what the DocuVault held just before this save.
                    BackupStateForCancel();

                    ApplyStampsToActiveDocument(false);
                    SetInUseFlags();
                    SetDataFolderID();

                    // the UI has set IdxsCurrUI , so we can assume that any TS_DM_DocType indexes
                    // have been set to the current value, that would alter the document type.
                    DMDocumentSecurity.SetDocTypeSecurity(
                        new CypressDocId(_docId, this.CypressDocumentType), this._docType.DocumentTypeId,
                        _dvName,
                        this._configMediator.DocumentTypeList.DocTypeCollection,
                        false,
                        false
                    );

                    retVal = _docAdapter.Save(_dvName, this._docId, this._idxsCurrUI);
                    // The dirty flag is cleared only on success. The snapshot, last saved document
                    // type and classified flag below are updated whatever the adapter returned.
                    if (retVal == SaveReturnVals.Succeeded || retVal == SaveReturnVals.SucceededAndNeedsRefresh)
                    {
                        this.IsDirty = false;
                    }

                    // Log to DV Message Board to inform that the document has been disassociated
                    if (_docType.DocumentTypeId == "TS_Unlinked" && _lastSavedDocType != null && _docType.DocumentTypeId != _lastSavedDocType.DocumentTypeId)
                    {
                        DvaMessageHelper.LogMessageToDV(
                                                        "DocDisassociated",
                                                        _configMediator.OperatorList.CurrentUser.LogonId,
                                                        GetTimberlineUserName(),
                                                        _idxsCurrUI);
                    }

                    if (_idxsCurrUI == null)
                    {
                        _idxsLastSaved = null;
                    }
                    else
                    {
                        _idxsLastSaved = (DMIndexesCollection)_idxsCurrUI.Clone();
                    }

                    _lastSavedDocType = _docType;
                    _isClassified = true;
                    if (StampExists(StampTypes.Received))
                    {
                        _isReceivedStamped = true;
                    }
                    if (StampExists(StampTypes.Reviewed))
                    {
                        _isReviewedStamped = true;
                    }
                    if (StampExists(StampTypes.Approved))
                    {
                        _isApprovedStamped = true;
                    }
                }
            }
            finally
            {
                _docAdapter.ReleaseLock(_dvName, _docId);
            }

            // notify subscribers that the document has been saved.
            DocumentManager.OnActiveDocumentSavedEvent(this);

            // Only a plain Succeeded is upgraded. For example, after DataModifiedExternally,
            // Succeeded becomes SucceededAndNeedsRefresh, while a failure code is passed through
            // unchanged.
            if (retVal == SaveReturnVals.Succeeded)
            {
                if (PreSaveState == PreSaveReturnVals.DataModifiedExternally)
                {
                    retVal = SaveReturnVals.SucceededAndNeedsRefresh;
                }
            }

            // The pre-save state is consumed by each save that reaches this point, so the next
            // save starts from DataNormal.
            _preSaveState = PreSaveReturnVals.DataNormal;

            return retVal;
        }

        /// <summary>
        /// Get Timberline User Name
        /// User Services ID = Timberline UserName
        /// FWI Kernel Security UserId = Userservices Id
        /// User TimbUserId = User Services UserName
        /// </summary>
        /// <returns></returns>
        public static string GetTimberlineUserName()
        {
            string timberlineUserName = string.Empty;
            // If the accounting info is missing or of another type, the result is an empty string.
            AccountingConnectionInfo accountConnectionInfo = CurrentConnectionInfo.GetAccountingInfo() as AccountingConnectionInfo;
            if (accountConnectionInfo != null)
            {
                // So Property UserId is really Tmberline UserName
                timberlineUserName = accountConnectionInfo.UserId;
            }

            return timberlineUserName;
        }

        /// <summary>
        /// Cancels the document if there are any changes made by restoring the prior state.
        /// </summary>
        /// <remarks>
        /// Sets the collection of DM Indexes back to those retrieved from the DV at document open,
        /// and reapplies any Stamps to the Document, if it is classified (if not, just clears them off).
        /// </remarks>.
        /// <returns>A flag indicating success.</returns>
        public bool Cancel()
        {
            if (_isDirty)
            {
                // If another session changed the data, the snapshot is refreshed first, so Cancel
                // reverts to the DocuVault's current state rather than to the stale snapshot.
                if (UnderlyingDataHasChanged())
                {
                    BackupStateForCancel();
                }

                RevertStateOnCancel();
                // The stamps are reverted after the indexes, because RevertStateOnCancel
                // recomputes the cached stamp ids that ApplyStampsToActiveDocument draws.
                RevertStampsOnCancel(_isClassified);
                RevertDocTitleOnCancel();

                this.IsDirty = false;
            }

            return true;
        }

        /// <summary>
        /// Clears all DM Indexes from the Document and re-initializes DMDocument
        /// </summary>
        public void ClearDocument()
        {
            // The DocuVault is cleared before the local state. If either adapter call throws, the
            // local indexes, flags and stamp ids are left as they were.
            _docAdapter.ClearDocumentIndexesFromDV(_dvName, _docId);
            _docAdapter.ClearStamps(_dvName, _docId);

            if (_idxsLastSaved != null)
            {
                _idxsLastSaved = null;
            }

            _isClassified = false;
            //Reinitialize some vars on clear doc
            _isReceivedStamped = false;
            _isReviewedStamped = false;
            _isApprovedStamped = false;
            _docType = null;
            _lastSavedDocType = null;
            _isDirty = false;
            _codingStampId = "";
            _receivedStampId = "";
            _reviewedStampId = "";
            _approvedStampId = "";

            if (_idxsCurrUI != null)
            {
                _idxsCurrUI = null;
            }
        }

        /// <summary>
        /// Determines whether a particular Stamp of the given Stamp Type exists
        /// on the Document.
        /// </summary>
        /// <param name="stampType">A value describing the StampType of the stamp in question from the StampType enumeration</param>
        /// <returns>A bool indicating success</returns>
        public bool StampExists(StampTypes stampType)
        {
            return _docAdapter.StampExists(_dvName, _docId, stampType);
        }

        /// <summary>
        /// The document counts as valid only after a successful read of its indexes from the
        /// DocuVault has set _docIsValid. A new instance therefore reports invalid until
        /// GetIndexesFromDV, PopulateCurrentIndexes or UnderlyingDataHasChanged has run without an
        /// exception.
        /// </summary>
        public bool IsDocumentValid()
        {
            return _docIsValid && _docAdapter.IsDocumentValid();
        }

        #endregion

        #region Stamp-specific Methods

        /// <summary>
        /// Applies the cached Stamps (Coding, Received, Reviewed, Approved) to the Document,
        /// via the IDocumentAdapter.
        /// </summary>
        /// <param name="clearStampsFirst">Bool to indicate whether existing stamps are cleared first.</param>
        public void ApplyStampsToActiveDocument(bool clearStampsFirst)
        {
            // The adapter decides what to draw from the four cached stamp ids and the three
            // stamped flags.
            _docAdapter.ApplyStampsToDocument(
                _stampGenerator, _dvName, _docId,
                _codingStampId,
                _receivedStampId,
                _reviewedStampId,
                _approvedStampId,
                _isReceivedStamped,
                _isReviewedStamped,
                _isApprovedStamped,
                clearStampsFirst
            );
        }

        /// <summary>
        /// Applies the Reviewed Stamp together with the cached Stamps to the Document,
        /// via the IDocumentAdapter.
        /// </summary>
        /// <param name="clearStampsFirst">Bool to indicate whether existing stamps are cleared first.</param>
        public void ApplyReviewedStampsToActiveDocument(bool clearStampsFirst)
        {
            _docAdapter.ApplyReviewedStampsToDocument(
                _stampGenerator, _dvName, _docId,
                _codingStampId,
                _receivedStampId,
                "Reviewed",
                _approvedStampId,
                false,
                _isReviewedStamped,
                _isApprovedStamped,
                clearStampsFirst
            );
        }

        /// <summary>
        /// Applies the Approved Stamp together with the cached Stamps to the Document,
        /// via the IDocumentAdapter.
        /// </summary>
        /// <param name="clearStampsFirst">Bool to indicate whether existing stamps are cleared first.</param>
        public void ApplyApprovedStampsToActiveDocument(bool clearStampsFirst)
        {
            _docAdapter.ApplyApprovedStampsToDocument(
                _stampGenerator, _dvName, _docId,
                _codingStampId,
                _receivedStampId,
                _reviewedStampId,
                "Approved",
                false,
                _isReviewedStamped,
                _isApprovedStamped,
                clearStampsFirst
            );
        }

        /// <summary>
        /// Redraws all the cached Stamps on the Document, via the IDocumentAdapter.
        /// </summary>
        public void ForceRedrawAllStampsOnActiveDocument()
        {
            // All three stamped flags are passed as false, and existing stamps are not cleared
            // first.
            _docAdapter.ApplyStampsToDocument(
                _stampGenerator, _dvName, _docId,
                _codingStampId,
                _receivedStampId,
                _reviewedStampId,
                _approvedStampId,
                false,
                false,
                false,
                false
            );
        }

        #endregion

        #region TempIdxsBackup methods
        /// <summary>
        /// Retrieves the current indexes from the Document, and stores them as the "temporary
        /// backup" of the indexes.
        /// </summary>
        /// <remarks>
        /// Used to handle the Undo/Redo of Splitting of Pages.  
        /// </remarks>
        public void StartTempIdxsBackup()
        {
            if (_idxsCurrUI == null)
            {
                _idxsTmpBackup = null;
                return;
            }

            _idxsTmpBackup = (DMCommon.DMIndexesCollection)_idxsCurrUI.Clone();
        }

        /// <summary>
        /// Resets the DM Indexes on the Document back to the DM Indexes as retrieved in a call
        /// to StartTempIdxsBackup.
        /// </summary>
        /// <remarks>
        /// Used to handle the Undo/Redo of Splitting of Pages.
        /// </remarks>
        /// <param name="stampId">The DM Stamp Id of the Stamp already applied to the Document,
        /// which needs to be re-applied to the page, as the stamp has been "erased" as a by-product
        /// of Redactions.</param>
        public void CancelTmpIdxsBackup(string stampId)
        {
            // Nothing is restored unless the document is dirty. A null backup restores a null
            // index collection. The given stamp is then reapplied with the type derived from its
            // id.
            if (_isDirty)
            {
                if (_idxsTmpBackup == null)
                {
                    _idxsCurrUI = null;
                }
                else
                {
                    _idxsCurrUI = (DMIndexesCollection)_idxsTmpBackup.Clone();
                }

                StampTypes stampType = DMDocumentHelper.GetStampTypeForStampId(stampId);

                _docAdapter.ApplyStampToDocument(_stampGenerator, _dvName, _docId, stampId, stampType, _isReceivedStamped, _isReviewedStamped, _isApprovedStamped, false);
            }
        }

        #endregion

        #region HRS methods

        public void Redraw()
        {
            _docAdapter.Redraw();
        }
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Stores a copy of the DM Indexes from the DocuVault as well as the Document Type.
        /// This backup is used to revert the state of the Document when the Cancel button is clicked.
        /// </summary>
        /// <remarks>
        /// This method overwrites a saved backup.
        /// </remarks>
        public void BackupStateForCancel()
        {
            // This overwrites the previous snapshot with whatever the DocuVault holds now. If the
            // read fails, the snapshot becomes null.
            _idxsLastSaved = GetIndexesFromDV();
            _lastSavedDocType = DMDocumentHelper.GetDocTypeFromIndexes(_idxsLastSaved, _configMediator.DocumentTypeList);
        }

        /// <summary>
        /// Deletes a document from the Cypress server.
        /// </summary>
        public void DeleteDocument()
        {
            CypressDvaAdapterDocuments dvnForDelete = null;
            try
            {
                dvnForDelete = new CypressDvaAdapterDocuments();
                // The connection is closed in the finally block even if the delete throws. In that
                // case no message is logged.
                dvnForDelete.Connect(_dvName,_dvServer);
                dvnForDelete.DeleteDocument(_docId);

                // Ignore notification that if job is unlink and doesn't have any indexes.
                if (_idxsCurrUI != null && _idxsCurrUI.Count > 1)
                {
                    DvaMessageHelper.LogMessageToDV(
                                                    "DocDeleted",
                                                    _configMediator.OperatorList.CurrentUser.LogonId,
                                                    GetTimberlineUserName(),
                                                    _idxsCurrUI);


                }
            }
            finally
            {
                if (dvnForDelete != null)
                {
                    dvnForDelete.Disconnect();
                }
            }
        }

        /// <summary>
        /// Performs the base functionality of unlinking a document, but without removing the actual Document
        /// </summary>
        public void Unlink()
        {
            // The clone must be taken before the clear, because GetIndexesAfterUnlink prefills
            // from the copy. The clear is what forces a new DocID to be generated. _idxsCurrUI
            // must not be null on entry.
            DMIndexesCollection copiedIdxsCurrUI = (DMIndexesCollection)_idxsCurrUI.Clone();
            this._idxsCurrUI.Clear();//Indexes need to be cleared to autogenerate new DocID
            this._idxsCurrUI = null; 

            DocumentType unlinkedDocType = this._configMediator.DocumentTypeList.DocTypeCollection["TS_Unlinked"]; 

            // prefill the new doc with the old indexes, so that when save is done
            // we set the new doc title etc.  by definition this also sets the docid.
            _idxsCurrUI = DMDocumentHelper.GetIndexesAfterUnlink(false,_docType, unlinkedDocType, copiedIdxsCurrUI);

            // we will prefill with the reference to the document type, however the document
            // id, wont be updated until after save is clikced
            SetStampsData();

            _docType = unlinkedDocType;
            this.IsDirty = true;
        }

        /// <summary>
        /// Performs the base functionality of Link a document back to its original job(s)
        /// </summary>
        public void Link()
        {
            // _idxsCurrUI must not be null here, since the indexer is used without a check.
            _idxsCurrUI["TS_DM_Linked"] = CypressTypeConverter.GetCypressBoolean("true");
        }

        #region Classification Checking Methods

        /// <summary>
        /// Checks to see if the document can now be routed.</summary>
        /// <returns>True if the document is valid and the document adapter allows routing.</returns>
        public bool CanRoute()
        {
            // This uses the cached _docIsValid flag rather than IsDocumentValid.
            return _docIsValid && this._docAdapter.CanRoute();
        }

        /// <summary>
        /// Determines whether the DocType of the Document in the UCView does not 
        /// match that of the last saved Document.
        /// </summary>
        public bool HasUnderlyingDocTypeChanged()
        {
            bool retVal = false;

            DMIndexesCollection idxsColl = this.GetIndexesFromDV();
            DocumentType idxDocType = DMDocumentHelper.GetDocTypeFromIndexes(idxsColl, this._configMediator.DocumentTypeList);

            // If either document type cannot be resolved, the result is false.
            if ((idxDocType != null) && (_lastSavedDocType != null))
            {
                if (idxDocType.DocumentTypeId != _lastSavedDocType.DocumentTypeId)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        #region Underlying Data Changed (comparison check) Methods

        /// <summary>
        /// Determines whether the DM Indexes of the Document in the UCView, has
        /// changed from that of the last saved Document data.
        /// 
        /// Run this ALWAYS when the Save button is clicked.
        /// </summary>
        public bool UnderlyingDataHasChanged()
        {
           //get the idxs from the doc regardless
            DMIndexesCollection idxsColl = this.GetIndexesFromDV();
            // This reads from the DocuVault, so it also refreshes _docIsValid. Callers such as
            // Save re-check IsDocumentValid after calling it for that reason.
            DocumentType idxDocType = DMDocumentHelper.GetDocTypeFromIndexes(idxsColl, this._configMediator.DocumentTypeList);

            // The document types are compared only when both sides can be resolved. If either is
            // null, the check falls through to the index comparison.
            if ((idxDocType != null) && (_lastSavedDocType != null))
            {
                if (idxDocType.DocumentTypeId != _lastSavedDocType.DocumentTypeId)
                {
                    return true;
                }
            }

            if (idxsColl == null)
            {
                // When nothing can be read from the DocuVault, the data counts as changed only if
                // the last saved snapshot held at least one index.
                return (_idxsLastSaved != null && _idxsLastSaved.Count > 0);
            }

            return !AreClassificationIndexesEqual(idxsColl, _idxsLastSaved);
        }

        /// <summary>
        /// Notifies subscribers that the underlying data had changed and allows them to cancel or continue with the save.
        /// </summary>
        /// <returns></returns>
        private DialogResult ResolveUnderlyingDataChangeConflict()
        {
            DialogResult retVal = DialogResult.Yes;

            if (OnDataHasChangedBeforeSaveEvent != null)
            {
                OnDataHasChangedBeforeSaveEventArgs e = new OnDataHasChangedBeforeSaveEventArgs(DialogResult.Yes);
                OnDataHasChangedBeforeSaveEvent(this, e);
                retVal = e.UserResponse;

                // No means the user chose the DocuVault's version. The indexes are reloaded, the
                // cancel snapshot is retaken, and the stamps are redrawn from the reloaded stamp
                // ids.
                if (retVal == DialogResult.No)
                {
                    PopulateCurrentIndexes();
                    BackupStateForCancel();
                    RevertStampsOnCancel(_isClassified);
                }
            }
            return retVal;
        }

        private void RevertDocTitleOnCancel()
        {
            _docTitle = _docTitleLastSaved;
            _docAdapter.SetDocumentTitle(_dvName, _docId, _docTitle);
        }

        #endregion

		#region Revert on changes

        /// <summary>
        /// Either reapplies all of the stamps to the Document, in the case that it was classified before the
        /// modifications were made, or in the case of reroutes, or changes where 
        /// the Document was not classified, removes ALL of the Stamps from the Document.
        /// </summary>
        /// <param name="isClassified">Flag indicating whether the Document is classified (with DM Indexes) or not.</param>
        private void RevertStampsOnCancel( bool isClassified)
        {
            if (isClassified)
            {
                ApplyStampsToActiveDocument(false);
            }
            else
            {
                _docAdapter.ClearStamps(_dvName, _docId);
            }
        }

        /// <summary>
        /// Resets the DM Indexes and DocType of the Document to whatever was originally saved into
        /// the DocuVault and the classification Controls, in the case where changes were cancelled on an
        /// already Classified Document.
        /// </summary>
        private void RevertStateOnCancel()
        {
            if (_idxsLastSaved == null)
            {
                _idxsCurrUI = null;
            }
            else
            {
                _idxsCurrUI = (DMIndexesCollection)_idxsLastSaved.Clone();
            }

            _docType = _lastSavedDocType;
            // The cached stamp ids are re-derived from the restored indexes, so they always match
            // the indexes they were restored with.
            _codingStampId = DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Coding, _idxsCurrUI);
            _receivedStampId =DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Received, _idxsCurrUI);
            _reviewedStampId =DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Reviewed, _idxsCurrUI);
            _approvedStampId = DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Approved, _idxsCurrUI);
        }
		#endregion

		/// <summary>
		/// Marks every index currently set on the Document as used in the index list.
		/// </summary>
        private void SetInUseFlags()
        {
            // _idxsCurrUI must not be null here. Save guarantees this through CanSave.
            foreach (string idxName in _idxsCurrUI.Keys)
            {
                _configMediator.IndexList.SetCustomIndexUsed(idxName);
            }
        }

        #endregion

        #region Comparisson methods

        private bool AreClassificationIndexesEqual(DMIndexesCollection collection1, DMIndexesCollection collection2)
        {
            // A null collection is treated as an empty one. For example, null and an empty
            // collection are equal, while null and a one-index collection are not.
            if (collection1 == null && collection2 == null)
            {
                return true;
            }
            if (collection1 == null && collection2 != null)
            {
                return collection2.Count ==0;
            }
            if (collection1 != null && collection2 == null)
            {
                return collection1.Count ==0;
            }

            // Routing indexes are removed from both sides before comparing, so a change made only
            // by routing never counts as a data conflict.
            DMIndexesCollection clonedIdxsWithRoutingIndexesRemoved = RBRDocumentHelper.CloneWithoutRoutingIndexes(collection1);
            DMIndexesCollection lastSavedIdxsWithRoutingIndexesRemoved = RBRDocumentHelper.CloneWithoutRoutingIndexes(collection2);

            // Equal counts plus a matching value for every key on the first side prove that the
            // two sets are equal. A key missing from the saved side fails the check.
            if (clonedIdxsWithRoutingIndexesRemoved.Count != lastSavedIdxsWithRoutingIndexesRemoved.Count)
            {
                return false;
            }

            foreach (string idxName in clonedIdxsWithRoutingIndexesRemoved.Keys)
            {
                DMIndexValuesCollection clonedColl = (DMIndexValuesCollection)clonedIdxsWithRoutingIndexesRemoved[idxName];
                DMIndexValuesCollection lastSavedColl = (DMIndexValuesCollection)lastSavedIdxsWithRoutingIndexesRemoved[idxName];

                if (lastSavedColl == null || clonedColl.ObjectsAreEqual(lastSavedColl) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the DM Stamp Id for the appropriate Stamp Type (Coding/Received/Reviewed/Approved)
        /// based on the current Document Type set on the DocType property of the DMDocument.
        /// Used when changing Document Types.
        /// </summary>
        /// <param name="stampType">A value from the StampType enumeration to specify
        /// which DocType Stamp Id to return.</param>
        /// <returns>A DM Stamp Id in string value.</returns>
        private string GetStampIdForNewDocType(StampTypes stampType)
        {
            string retVal = "";

            if (stampType == StampTypes.Coding)
            {
                retVal = _docType.CodingStampId;
            }
            else if (stampType == StampTypes.Reviewed)
            {
                retVal = _docType.ReviewedStampId;
            }
            else if (stampType == StampTypes.Approved)
            {
                retVal = _docType.ApprovedStampId;
            }
            else
            {
                // Any stamp type not listed above, not only Received, takes this branch. The
                // received id is chosen by the adapter from the current stamped flag, the cached
                // id and the document type's id.
                retVal = _docAdapter.GetReceivedStampId(_isReceivedStamped, _receivedStampId, _docType.ReceivedStampId);
            }

            return retVal;
        }

        /// <summary>
        /// Sets the DM Stamp Id of the appropriate Stamp Type (Coding/Received/Reviewed) as a DM Index in the 
        /// collection of DM Indexes that are given, based on the current Document Type as set in the DocType property.
        /// </summary>
        /// <param name="idxs">The collection of DM Indexes to set the appropriate DM Stamp Id into.</param>
        /// <param name="stampType">The StampType parameter to indicate which Stamp Id to get and set.</param>
        /// <returns>The string value of the DM Stamp Id of the appropriate Stamp Type for the current Document Type.</returns>
        private string SetStampIndex(DMIndexesCollection idxs, StampTypes stampType)
        {
            string idxName = DMDocumentHelper.GetIndexNameForStampType(stampType);
            string stampId = GetStampIdForNewDocType(stampType);

            // With a null collection the stamp id is still returned for caching, but no index is
            // written.
            if (idxs != null)
            {
                idxs[idxName] = stampId;
            }

            return stampId;
        }

        /// <summary>
        /// Sets the DM Stamp Ids of the Coding and Received Stamp Types as DM Indexes in the 
        /// current collection of DM Indexes, based on the current Document Type as set in the DocType property.
        /// </summary>
        private void SetStampsData()
        {
            // Only the Coding and Received ids are derived here. Reviewed and Approved are set
            // separately through SetReviewedStampData and SetApprovedStampData.
            _codingStampId = SetStampIndex(_idxsCurrUI, StampTypes.Coding);
            _receivedStampId = SetStampIndex(_idxsCurrUI, StampTypes.Received);
            
        }

        #region Functions for Setting DateTime, DMConsts.Author, DMConsts.OperBy Stamp
        /// <summary>
        /// Sets the given date index to the given date value on the DMDocument.
        /// </summary>
        public void SetStampDateIndex(string IndexName, object IndexValue)
        {
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            // IndexValue must not be null. The value is stored as a double converted with the
            // invariant culture, not as a string. Setting _isDirty directly raises no dirty event.
            object idxRaw = CypressTypeConverter.GetCypressDate(IndexValue.ToString());
            double ReceivedDateVal =Convert.ToDouble(idxRaw, CultureInfo.InvariantCulture);
            _idxsCurrUI[IndexName] = ReceivedDateVal;
            _isDirty = true;
        }

        /// <summary>
        /// Clears workflow indexes that have one value.
        /// The end date, due date and expiration date indexes are removed.
        /// Other indexes are set to empty strings.
        /// 
        /// note that multiple valued indexes will not have the workflow indexes cleared prior to re-route.
        /// In other words at the moment, there is no way to clear a particular user from the dm identity.
        /// At present, user's cannot be removed from dm users/groups
        /// </summary>
        public void ClearWorkflowIndexes(DMIndexesCollection idxs)
        {
            // If there are no current indexes, an empty collection is created and the given
            // indexes are ignored.
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }
            else
            {
                DMIndexValuesCollection colObj = new DMIndexValuesCollection();
                foreach (string keyName in idxs.Keys)
                {
                    colObj = (DMIndexValuesCollection)idxs[keyName];
                    // Only single-valued entries are cleared. The three date indexes are removed,
                    // and every other index is set to an empty string.
                    if ((colObj != null) && (colObj.Count == 1))
                    {
                        if (keyName.Equals("TS_DM_RoutingListEndDate") || 
                            keyName.Equals("TS_DM_DueDate") ||
                            keyName.Equals("TS_DM_ExpirationDate")
                            )
                        {
                            _idxsCurrUI.Remove(keyName);
                        }
                        else
                        {
                            _idxsCurrUI[keyName] = string.Empty;
                        }
                    }
                }
            }
            _isDirty = true;
        }

        /// <summary>
        /// Set (replace) single valued index in the DM.
        /// Note that for multiple valued indexes this method will not work.
        /// </summary>
        public void SetWorkflowIndex(DMIndexesCollection idxs)
        {
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            DMIndexValuesCollection colObj = new DMIndexValuesCollection();
            foreach (string keyName in idxs.Keys)
            {
                colObj = (DMIndexValuesCollection)idxs[keyName];
                // Each non-null entry replaces the whole value list under its key, and null
                // entries are skipped.
                if (colObj != null)
                {
                   _idxsCurrUI[keyName] = colObj;
                }
            }
            _isDirty = true;
        }

        /// <summary>
        /// Used to clear multiple valued indexes only! Use the method ClearWorkflowIndexes to
        /// clear indexes and set all the index types.
        /// </summary>
        public void ClearMultipleValueIndexes(DMIndexesCollection idxs)
        {
            DMIndexValuesCollection colObj = new DMIndexValuesCollection();
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            foreach (string keyName in idxs.Keys)
            {
                colObj = (DMIndexValuesCollection)idxs[keyName];
                if (colObj != null && (colObj.Count > 0))
                {
                    foreach (object value in colObj)
                    {
                        _idxsCurrUI.Remove(keyName);
                    }
                }
            }
            _isDirty = true;
        }

        /// <summary>
        /// Set multiple valued indexes.
        /// Note that this will does not take into account an index which may be single valued.
        /// a) The user must know which type of index he is setting.
        /// b) The user must remove old values, for example the "TimberlineStaffList" index,
        /// first before calling this method.
        /// </summary>
        public void SetMultipleIndexes(DMIndexesCollection idxs)
        {

            DMIndexValuesCollection colObj = new DMIndexValuesCollection();
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            foreach (string keyName in idxs.Keys)
            {
                colObj = (DMIndexValuesCollection)idxs[keyName];
                if (colObj != null && (colObj.Count > 0))
                {
                    foreach (object value in colObj)
                    {
                        // Add appends to existing values rather than replacing them, and each
                        // value is stored as its string form.
                        _idxsCurrUI.Add(keyName, value.ToString());
                    }

                }
            }
            _isDirty = true;
        }

        /// <summary>
        /// Sets the Approved Stamp Id on the DMDocument. Used to send a document into Workflow.
        /// </summary>
        public void SetApprovedStampData()
        {
            _approvedStampId = SetStampIndex(_idxsCurrUI, StampTypes.Approved);
        }

        /// <summary>
        /// Sets the Reviewed Stamp Id on the DMDocument. Used to send a document into Workflow.
        /// </summary>
        public void SetReviewedStampData()
        {
            _reviewedStampId = SetStampIndex(_idxsCurrUI, StampTypes.Reviewed);
        }

    
        #endregion

        #region Save Prep Methods

        /// <summary>
        /// Checks to ensure a Save can occur before attempting anything.
        /// </summary>
        /// <returns>A bool indicating whether the Save can occur.</returns>
        private bool CanSave()
        {
            // All of these must hold: at least one index, a document type, unsaved changes, a
            // positive Cypress id, stamping allowed and a valid document. SetInUseFlags and the
            // security call in Save rely on the first two.
            return (_idxsCurrUI != null && _idxsCurrUI.Count > 0 && _docType != null && _isDirty && _docId > 0 && _isStampingAllowed && this.IsDocumentValid());
        }

        /// <summary>
        /// Accesses the collection of DM Indexes to set the cached Stamp Ids to be used
        /// during Document Saving.
        /// </summary>
        /// <param name="idxs">Current set of DM Indexes from Document.</param>
        private void SetCachedStampIds(DMIndexesCollection idxs)
        {
            _codingStampId = DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Coding, idxs);
            _receivedStampId = DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Received, idxs);
            _reviewedStampId =DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Reviewed, idxs);
            _approvedStampId = DMDocumentHelper.GetStampIdFromIndexes(StampTypes.Approved, idxs);
        }

        /// <summary>
        /// Sets the collection of DM Indexes as passed, on the Document.
        /// </summary>
        /// <remarks>Also sets the cached Stamp Ids as well as the cached Document Type.</remarks>
        /// <param name="idxs">The collection of DM Indexes as they are retrieved from the DM framework or set locally.</param>
        /// <returns>A flag indicating success with setting the collection.</returns>
        private bool SetCurrentIndexesOnDocument(DMIndexesCollection idxs)
        {
            // _lastSavedDocType is set even when no type can be resolved. In that case the method
            // returns false, leaves _idxsCurrUI untouched and does not mark the document
            // classified.
            _docType = DMDocumentHelper.GetDocTypeFromIndexes(idxs, _configMediator.DocumentTypeList);
            _lastSavedDocType = _docType;

            if (_docType == null)
            {
                return false;
            }

            if (idxs == null)
            {
                _idxsCurrUI = null;
            }
            else
            {
                _idxsCurrUI = (DMIndexesCollection)idxs.Clone();
            }
            // The stamp flags are only set to true here. PopulateCurrentIndexes resets them first
            // through Initialize, but a direct PopulateOnIndexes call keeps any flags already set.
            SetCachedStampIds(idxs);
            _isClassified = true;
            if (StampExists(StampTypes.Received))
            {
                _isReceivedStamped = true;
            }
            if (StampExists(StampTypes.Reviewed))
            {
                _isReviewedStamped = true;
            }
            if (StampExists(StampTypes.Approved))
            {
                _isApprovedStamped = true;
            }
            return true;
        }

        /// <summary>
        /// Pre-fills any internal DM Indexes values that were not set in previous session but will make sense
        /// when applied to the new Document Type.
        /// </summary>
        private void PrefillWithPreviousEdits()
        {
            if (_idxsCurrUI == null)
            {
                _idxsCurrUI = new DMIndexesCollection();
            }

            // Take snapshot of the doc type before clearing the _idxsCurrUI,
            // which will wipe out the state of the doc type.
            DMIndexesCollection copiedIdxsCurrUI = (DMIndexesCollection)_idxsCurrUI.Clone();
            DocumentType copiedDocType = DMDocumentHelper.GetDocTypeFromIndexes(copiedIdxsCurrUI, _configMediator.DocumentTypeList);

            _idxsCurrUI.Clear();

            // If either document type cannot be resolved, or no layout manager exists, the
            // collection stays empty after the Clear above.
            if ((copiedDocType != null) && (_docType != null))
            {
                if (_stampGenerator.LayoutManager != null)
                {
                    //Call DMDocumentHelper to prefill
                    DMDocumentHelper.PrefillIndexesFromOld(false, copiedDocType, _docType, _stampGenerator.LayoutManager,
                        copiedIdxsCurrUI, _idxsCurrUI);
                }
            }
        }

        private static bool IndexValuesAreEqual(Object oldVal,Object newVal)
        {
            // Values are compared by their string form. For example, the integer 5 and the string
            // "5" are equal, while two nulls are not.
            return oldVal != null && newVal != null && oldVal.ToString() == newVal.ToString();
        }

        private bool SetDocTitle(string idxName,object newVal)
        {
            // Handle the changing the doc title on the fly
            // Whilst this does dirty the document, this does NOT mean the actual coding has been
            // dirtied, and thus does not mean we need to start the combining process.
            if (idxName == "TS_DM_Title")
            {
                // Each title change moves the current title into _docTitleLastSaved. As a result,
                // RevertDocTitleOnCancel returns to the title from just before the most recent
                // edit, or to the one from Initialize if there was no edit.
                _docTitleLastSaved = _docTitle;
                _docTitle = newVal.ToString();
                // The adapter writes the title immediately, not at Save, so the title changes even
                // if the indexes are later cancelled. RevertDocTitleOnCancel writes it back.
                if (!_docAdapter.SetDocumentTitle(_dvName, _docId, _docTitle))
                {
                    //Allow user to correct invalid title
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// This method checks to see that there is a valid "DMDocID" - if there isn't one, it generates a new one.
        /// </summary>
        private void SetDMDocID()
        {

            // A new id is generated only when TS_DM_DocID is missing or empty, so an existing id
            // is kept through document type changes.
            if (String.IsNullOrEmpty(this.DMDocId))
            {
                if (_idxsCurrUI == null)
                {
                    _idxsCurrUI = new DMIndexesCollection();
                }
                _idxsCurrUI["TS_DM_DocID"] = DMDocumentHelper.GetNewDMDocId();
            }

        }

        /// <summary>
        /// This method sets the "TS_DM_DataFolderId" index from the service state.
        /// </summary>
        private void SetDataFolderID()
        {

            if (ConfigMediator != null && ConfigMediator.ServiceManager.ServiceState != null)
            {
                Sage.MINOVIO.DMServiceManager.ServiceState state = ConfigMediator.ServiceManager.ServiceState;
                // The data folder id is read from the configuration-file scope of the service
                // state, and the index is written only when that state exists.
                string dataId = (string)state.GetValue("DataFolderID", Sage.MINOVIO.DMServiceManager.ServiceStateScope.ConfigFile); 
                if (_idxsCurrUI == null)
                {
                    _idxsCurrUI = new DMIndexesCollection();
                }
                _idxsCurrUI["TS_DM_DataFolderId"] = dataId;
            }

        }
        #endregion
    }
}
        #endregion
        #endregion
