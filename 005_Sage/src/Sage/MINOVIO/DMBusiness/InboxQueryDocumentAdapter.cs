#region Using directives

using System;
using Sage.Diagnostics;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMInterfaces;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;

#endregion

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// This class is used to adapt the UI routines from the Cypress active
    /// X application to the DMBusiness document adapter interface.  It performs the
    /// same function as the CypressImageViewerDocumentAdapter, but this one is for the
    /// Inbox query control
    /// </summary>
    public class InboxQueryDocumentAdapter : DocumentAdapterBase, IDocumentAdapter
    {
        /// <summary>
        /// Changed only by Cypress_OnSelectionChanged. It stays UndefinedSel until the control
        /// reports its first selection, so CanRoute returns false until then.
        /// </summary>
        private CypressAdapter.InboxCtrlSelectionType _currSelType = CypressAdapter.InboxCtrlSelectionType.UndefinedSel;

        #region Events

        /// <summary>
        /// Each event is re-raised from the matching Cypress adapter event while
        /// SetupEventHandlers(true) is in effect.
        /// </summary>
        public event EventHandler<DocumentChangingEventArgs> DocumentChanging;
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<OnSelectionChangedEventArgs> OnSelectionChanged;
        public event EventHandler<PageCountChangedEventArgs> PageCountChanged;
        public event EventHandler<PageMovingEventArgs> PageMoving;
        public event EventHandler<PageMovedEventArgs> PageMoved;
        public event EventHandler<DocStatusChangedEventArgs> DocStatusChanged;
        public event EventHandler<TicketViewChangeEventArgs> TicketViewChanged;
        public event EventHandler<PageViewChangedEventArgs> PageViewChanged;
        public event EventHandler<OnSelChangedEventArgs> OnSelChanged;
        #endregion Events

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ocxAdapter">Cypress Adapter needed so we can call into Cypress</param>
        /// <param name="docTypes">List of all the document types in our system</param>
        public InboxQueryDocumentAdapter(CypressAdapter ocxAdapter, DocumentTypeList docTypes) :
            base(ocxAdapter, docTypes)
        {
            ArgumentValidator.ValidateNonNullReference(ocxAdapter, "ocxAdapter", "InboxQueryDocumentAdapter.InboxQueryDocumentAdapter");
            ArgumentValidator.ValidateNonNullReference(docTypes,   "docTypes",   "InboxQueryDocumentAdapter.InboxQueryDocumentAdapter");
        }

        /// <summary>
        /// This method saves the document back to the data store.
        /// </summary>
        /// <param name="dvName">Name of defined document viewer</param>
        /// <param name="docId">Document ID we wish to save</param>
        /// <param name="idxs">Collection of indexes we want to save</param>
        /// <returns>Result of the save operation</returns>
        public DMDocument.SaveReturnVals Save(string dvName, int docId, DMIndexesCollection idxs)
        {
            //
            // Clear any document indexes already contained in DV - since this
            //  could be an update operation, and we don't want old indexes that
            //  no longer exist in the new indexes still in the DV
            //
            ClearDocumentIndexesFromDV(dvName, docId);

            // A null idxs leaves the document with no indexes at all, because the old ones were
            // already cleared above.
            if (idxs != null)
            {
                // Write out document indexes to Cypress
                CypressAdapter.SetDocumentIndexes(dvName, docId, idxs);
            }

            // Always reports Succeeded. Failures reach the caller only as exceptions thrown by the
            // adapter calls.
            return DMDocument.SaveReturnVals.Succeeded;
        }

        /// <summary>
        /// This method clears all document indexes in Cypress for a document.
        /// </summary>
        /// <param name="dvName">Name of defined document viewer</param>
        /// <param name="docId">Document ID we wish to clear</param>
        public void ClearDocumentIndexesFromDV(string dvName, int docId)
        {
            // Get all the current indexes
            DMIndexesCollection docIdxs = GetIndexesFromDV(dvName, docId);
            // docIdxs is null when reading the indexes failed, since GetIndexesFromDV swallows
            // every exception. ClearAllIndexes receives that null as it is.
            CypressAdapter.ClearAllIndexes(dvName, docId, docIdxs);
        }

        /// <summary>
        /// This function retrieves the most current document indexes for a
        /// document.
        /// </summary>
        /// <param name="dvName">Name of document viewer</param>
        /// <param name="docId">Document ID</param>
        /// <returns>The current document indexes</returns>
        public DMIndexesCollection GetIndexesFromDV(string dvName, int docId)
        {
            // Every exception type, not only adapter errors, turns into null, so a null result
            // covers any kind of read failure.
            try
            {
                // Read in all the current Cypress indexes for this document
                return CypressAdapter.GetDocumentIndexes(dvName, docId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This method gets the active document id
        /// </summary>
        /// <returns></returns>
        public int GetActiveDocument()
        {
            // 0 is the "no usable document" value. It is returned when the adapter rejects the
            // selection with InvalidParam, and every other adapter error is rethrown.
            int activeDocId = 0;
            try
            {
                string junk;
                activeDocId = CypressAdapter.GetActiveDocument(out junk);
            }
            catch (DMCypressAdapterException dmAoxException)
            {
                //
                // Some of the documents we select may be invalid due to
                // version or other invalidity.  We will denote this for
                // the calling application by returning 0 doc id
                //
                if (dmAoxException.ErrorCode == CypressAdapter.CypressReturnCodes.InvalidParam)
                {
                    activeDocId = 0;
                }
                else
                {
                    throw dmAoxException;
                }
            }
            return activeDocId;
        }

        /// <summary>
        /// This method sets a document as active in the viewer
        /// </summary>
        /// <param name="docId">Document ID of document to bring to active status</param>
        public void SetActiveDocument(int docId)
        {
            //
            // Set a document as active.
            // If it fails, we have a corrupt version that we have to delete,
            //  or it is just a bad document and all we getback is an error return code
            //  as is the case with ppc doc types - where the ppc files don't exist for some reason
            //
            try
            {
                // An InvalidParam failure is swallowed, so the caller gets no sign that the
                // document did not become active. Other error codes propagate.
                CypressAdapter.SetActiveDocument(docId);
            }
            catch (DMCypressAdapterException dmAoxException)
            {
                //
                // Some of the documents we select may be invalid due to
                // version or other invalidity.  These are silently ignored.
                //
                if (dmAoxException.ErrorCode != CypressAdapter.CypressReturnCodes.InvalidParam)
                {
                    throw dmAoxException;
                }
            }
        }

        /// <summary>
        /// This method gets the number of documents in the ticket control.
        /// For the inbox query control, we consider 0 and 1 both to be
        /// valid selections - since this is a single select control.
        /// </summary>
        /// <returns>Number of documents</returns>
        public int NumDocumentsSelected()
        {
            int retVal;
            try
            {
                retVal = CypressAdapter.NumDocumentsSelected();
                // The adapter's 0 is reported as 1, so a 0 from this method can only mean an
                // InvalidParam failure. Example: adapter returns 0, caller gets 1; adapter returns
                // 1, caller gets 1; InvalidParam, caller gets 0.
                if (retVal == 0)
                {
                    retVal = 1;
                }
            }
            catch (DMCypressAdapterException dmAoxException)
            {
                //
                // Some of the documents we select may be invalid due to
                // version or other invalidity.  We will denote this for
                // the calling application by returning 0
                //
                if (dmAoxException.ErrorCode == CypressAdapter.CypressReturnCodes.InvalidParam)
                {
                    retVal = 0;
                }
                else
                {
                    throw dmAoxException;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method returns a selected document id
        /// </summary>
        /// <param name="docIndex"></param>
        /// <returns></returns>
        public int GetSelectedDocument(int docIndex)
        {
            // MultipleDocsNotSelected maps to doc id 0, and any other adapter error propagates.
            try
            {
                string junk;
                return CypressAdapter.GetSelectedDocument(docIndex, out junk);
            }
            catch (DMCypressAdapterException dmAoxException)
            {
                //
                // When multiple documents are not selected, we denote this
                // for the calling application by returning 0 doc id
                //
                if (dmAoxException.ErrorCode == CypressAdapter.CypressReturnCodes.MultipleDocsNotSelected)
                {
                    return 0;
                }
                else
                {
                    throw dmAoxException;
                }
            }
        }

        /// <summary>
        /// This method sets a DV security role
        /// </summary>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="roleName"></param>
        public void SetDocumentSecurityRole(string dvName, Int32 docId, string roleName)
        {
            //
            // Just call Cypress adapter baseclass implementation
            //
            CypressAdapter.SetDocumentSecurityRole(dvName, docId, roleName);
        }

        /// <summary>
        /// This method clears all DV roles except the passed in roll.
        /// </summary>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="roleName"></param>
        public void ClearDocumentSecurityRole(string dvName, Int32 docId, string roleName)
        {
            CypressAdapter.ClearDocumentSecurityRole(dvName, docId, roleName);
        }

        /// <summary>
        /// This method activates cypress stamps
        /// </summary>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="isReceivedStamped"></param>
        /// <param name="isReviewedStamped"></param>
        /// <param name="isApprovedStamped"></param>
        public void ActivateStamps(string dvName, int docId,
            bool isReceivedStamped, bool isReviewedStamped,
            bool isApprovedStamped)
        {
            // In the Inbox query and report control, we don't want the user to be able to
            //  turn off received stamps - they always have to be on.

            SetStampActive(dvName, docId, StampTypes.CodingStampId,  StampActiveVals.Active);
            // Review and approval stamps, like the coding stamp above, are activated no matter
            // what the doc type flags say.
            SetStampActive(dvName, docId, StampTypes.ReviewStampId,  StampActiveVals.Active);
            SetStampActive(dvName, docId, StampTypes.ApprovalStampId,StampActiveVals.Active);
           
            // *** Important we *Do Not* turn our stamps from special processing due to
            // *** Control selection model in Inbox.  The user might have changed the
            // *** role to something - and we don't want to restamp the stamp on subrole
            // *** refresh
            if (!isReceivedStamped)
            {
                // The received stamp is activated only for documents not yet received-stamped. A
                // document that is already received-stamped is left untouched here.
                SetStampActive(dvName, docId, StampTypes.ReceivedStampId,StampActiveVals.Active);
            }
        }

        /// <summary>
        /// This method turns a stamp on or off in the cypress environment
        /// </summary>
        /// <param name="stampType">Type of Stamp</param>
        /// <param name="isReceivedStamped">Are we supposed to be received stamped</param>
        /// <param name="isReviewedStamped">"    "     "     "        reviewed stamped</param>
        /// <param name="isApprovedStamped">"    "     "     "        approved stamped</param>
        /// <returns>What to do with the stamp - Active or default</returns>
        /// <remarks>Leave the visible/not as it is based on doc type settings</remarks>
        public CypressAdapter.EventRetCodes StampActivate(StampTypes stampType,
            bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped)
        {
            // Only a received stamp on a received-stamped document gets ActiveStamp. Every other
            // stamp type, and an unstamped document, gets ReturnDefault, which leaves the doc
            // type's settings in charge.
            CypressAdapter.EventRetCodes retVal = CypressAdapter.EventRetCodes.ReturnDefault;

            //
            // For Inbox query control, you must live with the way
            // the doc type specified stamps and visibility
            //
             if (stampType == StampTypes.ReceivedStampId)
             {
                 if (isReceivedStamped)
                 {
                     retVal = CypressAdapter.EventRetCodes.ActiveStamp;
                 }
             }

             return retVal;
        }
        /// <summary>
        /// This method gets the current page pointed to by cypress,
        /// and does a sanity check on the document's validity.
        /// </summary>
        /// <returns>TRUE if document is valid, otherwise FALSE</returns>
        public bool IsDocumentValid()
        {
            try
            {
                // A page number above 0 is taken to mean that a document is loaded. An adapter
                // exception counts as invalid, while other exception types still propagate.
                if (CypressAdapter.GetCurrPageNum() > 0)
                {
                    return true;
                }
            }
            catch (DMCypressAdapterException)
            {
            }
            return false;
        }

        /// <summary>
        /// This method returns the active document's title.
        /// </summary>
        /// <returns>Most recent title</returns>
        public string GetDocumentTitle()
        {
            return CypressAdapter.DocumentTitle;
        }

        /// <summary>
        /// This method sets the current document title.
        /// </summary>
        /// <param name="dvName">Name of active DV</param>
        /// <param name="docId">Document ID of the active document</param>
        /// <param name="docTitle">Most recent document title</param>
        /// <returns>TRUE if set title</returns>
        public bool SetDocumentTitle(string dvName, int docId, string docTitle)
        {
            return true;
        }

        /// <summary>
        /// This method clears all stamps from the document.
        /// </summary>
        /// <param name="dvName">Name of active DV</param>
        /// <param name="docId">Document ID of the active document</param>
        public void ClearStamps(string dvName, int docId)
        {
            int currPageNum = CypressAdapter.GetCurrPageNum();
            // A page number of 0 or less means no page is loaded, so nothing is cleared.
            if (currPageNum > 0)
            {
                // Example: viewing page 3, the method jumps to page 1, clears the four stamps,
                // then jumps back to page 3. On page 1 neither jump is made.
                if (currPageNum != 1) CypressAdapter.JumpToPage(1);
                // Stamps are cleared while positioned on the first page
                ClearStamp(dvName, docId, StampTypes.CodingStampId);
                ClearStamp(dvName, docId, StampTypes.ReceivedStampId);
                ClearStamp(dvName, docId, StampTypes.ReviewStampId);
                ClearStamp(dvName, docId, StampTypes.ApprovalStampId);
                if (currPageNum != 1) CypressAdapter.JumpToPage(currPageNum);
            }
        }

        /// <summary>
        /// Polymorphic version of real function, for backward compatibility
        /// It will call into the real function and default the 'selectActiveStampAfterStamping'
        /// flag to true.
        /// </summary>
        /// <param name="stampGenerator"></param>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="stampId"></param>
        /// <param name="stampType"></param>
        /// <param name="isReceivedStamped"></param>
        /// <param name="isReviewedStamped"></param>
        /// <param name="isApprovedStamped"></param>
        /// <param name="clearStampFirst"></param>
        public void ApplyStampToDocument(StampGenerator stampGenerator, string dvName, int docId,
            string stampId, StampTypes stampType, bool isReceivedStamped, bool isReviewedStamped,
            bool isApprovedStamped, bool clearStampFirst)
        {
            ApplyStampToDocument(stampGenerator, dvName, docId, stampId, stampType, isReceivedStamped,
                              isReviewedStamped, isApprovedStamped, clearStampFirst, true);
        }

        /// <summary>
        /// Polymorphic version of real function, for backward compatibility
        /// It will call into the real function and default the
        /// 'selectActiveStampAfterStamping' flag to true.
        /// </summary>
        /// <param name="stampGenerator"></param>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="codingStampId"></param>
        /// <param name="receivedStampId"></param>
        /// <param name="reviewedStampId"></param>
        /// <param name="approvedStampId"></param>
        /// <param name="isReceivedStamped"></param>
        /// <param name="isReviewedStamped"></param>
        /// <param name="isApprovedStamped"></param>
        /// <param name="clearStampsFirst"></param>
        public void ApplyStampsToDocument(StampGenerator stampGenerator, string dvName, int docId, 
            string codingStampId, string receivedStampId, string reviewedStampId, string approvedStampId, 
            bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped, bool clearStampsFirst)
        {
            ApplyStampsToDocument(stampGenerator, dvName, docId,
                codingStampId, receivedStampId, reviewedStampId, approvedStampId,
                isReceivedStamped, isReviewedStamped, isApprovedStamped,
                clearStampsFirst, true);
        }

        /// <summary>
        /// Polymorphic version of real function, for backward compatibility
        /// It will call into the real function and default the
        /// 'selectActiveStampAfterStamping' flag to true.
        /// </summary>
        /// <param name="stampGenerator"></param>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="codingStampId"></param>
        /// <param name="receivedStampId"></param>
        /// <param name="reviewedStampId"></param>
        /// <param name="approvedStampId"></param>
        /// <param name="isReceivedStamped"></param>
        /// <param name="isReviewedStamped"></param>
        /// <param name="isApprovedStamped"></param>
        /// <param name="clearStampsFirst"></param>
        public void ApplyReviewedStampsToDocument(StampGenerator stampGenerator, string dvName, int docId,
            string codingStampId, string receivedStampId, string reviewedStampId,
            string approvedStampId, bool isReceivedStamped, bool isReviewedStamped,
            bool isApprovedStamped, bool clearStampsFirst)
        {
            ApplyReviewedStampsToDocument(stampGenerator, dvName, docId, codingStampId, receivedStampId,
                                       reviewedStampId, approvedStampId, isReceivedStamped, isReviewedStamped,
                                       isApprovedStamped, clearStampsFirst, true);
        }

        /// <summary>
        /// Polymorphic version of real function, for backward compatibility
        /// It will call into the real function and default the
        /// 'selectActiveStampAfterStamping' flag to true.
        /// </summary>
        /// <param name="stampGenerator"></param>
        /// <param name="dvName"></param>
        /// <param name="docId"></param>
        /// <param name="codingStampId"></param>
        /// <param name="receivedStampId"></param>
        /// <param name="reviewedStampId"></param>
        /// <param name="approvedStampId"></param>
        /// <param name="isReceivedStamped"></param>
        /// <param name="isReviewedStamped"></param>
        /// <param name="isApprovedStamped"></param>
        /// <param name="clearStampsFirst"></param>
        public void ApplyApprovedStampsToDocument(StampGenerator stampGenerator, string dvName, int docId,
            string codingStampId, string receivedStampId, string reviewedStampId, 
            string approvedStampId, bool isReceivedStamped, bool isReviewedStamped, 
            bool isApprovedStamped, bool clearStampsFirst)
        {
            ApplyApprovedStampsToDocument(stampGenerator, dvName, docId, 
                codingStampId, receivedStampId, reviewedStampId,
                approvedStampId, isReceivedStamped, isReviewedStamped,
                isApprovedStamped,clearStampsFirst, true);
        }

        /// <summary>
        /// This method returns the received stamp text id to be used, depending on
        /// incoming parameters.
        /// </summary>
        /// <param name="isReceivedStamped">Whether the doc type requires received stamping</param>
        /// <param name="oldReceivedStampId">If we're in an update mode - this is the CYP_REC_STAMP_SHAPE value for the received stamp doc #</param>
        /// <param name="docTypeReceivedStampId">The received text stamp we should use as specified in doc type details</param>
        public string GetReceivedStampId(bool isReceivedStamped, string oldReceivedStampId, string docTypeReceivedStampId)
        {
            return DocumentAdapterBase.GetReceivedStampIdBase(isReceivedStamped, oldReceivedStampId, docTypeReceivedStampId);
        }

        /// <summary>
        /// This method returns the reviewed stamp text id to be used, depending on
        /// incoming parameters.
        /// </summary>
        /// <param name="isReviewedStamped">Whether the doc type requires reviewed stamping</param>
        /// <param name="oldReviewedStampId">If we're in an update mode - this is the CYP_REV_STAMP_SHAPE value for the reviewed stamp doc #</param>
        /// <param name="docTypeReviewedStampId">The reviewed text stamp we should use as specified in doc type details</param>
        public string GetReviewedStampId(bool isReviewedStamped, string oldReviewedStampId, string docTypeReviewedStampId)
        {
            return DocumentAdapterBase.GetReviewedStampIdBase(isReviewedStamped, oldReviewedStampId, docTypeReviewedStampId);
        }

        /// <summary>
        /// This method returns the approved stamp text id to be used, depending on
        /// incoming parameters.
        /// </summary>
        /// <param name="isApprovedStamped">Whether the doc type requires approved stamping</param>
        /// <param name="oldApprovedStampId">If we're in an update mode - this is the CYP_APP_STAMP_SHAPE value for the approved stamp doc #</param>
        /// <param name="docTypeApprovedStampId">The approved text stamp we should use as specified in doc type details</param>
        public string GetApprovedStampId(bool isApprovedStamped,  string oldApprovedStampId, string docTypeApprovedStampId)
        {
            return DocumentAdapterBase.GetApprovedStampIdBase(isApprovedStamped, oldApprovedStampId, docTypeApprovedStampId);
        }

        /// <summary>
        /// This method is called when the page count of a document changes.
        /// Nothing is done for the Inbox query control.
        /// </summary>
        /// <param name="dbName">Database name as specified in Cypress DV - it's the MSN string</param>
        /// <param name="docId">Document ID - file name in gcX1anything.CYP and .PPC files</param>
        /// <param name="pageCount">The number of pages that must be retrieved from indexes or AOF Index class</param>
        /// <param name="isClassified">Whether the document .PPC file is classified or not.</param>
        /// <param name="idxsUI">Most recent indexes ask user for from UI</param>
        public void ProcessPageCountChanged(string dbName, int docId, int pageCount, bool isClassified, DMIndexesCollection idxsUI)
        {
            // The Inbox query control ignores page count changes here, but
            // Cypress_AfterPageCountChanged still forwards PageCountChanged to subscribers.
            return;
        }

        /// <summary>
        /// This method is called prior to the user moving a page.
        /// </summary>
        /// <param name="dbName">Database name as specified in Cypress DV - it's the MSN string</param>
        /// <param name="docId">Document ID - file name in gcX1anything.CYP and .PPC files</param>
        /// <param name="idxsUISrc">Indexes as specified by UI in the source document</param>
        public void ProcessBeforePageMoved(string dbName, int docId, DMIndexesCollection idxsUISrc)
        {
            // Ignored here, but PageMoving is still forwarded to subscribers by
            // Cypress_BeforePageMoved.
            return;
        }

        /// <summary>
        /// This method is called after the page has been successfully moved.
        /// </summary>
        /// <param name="dbName">Database name as specified in Cypress DV - it's the MSN string</param>
        /// <param name="docId">Document ID - file name in gcX1anything.CYP and .PPC files</param>
        public void ProcessAfterPageMoved(string dbName, int docId)
        {
            // Ignored here, but PageMoved is still forwarded to subscribers by
            // Cypress_AfterPageMoved.
            return;
        }

        /// <summary>
        /// Refreshes the AOX in order to properly redraw annotations.  This is called after an image 
        /// has been removed from system resources when the width is adjusted.
        /// </summary>
        public void Redraw()
        {
            int pageNumber = CypressAdapter.GetCurrPageNum();
            // Jumping to the page already shown makes the control reload it, and that reload is
            // what redraws the annotations.
            CypressAdapter.JumpToPage(pageNumber);
        }

        #region Cypress lock stuff

        public void AcquireLock(string dbName, int docId)
        {
            // dbName and docId are not passed on. The lock is requested with a fixed argument of
            // 0.
            CypressAdapter.AcquireDocLock(0);
            return;
        }

        public void ReleaseLock(string dbName, int docId)
        {
            CypressAdapter.ReleaseDocLock();
            return;
        }

        /// <summary>
        /// Determines if we can route based on current selection type.
        /// </summary>
        /// <returns></returns>
        public bool CanRoute()
        {
            // Routing is allowed only for these three selection types. UndefinedSel and every
            // other type return false.
            return (_currSelType == CypressAdapter.InboxCtrlSelectionType.SelectMultipleDocCorrespondingDocType ||
                    _currSelType == CypressAdapter.InboxCtrlSelectionType.SelectSingleDocDocTypeChange ||
                    _currSelType == CypressAdapter.InboxCtrlSelectionType.SelectSingleDocNoDocTypeChange);
        }

        #endregion

        /// <summary>
        /// Call this method to setup or remove any event listeners
        /// </summary>
        /// <param name="addEvents"></param>
        /// <remarks>This is guaranteed to work whether you pass true 10 times in a row
        /// or false 10 times in a row - eliminating duplicate events</remarks>
        public void SetupEventHandlers(bool addEvents)
        {
            // The base class handlers are added or removed first, in the same direction as this
            // adapter's own.
            BaseSetupEventHandlers(addEvents);
            if (addEvents)
            {
                CypressAdapter.OnSelectionChanged += new EventHandler<OnSelectionChangedEventArgs>(Cypress_OnSelectionChanged);
                CypressAdapter.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(Cypress_AfterDocumentChange);
                CypressAdapter.DocumentChanging += new EventHandler<DocumentChangingEventArgs>(Cypress_BeforeDocumentChange);
                CypressAdapter.PageCountChanged += new EventHandler<PageCountChangedEventArgs>(Cypress_AfterPageCountChanged);
                CypressAdapter.PageMoving += new EventHandler<PageMovingEventArgs>(Cypress_BeforePageMoved);
                CypressAdapter.PageMoved += new EventHandler<PageMovedEventArgs>(Cypress_AfterPageMoved);
                CypressAdapter.DocStatusChanged += new EventHandler<DocStatusChangedEventArgs>(Cypress_AfterDocStatusChanged);
                CypressAdapter.TicketViewChanged += new EventHandler<TicketViewChangeEventArgs>(Cypress_AfterTicketViewChange);
                CypressAdapter.PageViewChanged += new EventHandler<PageViewChangedEventArgs>(Cypress_AfterPageViewChange);
                CypressAdapter.OnSelChanged += new EventHandler<OnSelChangedEventArgs>(Cypress_OnSelChanged);
            }
            else
            {
                // Removal with a fresh delegate works because delegates compare equal by target
                // and method. Removing a handler that is not subscribed does nothing.
                CypressAdapter.OnSelectionChanged -= new EventHandler<OnSelectionChangedEventArgs>(Cypress_OnSelectionChanged);
                CypressAdapter.DocumentChanged -= new EventHandler<DocumentChangedEventArgs>(Cypress_AfterDocumentChange);
                CypressAdapter.DocumentChanging -= new EventHandler<DocumentChangingEventArgs>(Cypress_BeforeDocumentChange);
                CypressAdapter.PageCountChanged -= new EventHandler<PageCountChangedEventArgs>(Cypress_AfterPageCountChanged);
                CypressAdapter.PageMoving -= new EventHandler<PageMovingEventArgs>(Cypress_BeforePageMoved);
                CypressAdapter.PageMoved -= new EventHandler<PageMovedEventArgs>(Cypress_AfterPageMoved);
                CypressAdapter.DocStatusChanged -= new EventHandler<DocStatusChangedEventArgs>(Cypress_AfterDocStatusChanged);
                CypressAdapter.TicketViewChanged -= new EventHandler<TicketViewChangeEventArgs>(Cypress_AfterTicketViewChange);
                CypressAdapter.PageViewChanged -= new EventHandler<PageViewChangedEventArgs>(Cypress_AfterPageViewChange);
                CypressAdapter.OnSelChanged -= new EventHandler<OnSelChangedEventArgs>(Cypress_OnSelChanged);
            }
        }

        public int CurrentSelectionType
        {
            get { return (int) _currSelType; }
        }

        #region Event handlers

        private void Cypress_OnSelectionChanged(object sender, OnSelectionChangedEventArgs e)
        {
            // The selection type is stored before subscribers run, so CanRoute called from an
            // OnSelectionChanged handler already sees the new selection. This forwarder passes the
            // control's sender on, whereas the other forwarders pass this adapter.
            _currSelType = (CypressAdapter.InboxCtrlSelectionType) e.CurrentSelectionType;
            if (OnSelectionChanged != null) OnSelectionChanged(sender, e);
        }

        private void Cypress_AfterDocumentChange(object sender, DocumentChangedEventArgs e)
        {
            // Subscribers receive this adapter as sender, not the Cypress adapter.
            if (DocumentChanged != null) DocumentChanged(this, e);
        }

        private void Cypress_BeforeDocumentChange(object sender, DocumentChangingEventArgs e)
        {
            // With no subscribers, e.ReturnCode goes back unchanged. The NoError-to-Cancel rewrite
            // below applies only when at least one handler is attached, and any code other than
            // NoError is left as the handlers set it.
            if (DocumentChanging != null)
            {
                DocumentChanging(this, e);
                // Now this is where we will FORCE the document to not be stored
                // if you return -1 from the event, meaning uninitialized
                // this is the only way we can know you really want to return 
                // cancel and not continue, rather than forget to initialize
                if (CypressAdapter.CypressReturnCodes.NoError == (CypressAdapter.CypressReturnCodes)e.ReturnCode)
                    e.ReturnCode = CypressAdapter.CypressReturnCodes.Cancel;
            }
        }

        private void Cypress_AfterPageCountChanged(object sender, PageCountChangedEventArgs e)
        {
            if (PageCountChanged != null) PageCountChanged(this, e);
        }

        private void Cypress_BeforePageMoved(object sender, PageMovingEventArgs e)
        {
            if (PageMoving != null) PageMoving(this, e);
        }

        private void Cypress_AfterPageMoved(object sender, PageMovedEventArgs e)
        {
            if (PageMoved != null) PageMoved(this, e);
        }

        private void Cypress_AfterDocStatusChanged(object sender, DocStatusChangedEventArgs e)
        {
            if (DocStatusChanged != null) DocStatusChanged(this, e);
        }

        private void Cypress_AfterTicketViewChange(object sender, TicketViewChangeEventArgs e)
        {
            if (TicketViewChanged != null) TicketViewChanged(this, e);
        }

        private void Cypress_AfterPageViewChange(object sender, PageViewChangedEventArgs e)
        {
            if (PageViewChanged != null) PageViewChanged(this, e);
        }
        private void Cypress_OnSelChanged(object sender, OnSelChangedEventArgs e)
        {
            if (OnSelChanged != null) OnSelChanged(this, e);
        }

        #endregion
    }
}
