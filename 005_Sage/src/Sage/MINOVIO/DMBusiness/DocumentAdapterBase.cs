using System;
using System.Resources;
using System.Windows.Forms;


using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMCommon.Config;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;
using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Summary description for DocumentAdapterbase.
	/// </summary>
    public class DocumentAdapterBase	
	{
		/// <summary>
		/// Set only by the public constructor and never null-checked. Every stamp operation
		/// dereferences it.
		/// </summary>
		private CypressAdapter			_cypressAdapter;	// OCX adapter object.
		private DocumentTypeList		_docTypes;			// Doc types.		

		/// <summary>
		/// These events are re-raised with this adapter as sender. They fire only after
		/// BaseSetupEventHandlers(true) has run.
		/// </summary>
		public event EventHandler<OnStampActivatedEventArgs>			OnStampActivate;
		public event EventHandler<OnInactiveStampDblClickedEventArgs>	OnInactiveStampDblClicked; 
		public event EventHandler<OnInactiveStampClickedEventArgs>		OnInactiveStampClicked; 
		public event EventHandler<OnStampAllowedEventArgs>				OnStampAllowed;

        #region Constructors and Destructor

        /// <summary>
        /// Default Constructor for the DocumentAdapterBase
        /// </summary>
		private DocumentAdapterBase()
		{
		}
        /// <summary>
        /// The primary DocumentAdapterBase constructor
        /// </summary>
        /// <param name="ocxAdapter">The OCX Adapter</param>
        /// <param name="docTypes">The list of Document Types</param>
        public DocumentAdapterBase(CypressAdapter ocxAdapter, DocumentTypeList docTypes)
		{			
			// The arguments are stored as given. A null adapter fails on the first stamp call, not
			// here.
			_cypressAdapter = ocxAdapter;
			_docTypes = docTypes;
		}
		#endregion

		#region Cypress adapter

        /// <summary>
        /// Gets the Cypress adapter
        /// </summary>
		public CypressAdapter CypressAdapter
		{
			get
			{
				return _cypressAdapter;
			}
		}
		#endregion
	
		#region Generating Stamps

        /// <summary>
        /// Gets Document Type List associated with the document adapter
        /// </summary>
		public DocumentTypeList DocumentTypes
		{
			get
			{
				return _docTypes;
			}
		}
		#endregion

		#region Stamps Operations

        /// <summary>
        /// Return true if the the provided stamp type exists on the document referenced
        /// by the given doc view and doc ID.
        /// </summary>
        /// <param name="dvName">The name of the Doc View</param>
        /// <param name="docId">The ID of the document</param>
        /// <param name="stampType">The stamp type to be applied</param>
        /// <returns></returns>
		public bool StampExists(string dvName, int docId, StampTypes stampType)
		{	
			// Any exception from the adapter is reported as "no stamp", so callers skip the stamp
			// rather than fail.
			try
			{
				return _cypressAdapter.StampExists(dvName, docId, stampType);
			}
			catch(Exception)
			{
				return false;
			}

		}// StampExists

        /// <summary>
        /// Deactivate the stamps on the provided document
        /// </summary>
        /// <param name="dvName">The name of the Doc View</param>
        /// <param name="docId">The document ID</param>
		public void DeActivateStamps(string dvName, int docId)
		{		
			// Deactivate the coding, received, reviewed, and approved stamps.
            SetStampActive(dvName, docId, StampTypes.Coding, StampActiveVals.FALSE);
            // Each call skips a stamp the document does not have, so a partially stamped document
            // deactivates without error.
            SetStampActive(dvName, docId, StampTypes.Received, StampActiveVals.FALSE);
            SetStampActive(dvName, docId, StampTypes.Reviewed, StampActiveVals.FALSE);
            SetStampActive(dvName, docId, StampTypes.Approved, StampActiveVals.FALSE);
		}// DeActivateStamps

        /// <summary>
        /// Apply the provided stamp to a document
        /// </summary>
        /// <param name="stampGenerator">The stamp generator</param>
        /// <param name="dvName">The DocView</param>
        /// <param name="docId">The document ID</param>
        /// <param name="stampId">The stamp ID</param>
        /// <param name="stampType">The stamp Type</param>
        /// <param name="clearStampFirst">Flag to clear out stamps</param>
		protected void ApplyStamp(StampGenerator stampGenerator, string dvName, int docId, string stampId, StampTypes stampType, bool clearStampFirst)
		{
			// stampId must be non-null, since Length is read below. An empty string is allowed and
			// means "no new stamp".
			ArgumentValidator.ValidateNonNullReference(stampId, "stampId", "DocumentAdapterBase.ApplyStamp");

			// See if we need to clear the stamp first.
			if (clearStampFirst)
			{				
				// The clear runs before the empty-ID and null-generator checks. With
				// clearStampFirst set, the old stamp is removed even when no new one is generated.
				ClearStamp(dvName, docId, stampType);
			}						
		
			// An empty stampId or a null generator writes nothing. A null stampId was already
			// rejected above, before Length is read.
			if(stampId.Length > 0 && stampGenerator != null)
			{
				// Generate the stamp and set it in the Cypress control.
				byte[] stamp =  stampGenerator.GenerateStamp(stampId, true, null, string.Empty);
				// The generated bytes replace any stamp of this type on the document and are drawn
				// with transparency on.
				_cypressAdapter.SetStamp(dvName, docId, stampType, TransparencyVals.ON, stamp, null);		
			}			
		}// ApplyStamp
        /// <summary>
        /// Sets a stamp as active and visible to Doc Shell users
        /// </summary>
        /// <param name="dvName">The Doc View</param>
        /// <param name="docId">The document ID</param>
        /// <param name="stampType">The stamp type</param>
        /// <param name="setActive">Set active value</param>
        /// <returns></returns>
		protected bool SetStampActive(string dvName, int docId, StampTypes stampType, StampActiveVals setActive)
		{
			// The active flag is only changed on a stamp that is reported present. A lookup error
			// counts as absent, because StampExists swallows it.
			if(StampExists(dvName, docId, stampType))
			{
				_cypressAdapter.SetStampActive(dvName, docId, stampType, setActive);
				return true;
			}
			else if (_cypressAdapter.IsScanDocNativeFile())
			{
				// Native file just added in OCX, can't check if the stamp exsits yet.
				// Client is going to commit and ask to save the native file.
				return true;
			}			
			else
			{
				return false;
			}
		}// SetStampActive

        /// <summary>
        /// Clear a stamp of the provided type on the doc we just got from the server
        /// </summary>
        /// <param name="dvName">The Doc Shell DVName</param>
        /// <param name="docId">The Document ID</param>
        /// <param name="stampType">The type of stamp to clear</param>
        protected void ClearStamp(string dvName, int docId, StampTypes stampType)
		{
			// Clear the stamp if it exists.
			if(StampExists(dvName, docId, stampType))
			{	
				// Exceptions from the clear itself are not caught here, unlike the existence
				// check.
				_cypressAdapter.ClearStamp(dvName, docId, stampType);				
			}
		}//ClearStamp


        /// <summary>
        /// Apply the provided stamp activation setting stamps for the provided doc if applicable.
        /// </summary>
        /// <param name="stampGenerator">A reference to the StampGenerator</param>
        /// <param name="dvName">The DocShell name</param>
        /// <param name="docId">The document ID</param>
        /// <param name="stampId">The stamp ID</param>
        /// <param name="stampType">The document stamp type</param>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="clearStampFirst">Flag to toggle if you want to clear the stamps out first</param>
        /// <param name="needToJump">Flag to toggle if jumping to page one is necessary</param>
        protected void ApplyStampToDocument(StampGenerator stampGenerator, 
									string dvName, 
									int docId, 
									string stampId,
									StampTypes stampType,
									bool isReceivedStamped,
									bool isReviewedStamped,
									bool isApprovedStamped,
									bool clearStampFirst, 
                                    bool needToJump)
        {
			// Page numbers start at 1. A value of 0 or less means no page is loaded, and then
			// nothing is stamped or cleared at all.
			int currPageNum = _cypressAdapter.GetCurrPageNum();
			if (currPageNum > 0)
			{
                // Stamps are applied while viewing page 1. A caller already on page 1, or passing
                // needToJump false, causes no jump. For example, on page 3 with needToJump: jump
                // to 1, stamp, jump back to 3.
                if(needToJump && currPageNum != 1)
                {
                    _cypressAdapter.JumpToPage(1);
                }

				// This resolves to the private nine-argument overload, which does the per-type
				// apply/activate/clear work.
				ApplyStampToDocument(stampGenerator, dvName, docId, stampId, stampType, isReceivedStamped, isReviewedStamped, isApprovedStamped, clearStampFirst);

                // The page is restored only if it was changed above. That is the same condition as
                // the first jump, so the viewer ends on the page it started on.
                if(currPageNum != 1)
                {
                    if (needToJump)
                    {
                        _cypressAdapter.JumpToPage(currPageNum);
                    }
                }
			}
		}// ApplyStampToDocument

        /// <summary>
        /// Apply the stamps to the doc (coding, received)
        /// </summary>
        /// <param name="stampGenerator">A reference to the StampGenerator</param>
        /// <param name="dvName">The DocShell name</param>
        /// <param name="docId">The document ID</param>
        /// <param name="codingStampId">The coding stamp ID</param>
        /// <param name="receivedStampId">The received stamp ID</param>
        /// <param name="reviewedStampId">The reviewed stamp ID</param>
        /// <param name="approvedStampId">The approved stamp ID</param>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="clearStampsFirst">Flag to toggle if you want to clear the stamps out first</param>
        /// <param name="needToJump">Flag to toggle if jumping to page one is necessary</param>
        protected void ApplyStampsToDocument(StampGenerator stampGenerator, 
								   string dvName, 
								   int docId, 
                                   string codingStampId,
                                   string receivedStampId,
                                   string reviewedStampId,
                                   string approvedStampId,
								   bool isReceivedStamped,
								   bool isReviewedStamped,
								   bool isApprovedStamped,
								   bool clearStampsFirst, 
                                   bool needToJump)
        {
			// Same page handling as the single-stamp overload. Coding is applied before Received.
			// A failure in the first call leaves the viewer on page 1.
			int currPageNum = _cypressAdapter.GetCurrPageNum();
			if (currPageNum > 0 )
			{
				// Don't do uneccessary jumps.  
				// This method is called for each page we give out with the results of a grab doc or flip doc! 
				if(needToJump && currPageNum != 1)
				{
					_cypressAdapter.JumpToPage(1);
				}

                // Apply the coding stamp
                ApplyStampToDocument(stampGenerator, dvName, docId, codingStampId, StampTypes.Coding, isReceivedStamped, isReviewedStamped, isApprovedStamped, clearStampsFirst);

				// Apply the received stamp.
                ApplyStampToDocument(stampGenerator, dvName, docId, receivedStampId, StampTypes.Received, isReceivedStamped, isReviewedStamped, isApprovedStamped, clearStampsFirst);

                // Returns to the caller's page only when the jump to page 1 actually happened.
                if (currPageNum != 1)
                {
                    if (needToJump)
                    {
                        // Jump back to the accessed page for the doc.
                        _cypressAdapter.JumpToPage(currPageNum);
                    }
				}
			}
		}// ApplyStampsToDocument

        /// <summary>
        /// Apply the Approved stamp to the doc
        /// </summary>
        /// <param name="stampGenerator">A reference to the StampGenerator</param>
        /// <param name="dvName">The DocShell name</param>
        /// <param name="docId">The document ID</param>
        /// <param name="codingStampId">The coding stamp ID</param>
        /// <param name="receivedStampId">The received stamp ID</param>
        /// <param name="reviewedStampId">The reviewed stamp ID</param>
        /// <param name="approvedStampId">The approved stamp ID</param>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="clearStampsFirst">Flag to toggle if you want to clear the stamps out first</param>
        /// <param name="needToJump">Flag to toggle if jumping to page one is necessary</param>
        protected void ApplyApprovedStampsToDocument(StampGenerator stampGenerator,
                                string dvName,
                                int docId,
                                string codingStampId,
                                string receivedStampId,
                                string reviewedStampId,
                                string approvedStampId,
                                bool isReceivedStamped,
                                bool isReviewedStamped,
                                bool isApprovedStamped,
                                bool clearStampsFirst,
                                bool needToJump)
        {
            // Same page handling as ApplyStampsToDocument, but only the Approved stamp is applied.
            int currPageNum = _cypressAdapter.GetCurrPageNum();
            if (currPageNum > 0)
            {
                // Don't do uneccessary jumps.  
                // This method is called for each page we give out with the results of a grab doc or flip doc! 
                if (needToJump && currPageNum != 1)
                {
                    _cypressAdapter.JumpToPage(1);
                }
             
                // Apply the approved stamp.
                ApplyStampToDocument(stampGenerator, dvName, docId, approvedStampId, StampTypes.Approved, isReceivedStamped, isReviewedStamped, isApprovedStamped, clearStampsFirst);

                if (currPageNum != 1)
                {
                    if (needToJump)
                    {
                        // Jump back to the accessed page for the doc.
                        _cypressAdapter.JumpToPage(currPageNum);
                    }
                }
            }
        }// ApplyApprovedStampsToDocument

        /// <summary>
        /// Apply the reviewed stamp to the doc
        /// </summary>
        /// <param name="stampGenerator">A reference to the StampGenerator</param>
        /// <param name="dvName">The DocShell name</param>
        /// <param name="docId">The document ID</param>
        /// <param name="codingStampId">The coding stamp ID</param>
        /// <param name="receivedStampId">The received stamp ID</param>
        /// <param name="reviewedStampId">The reviewed stamp ID</param>
        /// <param name="approvedStampId">The approved stamp ID</param>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="clearStampsFirst">Flag to toggle if you want to clear the stamps out first</param>
        /// <param name="needToJump">Flag to toggle if jumping to page one is necessary</param>
        protected void ApplyReviewedStampsToDocument(StampGenerator stampGenerator,
                                string dvName,
                                int docId,
                                string codingStampId,
                                string receivedStampId,
                                string reviewedStampId,
                                string approvedStampId,
                                bool isReceivedStamped,
                                bool isReviewedStamped,
                                bool isApprovedStamped,
                                bool clearStampsFirst,
                                bool needToJump)
        {
            // Same page handling as ApplyStampsToDocument, but only the Reviewed stamp is applied.
            int currPageNum = _cypressAdapter.GetCurrPageNum();
            if (currPageNum > 0)
            {
                // Don't do uneccessary jumps.  
                // This method is called for each page we give out with the results of a grab doc or flip doc! 
                if (needToJump && currPageNum != 1)
                {
                    _cypressAdapter.JumpToPage(1);
                }
                
                // Apply the reviewed stamp.
                ApplyStampToDocument(stampGenerator, dvName, docId, reviewedStampId, StampTypes.Reviewed, isReceivedStamped, isReviewedStamped, isApprovedStamped, clearStampsFirst);

                if (currPageNum != 1)
                {
                    if (needToJump)
                    {
                        // Jump back to the accessed page for the doc.
                        _cypressAdapter.JumpToPage(currPageNum);
                    }
                }
            }
        }// ApplyReviewedStampsToDocument

        /// <summary>
        /// Gets the received stamp id to use
        /// </summary>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="oldReceivedStampId">The old received stamp id</param>
        /// <param name="docTypeReceivedStampId">The document type received stamp id</param>
        /// <returns></returns>
        protected static string GetReceivedStampIdBase(bool isReceivedStamped,
												   string oldReceivedStampId, 
												   string docTypeReceivedStampId)
        {
			// The old ID must be non-null. The doc type ID is not checked and is returned as is,
			// so it may be null.
			ArgumentValidator.ValidateNonNullReference(oldReceivedStampId, "oldReceivedStampId", "DocumentAdapterBase.GetReceivedStampIdBase");
		
			// A stamp already on the document wins only when the flag is set and its old ID is
			// non-empty. For example, flag true with old ID "" falls back to the doc type ID.
			if (isReceivedStamped && oldReceivedStampId.Length > 0)
			{
				return oldReceivedStampId;
			}
			else
			{
				return docTypeReceivedStampId;
			}
		}// GetReceivedStampIdBase

        /// <summary>
        /// Gets the reviewed stamp id to use
        /// </summary>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="oldReviewedStampId">The old reviewed stamp id</param>
        /// <param name="docTypeReviewedStampId">The doc type reviewed stamp id</param>
        /// <returns></returns>
		protected static string GetReviewedStampIdBase(bool isReviewedStamped,
										  string oldReviewedStampId, 
										  string docTypeReviewedStampId)
		{
			ArgumentValidator.ValidateNonNullReference(oldReviewedStampId, "oldReviewedStampId", "DocumentAdapterBase.GetReviewedStampIdBase");
		
			// Same rule as the received ID: the flag is set and the old ID is non-empty, otherwise
			// the doc type ID is used.
			if (isReviewedStamped && oldReviewedStampId.Length > 0)
			{
				return oldReviewedStampId;
			}
			else
			{
				return docTypeReviewedStampId;
			}
		}// GetReviewedStampIdBase

        /// <summary>
        /// Gets the approved stamp id to use
        /// </summary>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="oldApprovedStampId">The old approved stampidentity.</param>
        /// <param name="docTypeApprovedStampId">The doc type approved stampIdentity</param>
        /// <returns></returns>
		protected static string GetApprovedStampIdBase(bool isApprovedStamped,
										  string oldApprovedStampId, 
										  string docTypeApprovedStampId)
		{
			ArgumentValidator.ValidateNonNullReference(oldApprovedStampId, "oldApprovedStampId", "DocumentAdapterBase.GetApprovedStampIdBase");
		
			// Same rule as the received ID: the flag is set and the old ID is non-empty, otherwise
			// the doc type ID is used.
			if (isApprovedStamped && oldApprovedStampId.Length > 0)
			{
				return oldApprovedStampId;
			}
			else
			{
				return docTypeApprovedStampId;
			}
		}// GetApprovedStampIdBase

        #endregion

        #region Event handling
        /// <summary>
        /// Base event handlers as used across any specific document adapter.
        /// </summary>
        /// <param name="addEvents">Add the base level events when true, remove them when false.</param>
        protected void BaseSetupEventHandlers(bool addEvents)
        {			
	        // Calls must be paired. Calling with true twice subscribes each handler twice, and
	        // every event is then re-raised twice.
	        if (addEvents)
	        {
				_cypressAdapter.OnStampActivate += new EventHandler<OnStampActivatedEventArgs>(Cypress_OnStampActivate);			
				_cypressAdapter.OnInactiveStampDblClicked += new EventHandler<OnInactiveStampDblClickedEventArgs>(Cypress_OnInactiveStampDblClicked);
                _cypressAdapter.OnInactiveStampClicked += new EventHandler<OnInactiveStampClickedEventArgs>(Cypress_OnInactiveStampClicked);
                _cypressAdapter.OnStampAllowed += new EventHandler<OnStampAllowedEventArgs>(Cypress_OnStampAllowed);
	        }
	        else
	        {			
				// Removing with a fresh delegate works because delegates compare equal by target
				// and method. This detaches the handlers added above.
				_cypressAdapter.OnStampActivate -= new EventHandler<OnStampActivatedEventArgs>(Cypress_OnStampActivate);
				_cypressAdapter.OnInactiveStampDblClicked -= new EventHandler<OnInactiveStampDblClickedEventArgs>(Cypress_OnInactiveStampDblClicked);
                _cypressAdapter.OnInactiveStampClicked -= new EventHandler<OnInactiveStampClickedEventArgs>(Cypress_OnInactiveStampClicked);
                _cypressAdapter.OnStampAllowed -= new EventHandler<OnStampAllowedEventArgs>(Cypress_OnStampAllowed);
	        }        
        }// BaseSetupEventHandlers 

        /// <summary>
        /// Apply the stamp to the given doc type.
        /// </summary>
        /// <param name="stampGenerator">The stamp generator</param>
        /// <param name="dvName">The doc view</param>
        /// <param name="docId">The document ID</param>
        /// <param name="stampId">The stamp ID</param>
        /// <param name="stampType">The stamp type</param>
        /// <param name="isReceivedStamped">Flag to toggle if the document is received stamped</param>
        /// <param name="isReviewedStamped">Flag to toggle if the document is reviewed stamped</param>
        /// <param name="isApprovedStamped">Flag to toggle if the document is approved stamped</param>
        /// <param name="clearStampFirst">Flag to toggle if you want to clear the stamps out first</param>
        private void ApplyStampToDocument( StampGenerator stampGenerator, 
								 string dvName, 
								 int docId, 
								 string stampId, 
                                 StampTypes stampType,
								 bool isReceivedStamped,
								 bool isReviewedStamped,
								 bool isApprovedStamped,
								 bool clearStampFirst)
		{
            // An already received-stamped document keeps its existing Received stamp: it is
            // neither regenerated, re-activated nor cleared, even when clearStampFirst is true.
            if (stampType == StampTypes.Received && isReceivedStamped && StampExists(dvName, docId, StampTypes.Received))
			{
				// The doc is already starmped and we want to keep it.  
				// We may have had to call this method to set active in the case of the pasting of a native image.
				return;
			}

			// With a stamp ID, the stamp is regenerated and then activated. With an empty ID, the
			// existing stamp is cleared when clearStampFirst is set. It is also cleared when it
			// exists and its type is Coding, or its matching received/reviewed/approved flag is
			// false.
			if (stampId.Length > 0)
			{
				ApplyStamp(stampGenerator, dvName, docId, stampId, stampType, clearStampFirst);
                // Only Coding, Approved and Reviewed stamps become active, so a Received stamp is
                // written inactive. Any other stamp type also stays inactive.
                StampActiveVals stampActiveVals = StampActiveVals.FALSE;

                // Set the stamp to active.
                if (stampType == StampTypes.Coding)
                {
                    stampActiveVals = StampActiveVals.TRUE;
                }
                else if (stampType == StampTypes.Approved)
                {
                    stampActiveVals = StampActiveVals.TRUE;
                }
                else if (stampType == StampTypes.Reviewed)
                {
                    stampActiveVals = StampActiveVals.TRUE;
                }
                
                

                // The result is ignored. A stamp that ApplyStamp did not create (null generator)
                // is simply left unactivated.
                SetStampActive(dvName, docId, stampType, stampActiveVals);
			}
            else if(clearStampFirst || 
                (stampId.Length == 0 && StampExists(dvName, docId, stampType) && 
                    (stampType == StampTypes.Coding ||
					    (stampType == StampTypes.Received && !isReceivedStamped) ||
					    (stampType == StampTypes.Reviewed && !isReviewedStamped) ||
					    (stampType == StampTypes.Approved && !isApprovedStamped))))
			{
				// Clear the stamp data
                ClearStamp(dvName, docId, stampType);
			}				
			
		}// ApplyStampToDocument

        /// <summary>
        /// Fired when a user clicks the Stamp or given hotspot on the client stamp graphic.
        /// </summary>
        /// <param name="sender">Cypress Adapter Control</param>
        /// <param name="e">Cypress Event Args</param>
		private void Cypress_OnStampActivate(object sender, OnStampActivatedEventArgs e)
		{			
			// Raised only when there are subscribers. The event args object is passed through
			// unchanged.
			if (OnStampActivate != null)
			{
				OnStampActivate(this, e);
			}
		}// Cypress_OnStampActivate

        /// <summary>
        /// Fired when a user double-clicks an inactive stamp.
        /// </summary>
        /// <param name="sender">Cypress Adapter Control</param>
        /// <param name="e">Cypress Event Args</param>
        private void Cypress_OnInactiveStampDblClicked(object sender, OnInactiveStampDblClickedEventArgs e)
		{
			// Fire the OnInactiveStampDblClicked event.
			if (OnInactiveStampDblClicked != null)
			{
				OnInactiveStampDblClicked(this, e);
			}
			// This is set after subscribers run, so it overrides any return code a subscriber
			// assigned.
			e.ReturnCode = CypressAdapter.EventRetCodes.ClientData_None;			
		}// Cypress_OnInactiveStampDblClicked

        /// <summary>
        /// Fired when a user clicks an inactive stamp.
        /// </summary>
        /// <param name="sender">Cypress Adapter Control</param>
        /// <param name="e">Cypress Event Args</param>
        private void Cypress_OnInactiveStampClicked(object sender, OnInactiveStampClickedEventArgs e)
		{
			// Fire the OnInactiveStampClicked event.
			if (OnInactiveStampClicked != null)
			{
				OnInactiveStampClicked(this, e);
			}
			// This is set after subscribers run, so it overrides any return code a subscriber
			// assigned.
			e.ReturnCode = CypressAdapter.EventRetCodes.ClientData_None;
		}// Cypress_OnInactiveStampClicked

        /// <summary>
        /// Fired when a user is allowed to stamp or annotate on the document depending on the stamp type
        /// </summary>
        /// <param name="sender">Cypress Adapter Control</param>
        /// <param name="e">Cypress Event Args</param>
        private void Cypress_OnStampAllowed(object sender, OnStampAllowedEventArgs e)
        {
            // Raised only when there are subscribers. No return code is set here, so the adapter's
            // args keep whatever the subscribers assign.
            if (OnStampAllowed != null)
            {
                OnStampAllowed(this, e);
            }
        }


        #endregion
	}
}
