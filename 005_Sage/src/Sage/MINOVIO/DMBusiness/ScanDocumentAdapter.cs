using System;
using Sage.LS1.Messaging;
using Sage.LS1.Messaging.Interfaces;
using Sage.LS1.ServiceHost.Interfaces;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMSecurityManager;
using Sage.MINOVIO.CypressUIAdapters;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Scanning implementation of IDocumentAdapter. It forwards Cypress batch events and keeps page
	/// count and page move state between paired events.
	/// </summary>
	public class ScanDocumentAdapter : DocumentAdapterBase, IDocumentAdapter
	{
		public event System.EventHandler<DocumentChangingEventArgs>		DocumentChanging;
		public event System.EventHandler<DocumentChangedEventArgs>		DocumentChanged;
		public event System.EventHandler<OnSelectionChangedEventArgs>	OnSelectionChanged;
		public event System.EventHandler<PageCountChangedEventArgs>		PageCountChanged;
		public event System.EventHandler<PageMovingEventArgs>			PageMoving;
		public event System.EventHandler<PageMovedEventArgs>			PageMoved;
		public event System.EventHandler<DocStatusChangedEventArgs>		DocStatusChanged;
		public event System.EventHandler<TicketViewChangeEventArgs>		TicketViewChanged;
		public event System.EventHandler<PageViewChangedEventArgs>		PageViewChanged;
		public event System.EventHandler<OnSelChangedEventArgs>			OnSelChanged;

		/// <summary>
		/// -1 means no page count event has been seen yet. The first event after construction moves
		/// -1 into _oldPageCount, so it is never treated as an added page.
		/// </summary>
		private int _newPageCount = -1;
		private int _oldPageCount = -1;
		private int _lastKnownBatchIDInPageCountChange = -1;
		
		private CypressAdapter.ScanTreeItemType _treeItemType				= CypressAdapter.ScanTreeItemType.eUnknown;

		private DMIndexesCollection _idxsDVSrcBatch;
		private DMIndexesCollection _idxsDVSrcBatchFinal; 

		//-----------------------------------------------------------------------
		#region Constructor/Destructor
		public ScanDocumentAdapter(CypressAdapter ocxAdapter, DocumentTypeList docTypes) : base(ocxAdapter, docTypes)
		{
			// The base constructor has already run with these arguments before these checks.
			Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(ocxAdapter, "ocxAdapter", "ScanDocumentAdapter.ScanDocumentAdapter");
			Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "ScanDocumentAdapter.ScanDocumentAdapter");
		}
		#endregion

		//-----------------------------------------------------------------------
		#region Public Members

		//-----------------------------------------------------------------------
		#region	IDocumentAdapter Members and Definitions

		public DMDocument.SaveReturnVals Save(string dvName, int docId, DMIndexesCollection idxs)
		{
			// The result becomes SucceededAndNeedsRefresh only when the title index was renamed.
			DMDocument.SaveReturnVals retvals = DMDocument.SaveReturnVals.Succeeded;

			// Read All Indexes from DV (Don't bring CABs that hasn't been unpacked yet)
			DMIndexesCollection idxsDV = GetIndexesFromDV (dvName, docId);

			// Remove from DV all indexes that are present in Batch (Application decides which
			// one to set, no need to copy all indexes from DV contents)
			CypressAdapter.ClearAllIndexes (dvName, docId, idxsDV);

			// Now save Properties into DV
			if (idxs != null)
			{
				// Rename Batch Name
				if (UpdateBatchName(idxs))
					retvals = DMDocument.SaveReturnVals.SucceededAndNeedsRefresh;

				// Set the index values that are available
				CypressAdapter.SetBatchIndexes(dvName, docId, idxs);
			}

			return retvals;
		}

		/// <summary>
		/// Clear the indexes from the KV file.
		/// </summary>
		/// <param name="dvName">DV side DBChain.</param>
		public void ClearDocumentIndexesFromDV(string dvName, int docId)
		{
			// Read All Indexes from DV (Don't bring CABs that hasn't been unpacked yet)
			DMIndexesCollection idxsDV = GetIndexesFromDV (dvName, docId);

			// Remove from DV all indexes that are present in Batch (Application decides which
			// one to set, no need to copy all indexes from DV contents)
			CypressAdapter.ClearAllIndexes (dvName, docId, idxsDV);
		}

		/// <summary>
		/// Retrieves indexes from selected Docuemnt.
		/// </summary>
		/// <returns>An IndexesCollection object containing all properties of the selected document</returns>
		public DMIndexesCollection GetIndexesFromDV(string dvName, int docId)
		{
			// Any exception becomes null. Callers treat null as a batch without indexes, for
			// example by clearing stamps after a page move.
			try
			{
				return CypressAdapter.GetBatchIndexes (dvName, docId);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		/// <summary>
		/// Gets active Document for the module
		/// </summary>
		/// <returns>The Document Id, 0 if no document available</returns>
		public int GetActiveDocument()
		{
			int docId = 0;

			try
			{
				string dbName;
				// Only the batch id is used; the database name is discarded.
				docId = CypressAdapter.GetActiveBatch (out dbName);
			}
			catch (DMCypressAdapterException e)
			{
				// eNOT_AVAILABLE maps to 0, meaning no document. Every other adapter error
				// propagates.
				if (e.ErrorCode == CypressAdapter.CypressReturnCodes.eNOT_AVAILABLE)
					docId = 0;
				else
					throw e;
			}			
			return docId;
		}
		
		/// <summary>
		/// Sets the active Document. Scanning does nothing here.
		/// </summary>
		/// <param name="docId">Document Id</param>
		public void SetActiveDocument (int docId)
		{
			// Do Nothing Here
		}

		/// <summary>
		/// Used to determine the number of selected items. This is only here for consistency
		/// with the Search module.  Scanning doesn't have selections, but this allows the 
		/// Scanning application to appear to behave like the other DM modules.
		/// </summary>
		/// <returns>
		/// 0 if there are no documents in the tree, 1 if there are documents in the tree.  
		/// This is used for <see cref="DMMenuManager.EnableShortcutsAndMenus"/>.
		/// </returns>
		public int NumDocumentsSelected()
		{
			// This can throw for adapter errors other than eNOT_AVAILABLE, because
			// GetActiveDocument rethrows them.
			if (GetActiveDocument() != 0)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// Scanning has a single active batch, so docIndex does not affect the result.
		/// </summary>
		public int GetSelectedDocument(int docIndex)
		{
			return GetActiveDocument();
		}

		/// <summary>Sets the security information for a legacy document</summary>
		/// <param name="dvName">The dvName.</param>
		/// <param name="docId">The Cypress level Batch id.</param>
		/// <param name="roleName">The security role name to set.</param>
		public void SetDocumentSecurityRole(string dvName, int docId, string roleName)
		{
			CypressAdapter.SetBatchSecurityRole (dvName, docId, roleName);
		}

		/// <summary>Clears the security information for a legacy document</summary>
		/// <param name="dvName">The dvName.</param>
		/// <param name="docId">The Cypress level Batch id.</param>
		/// <param name="roleName">The security role name to clear.</param>
		public void ClearDocumentSecurityRole(string dvName, int docId, string roleName)
		{
			CypressAdapter.ClearBatchSecurityRole (dvName, docId, roleName);
		}

		public void ActivateStamps(string dvName, int docId, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped)
		{
			SetStampActive(dvName, docId, StampTypes.eStampByPage, StampActiveVals.Active);
			SetStampActive(dvName, docId, StampTypes.eStampByBatch, StampActiveVals.Active);
		}

		public CypressAdapter.EventRetCodes StampActivate(DMCommon.StampTypes stampType, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped)
		{
			return CypressAdapter.EventRetCodes.eSucceeded;
		}

		/// <summary>
		/// Used to determine if the current document is valid. This means that there is an active selection
		/// in the tree.
		/// </summary>
		/// <returns>True if the document is valid (has an active selection) - False otherwise</returns>
		public bool IsDocumentValid()
		{
			try
			{
				// A document counts as valid only when the current batch has at least one page.
				// Adapter errors give false.
				return CypressAdapter.GetCurrBatchPageCnt() > 0;
			}
			catch (DMCypressAdapterException)
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the Title of the current Document selection.
		/// </summary>
		/// <returns>A string containing the Title of the current Document selection</returns>
		public string GetDocumentTitle()
		{
			return CypressAdapter.GetBatchName();
		}

		/// <summary>
		/// Sets the Title of a Document.
		/// </summary>
		/// <returns>
		/// A boolean indicating success or failure of setting the title.  False indicates the 
		/// DVName/DocID combo was not found.</returns>
		public bool SetDocumentTitle(string dvName, int docId, string docTitle)
		{
			try
			{
				CypressAdapter.SetBatchName (dvName, docId, docTitle);
				return true;
			}
			catch (DMCypressAdapterException e)
			{
				// Only eNOT_FOUND yields false. Other adapter errors propagate.
				if (e.ErrorCode == CypressAdapter.CypressReturnCodes.eNOT_FOUND)
					return false;
				else
					throw e;
			}
		}

		/// <summary>
		/// Removes all stamps from the current document.
		/// </summary>
		public void ClearStamps(string dvName, int docId)
		{
			ClearStamp(dvName, docId, StampTypes.eStampByPage);
			ClearStamp(dvName, docId, StampTypes.eStampByBatch);
		}

		/// <summary>
		/// Applies the correct stamps to the entire current document, 
		/// using the document's type.
		/// </summary>
		/// <param name="stampGenerator">The stamp generator to get timestamp and stamp name.</param>
		/// <param name="dvName">The DBChain.</param>
		/// <param name="docId">The current document's id.</param>
		/// <param name="stampId">The stamp id to be used (owner doc type/file type stamp).</param>
		/// <param name="stampType">Stamp type By Batch or By Page.</param>
		public void ApplyStampToDocument(StampGenerator stampGenerator,
			string dvName, int docId, string stampId, DMCommon.StampTypes stampType,
			bool isReceivedStamped,	bool isReviewedStamped,	bool isApprovedStamped,
			bool clearStampFirst)
		{
			ApplyStampToDocument(stampGenerator, dvName, docId, stampId, stampType,
				false, false, false, clearStampFirst, false);
		}

		/// <summary>
		/// Applies the all necessary stamps to the entire current document, included related
		/// Received, Reviewed and Approved stamps.
		/// </summary>
		/// <param name="stampGenerator">The stamp generator to get timestamp and stamp name.</param>
		/// <param name="dvName">The DBChain.</param>
		/// <param name="docId">The current document's id.</param>
		/// <param name="codingStampId">The Coding stamp id.</param>
		/// <param name="receivedStampId">The Received stamp id.</param>
		/// <param name="reviewedStampdId">The Reviewed stamp id.</param>
		/// <param name="approvedStampId">The Approved stamp id.</param>
		/// <param name="isReceivedStamped">True if the Received stamp has been used once.</param>
		/// <param name="isReviewedStamped">True if the Reviewed stamp has been used once.</param>
		/// <param name="isApprovedStamped">True if the Approved stamp has been used once.</param>
		/// <param name="clearStampsFirst">If set to True, then first clear the stamps on the document.</param>
		public void ApplyStampsToDocument(StampGenerator stampGenerator,
			string dvName, int docId, string codingStampId, string receivedStampId,
			string reviewedStampdId, string approvedStampId,
			bool isReceivedStamped, bool isReviewedStamped,	bool isApprovedStamped,
			bool clearStampsFirst)
		{
			ApplyStampsToDocument(stampGenerator, dvName, docId, codingStampId, receivedStampId, "", "",
				false, false, false, clearStampsFirst, false);
		}

		public void ApplyApprovedStampsToDocument(StampGenerator stampGenerator,
			string dvName, int docId, string codingStampId, string receivedStampId,
			string reviewedStampdId, string approvedStampId,
			bool isReceivedStamped, bool isReviewedStamped,	bool isApprovedStamped,
			bool clearStampsFirst)
		{
			ApplyStampsToDocument(stampGenerator, dvName, docId, codingStampId, receivedStampId, "", "",
				false, false, false, clearStampsFirst, false);
		}

		public void ApplyReviewedStampsToDocument(StampGenerator stampGenerator,
			string dvName, int docId, string codingStampId, string receivedStampId,
			string reviewedStampdId, string approvedStampId,
			bool isReceivedStamped, bool isReviewedStamped,	bool isApprovedStamped,
			bool clearStampsFirst)
		{
			ApplyStampsToDocument(stampGenerator, dvName, docId, codingStampId, receivedStampId, "", "",
				false, false, false, clearStampsFirst, false);
		}

		public string 
			GetReceivedStampId(bool isReceivedStamped, string oldReceivedStampId, string docTypeReceivedStampId)
		{
			return DocumentAdapterBase.GetReceivedStampIdBase(false, oldReceivedStampId, docTypeReceivedStampId);
		}

		public string 
			GetReviewedStampId(bool isReviewedStamped, string oldReviewedStampId, string docTypeReviewedStampId)
		{
			return DocumentAdapterBase.GetReviewedStampIdBase(false, oldReviewedStampId, docTypeReviewedStampId);
		}

		public string 
			GetApprovedStampId(bool isApprovedStamped, string oldApprovedStampId, string docTypeApprovedStampId)
		{
			return DocumentAdapterBase.GetApprovedStampIdBase(false, oldApprovedStampId, docTypeApprovedStampId);
		}

		/// <summary>
		/// Called in the Cypress_AfterPageCountChanged event to process the rest of the 
		/// changes as needed.  Note that if this updates the ui idxs for indexes saved
		/// on the docAcquisitionDone event, then it is returning true and needs refreshing.
		/// This responds to aCypress.IDocView_OnPageCountChanged that uses the wndwProc
		/// loop and SendMessage to make sure it is done after the data is saved so it processes
		/// the data in the correct order and waits for updates.
		/// </summary>
		/// <param name="dbName">The database of the document's changed page count</param>
		/// <param name="docId">The current document whose page count was changed</param>
		/// <param name="pageCount">The new page count</param>
		/// <param name="isClassified"> is the current event in classification?</param>
		/// <param name="idxsUI">The idxs that will be saved for the batch after
		/// its page is added</param>
		public void ProcessPageCountChanged(string dbName, 
			int docId, int pageCount, bool isClassified, DMIndexesCollection idxsUI)
		{
			// The decision uses the counts recorded by Cypress_AfterPageCountChanged, not the
			// pageCount argument, so that handler must have run for this change first.
			if (IsPageAddedToBatch(_oldPageCount, _newPageCount))
			{
				// Read All Indexes from DV (Don't bring CABs that hasn't been unpacked yet)
				DMIndexesCollection idxsDV = GetIndexesFromDV (dbName, docId);

				// With no UI or DV indexes and an old count of 0, this is the first page of a new
				// batch.
				if (idxsUI == null && idxsDV == null && _oldPageCount == 0)
				{
					// Clear out the Stamps for the first page of a new batch after it's saved so we clear any 
					// leftover stamps that aren't needed from renaming the first page temp.
					ClearStamps (dbName, docId);
				}

				// Indexes are applied only when the last recorded page count change belongs to
				// this docId.
				if (_lastKnownBatchIDInPageCountChange == docId)
					ApplyIndexesAfterPageAddedToBatch(idxsUI, isClassified, dbName, docId);
			}
		}

		public void ProcessBeforePageMoved(string dbName, int docId, DMIndexesCollection idxsUISrc)
		{
		}

		/// <summary>After a page is moved, we need to do a few things.  1st, save the destination batch's 
		/// indexes in CAB if they have changed.  If you are missing pages in the destination but it has
		/// not been saved, you need to save it first since you cannot have cabbed data that is missing 
		/// pages.  Thirdly, if the source batch's indexes changed from having indexes set in it, you need
		/// to update its KV data.  Also, clear all KV and CAB indexes and set the new ones.</summary>
		public void ProcessAfterPageMoved(string dbName, int docId)
		{
			// Switch to destination batch
			CypressAdapter.JumpToBatch (dbName, docId);

			// Now get the proper indexes from the destination (1st need to take into account
			// if any changes were made then update indexes, but if no changes then use CAB 
			// data... DV2 Triple! ==============================================================
			DMIndexesCollection idxsDestDVNew;
			// True when a final snapshot exists and either differs from the before-move snapshot
			// or no before-move snapshot was taken.
			if (SourceIndexesSavedAfterMove())
			{
                // Use saved index values for destination doc
                idxsDestDVNew = (DMIndexesCollection)_idxsDVSrcBatchFinal.Clone();
			}
			else
			{
                // Read All Indexes from DV (Don't bring CABs that hasn't been unpacked yet)
                idxsDestDVNew = GetIndexesFromDV (dbName, docId);
			}

			// This runs after JumpToBatch because UpdateBatchName reads the name of the current
			// batch. It may also overwrite TS_DM_Title in idxsDestDVNew before that collection is
			// written.
			bool blRefreshDestBatch = UpdateBatchName (idxsDestDVNew);

			// Clear indexes for both source and destination batches.
			CypressAdapter.ClearAllIndexes (dbName, docId, _idxsDVSrcBatch);
			// Both clears act on docId, the destination. The source snapshot only supplies which
			// indexes to clear.
			CypressAdapter.ClearAllIndexes (dbName, docId, idxsDestDVNew);

			// Now set indexes KV contents for destination batch, when nothing return nothing!
			if (idxsDestDVNew == null)
				ClearStamps (dbName, docId);
			else
			{
				// Need to update document type after changing indexes, so security is correct.
				CypressDocId cdDest = new CypressDocId (docId, CypressDocType.DOCUMENT);
				// The doc type comes from the indexes about to be written, not from what the batch
				// stored before.
				DMDocumentSecurity.SetDocTypeSecurity(cdDest, DMDocumentHelper.GetDocTypeIdFromIndexes(idxsDestDVNew, DocumentTypes), 
					dbName, DocumentTypes.DocTypeCollection, false, false);

				CypressAdapter.SetBatchIndexes (dbName, docId, idxsDestDVNew);
			}

			if (blRefreshDestBatch && DocumentChanged != null)
			{
				DocumentChangedEventArgs args = new DocumentChangedEventArgs(dbName, docId, true);
				DocumentChanged(this, args);
			}

			// Both snapshots are dropped so that the next move cannot reuse them. They stay null
			// until the next PageMoving or BatchChanging event captures them again.
			_idxsDVSrcBatch = null;
			_idxsDVSrcBatchFinal = null;
		}

		public void Redraw()
		{
			// Jumps to the page already shown, so the position does not change.
			int currPageNum = CypressAdapter.GetCurrLogicalPageNum ();
			CypressAdapter.JumpToPage (currPageNum);
		}

		public void AcquireLock(string dbName, int docId)
		{
// Lock the DV Batch
			CypressAdapter.AcquireBatchLock (dbName, docId, 0, 0);
		}

		public void ReleaseLock(string dbName, int docId)
		{
// Unlock the DV Batch
			CypressAdapter.ReleaseBatchLock (dbName, docId);
		}

		public bool CanRoute()
		{
			// Only cover pages and dispatched batches, routing or not, can be routed.
			return _treeItemType == CypressAdapter.ScanTreeItemType.eCoverPage ||
				_treeItemType == CypressAdapter.ScanTreeItemType.eDispatchedBatch ||
				_treeItemType == CypressAdapter.ScanTreeItemType.eDispatchedRoutingBatch;
		}

		/// <summary>
		/// Removal works with fresh delegates because delegates to the same method and target
		/// compare equal. Calling this twice with true subscribes every handler twice.
		/// </summary>
		public void SetupEventHandlers(bool addEvents)
		{
			BaseSetupEventHandlers(addEvents);

			if(addEvents)
			{
				CypressAdapter.OnSelectionChanged					+= new EventHandler<OnSelectionChangedEventArgs>(Cypress_OnSelectionChanged);
				CypressAdapter.BatchChanged							+= new EventHandler<BatchChangedEventArgs>(Cypress_AfterBatchChange);
				CypressAdapter.BatchChanging						+= new EventHandler<BatchChangingEventArgs>(Cypress_BeforeBatchChange);
				CypressAdapter.PageCountChanged						+= new EventHandler<PageCountChangedEventArgs>(Cypress_AfterPageCountChanged);
				CypressAdapter.PageMoving							+= new EventHandler<PageMovingEventArgs>(Cypress_BeforePageMoved);
				CypressAdapter.PageMoved							+= new EventHandler<PageMovedEventArgs>(Cypress_AfterPageMoved);
				CypressAdapter.DocStatusChanged						+= new EventHandler<DocStatusChangedEventArgs>(Cypress_AfterDocStatusChanged);
				CypressAdapter.PageViewChanged						+= new EventHandler<PageViewChangedEventArgs>(Cypress_AfterPageViewChange);
				CypressAdapter.TicketViewChanged					+= new EventHandler<TicketViewChangeEventArgs>(Cypress_AfterTicketViewChange); 
				CypressAdapter.OnSelChanged							+= new EventHandler<OnSelChangedEventArgs>(Cypress_OnSelChanged);
			}
			else
			{
				CypressAdapter.OnSelectionChanged					-= new EventHandler<OnSelectionChangedEventArgs>(Cypress_OnSelectionChanged);
				CypressAdapter.BatchChanged							-= new EventHandler<BatchChangedEventArgs>(Cypress_AfterBatchChange);
				CypressAdapter.BatchChanging						-= new EventHandler<BatchChangingEventArgs>(Cypress_BeforeBatchChange);
				CypressAdapter.PageCountChanged					-= new EventHandler<PageCountChangedEventArgs>(Cypress_AfterPageCountChanged);
				CypressAdapter.PageMoving							-= new EventHandler<PageMovingEventArgs>(Cypress_BeforePageMoved);
				CypressAdapter.PageMoved							-= new EventHandler<PageMovedEventArgs>(Cypress_AfterPageMoved);
				CypressAdapter.DocStatusChanged						-= new EventHandler<DocStatusChangedEventArgs>(Cypress_AfterDocStatusChanged);
				CypressAdapter.PageViewChanged						-= new EventHandler<PageViewChangedEventArgs>(Cypress_AfterPageViewChange);
				CypressAdapter.TicketViewChanged					-= new EventHandler<TicketViewChangeEventArgs>(Cypress_AfterTicketViewChange);
				CypressAdapter.OnSelChanged							-= new EventHandler<OnSelChangedEventArgs>(Cypress_OnSelChanged);
			}
		}

		public int CurrentSelectionType
		{
			// This stays eUnknown until the first OnSelChanged event.
			get {return (int) _treeItemType;}
		}

		#endregion

		//-----------------------------------------------------------------------
		#region Private Members

		private void ApplyIndexesAfterPageAddedToBatch(
			DMIndexesCollection idxsUI, bool isClassified, string dbName, int docId)
		{
			CypressAdapter.JumpToBatch(dbName, docId); // Make sure we are in the current batch, since document view can change...

			if (idxsUI != null)
			{
				// Indexes are reapplied only for a classified event; otherwise the batch keeps
				// what is stored.
				if (isClassified)
				{
					//you have to clear all of the indexes before
					//you can re-apply them.
					CypressAdapter.ClearAllIndexes(dbName, docId, idxsUI);
					CypressAdapter.	SetBatchIndexes(dbName, docId, idxsUI);
				}
			}
		}

		/// <summary>
		/// Copies the current batch name into TS_DM_Title and returns true when they differed. A
		/// missing title counts as "", so with no title and a batch named "Batch1", the title is
		/// set and true is returned. A null collection always returns false.
		/// </summary>
		private bool UpdateBatchName(DMIndexesCollection destIdxs)
		{
			string oldBatchName = "";
			
			if (destIdxs != null)
			{
				object oTitle = destIdxs.GetSingleValue("TS_DM_Title");

				if (oTitle != null)
					oldBatchName = oTitle.ToString();
			}

			// GetBatchName reads the current batch, not a given docId, so callers must already be
			// positioned on the right batch.
			String newBatchName = CypressAdapter.GetBatchName ();

			// Rename Batch Name to Title
			if (oldBatchName != newBatchName && destIdxs != null)
			{
				destIdxs["TS_DM_Title"] = newBatchName;
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only if a previous count exists and the count grew. For example, 0 to 1 is true, 3
		/// to 2 is false, and -1 to 1 is false.
		/// </summary>
		private static bool IsPageAddedToBatch(int oldPageCount, int newPageCount)
		{
			// Do we have a batch to send off the changed indexes normal to set? 
			return oldPageCount != -1 && newPageCount > oldPageCount;
		}

		private bool SourceIndexesSavedAfterMove()
		{
			return (_idxsDVSrcBatchFinal != null) && 
				((_idxsDVSrcBatch != null && !_idxsDVSrcBatch.IndexesAreEqual(_idxsDVSrcBatchFinal)) || 
				 (_idxsDVSrcBatch == null && _idxsDVSrcBatchFinal != null));
		}

		#endregion

		//-----------------------------------------------------------------------
		#region Event Handlers

		private void Cypress_AfterBatchChange(object sender, BatchChangedEventArgs e)
		{
			if (DocumentChanged != null)
			{
				// The id comes from GetActiveDocument rather than the event, so this handler can
				// throw if that lookup fails with anything but eNOT_AVAILABLE.
				DocumentChangedEventArgs args = new DocumentChangedEventArgs(e.DBName, GetActiveDocument(), false, e.QueueName);

				DocumentChanged(this, args);
			}
		}

		private void Cypress_BeforeBatchChange(object sender, BatchChangingEventArgs e)
		{
			// The final destination snapshot is taken only when someone subscribes to
			// DocumentChanging. With no subscribers, _idxsDVSrcBatchFinal keeps whatever it held
			// before.
			if (DocumentChanging != null)
			{
				// Send batch changing event to whoever is listening - and catch return code.
				// Indicate whether or not the batch change can be cancelled
				DocumentChangingEventArgs args = new DocumentChangingEventArgs(e.DBName, GetActiveDocument(), e.CanCancel, e.ReturnCode);

				DocumentChanging(this, args);

				// On eERROR the snapshot is skipped, and the event source is told the change
				// succeeded.
				if ((CypressAdapter.CypressReturnCodes) args.ReturnCode == CypressAdapter.CypressReturnCodes.eERROR)
				{
					e.ReturnCode = CypressAdapter.CypressReturnCodes.eSUCCESS;
					// Let VD act as if nothing's happening...
					return;
				}
				// Get the batch indexes from the current destination batch
				_idxsDVSrcBatchFinal = GetIndexesFromDV (e.DBName, e.BatchId);

				// The listener's return code goes back to the event source.
				e.ReturnCode = args.ReturnCode;
			}
		}

		private void Cypress_OnSelectionChanged(object sender, OnSelectionChangedEventArgs e)
		{
			// The original sender is forwarded here, while the other handlers pass this adapter.
			if (OnSelectionChanged != null)
				OnSelectionChanged(sender, e);
		}

		private void Cypress_AfterPageCountChanged(object sender, PageCountChangedEventArgs e)
		{
			// The shift must come before storing the new count, or both fields would hold the same
			// value.
			_oldPageCount = _newPageCount;
			_newPageCount = e.PageCount;
			if(PageCountChanged != null)
			{
				PageCountChanged(this, e);
			}

			// This is set only after PageCountChanged subscribers run, so during that event it
			// still holds the batch of the previous change. The check in ProcessPageCountChanged
			// therefore passes only when two consecutive changes hit the same batch. For example,
			// two adds on batch 7 apply indexes on the second add.
			_lastKnownBatchIDInPageCountChange = e.BatchId;
		}

		private void Cypress_BeforePageMoved(object sender, PageMovingEventArgs e)
		{
			// Store source DV's batch indexes
			_idxsDVSrcBatch = GetIndexesFromDV (e.DBName, e.BatchId);

			if (PageMoving != null)
				PageMoving(this, e);
		}

		private void Cypress_AfterPageMoved(object sender, PageMovedEventArgs e)
		{
			// Indexes are rewritten before PageMoved subscribers run, so they see the updated
			// batch and cleared snapshots.
			ProcessAfterPageMoved (e.DBName, e.BatchId);
			if(PageMoved != null)
				PageMoved(this, e);
		}

		private void Cypress_AfterDocStatusChanged(object sender, DocStatusChangedEventArgs e)
		{
			if(DocStatusChanged != null)
				DocStatusChanged(this, e);
		}

		private void Cypress_AfterPageViewChange(object sender, PageViewChangedEventArgs e)
		{
			if(PageViewChanged != null)
				PageViewChanged(this, e);
		}

		private void Cypress_AfterTicketViewChange(object sender, TicketViewChangeEventArgs e)
		{
			if(TicketViewChanged != null)
				TicketViewChanged(this, e);		
		}

		private void Cypress_OnSelChanged(object sender, OnSelChangedEventArgs e)
		{
			// The type is stored before notifying, so CanRoute and CurrentSelectionType already
			// reflect the new selection inside subscribers.
			_treeItemType = e.ItemType;
			if(OnSelChanged != null)
				OnSelChanged(this, e);
		}

		#endregion

		#endregion
	}
}
