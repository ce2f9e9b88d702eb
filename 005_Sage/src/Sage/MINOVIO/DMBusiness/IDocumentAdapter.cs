/*
 * Sets the contract for an adapter that sits between the business layer and a Cypress document
 * view. It raises typed events for document, stamp, selection, page, status and view changes. Most
 * methods address a document by a DV name (or db name) paired with an int document id, and this
 * pair is the key for indexes, security roles, stamps, titles and locks. Stamp work goes through a
 * StampGenerator plus stamp ids and received, reviewed and approved flags. The adapter underneath
 * is exposed through the CypressAdapter property.
 */
using System;
using Sage.MINOVIO.CypressUIAdapters;

namespace Sage.MINOVIO.DMBusiness
{
	// IDocumentAdapter

	public interface IDocumentAdapter
	{
		// Events

		event System.EventHandler<DocumentChangingEventArgs> DocumentChanging;
		/// <summary>
		/// Each event uses the generic EventHandler with its own argument type, so subscribers get
		/// typed data rather than plain EventArgs.
		/// </summary>
		event System.EventHandler<DocumentChangedEventArgs> DocumentChanged;
		event System.EventHandler<OnStampActivatedEventArgs> OnStampActivate;
		event System.EventHandler<OnInactiveStampDblClickedEventArgs> OnInactiveStampDblClicked;
		event System.EventHandler<OnInactiveStampClickedEventArgs> OnInactiveStampClicked;
		event System.EventHandler<OnStampAllowedEventArgs> OnStampAllowed;
		event System.EventHandler<OnSelectionChangedEventArgs> OnSelectionChanged;
		event System.EventHandler<PageCountChangedEventArgs> PageCountChanged;
		event System.EventHandler<PageMovingEventArgs> PageMoving;
		event System.EventHandler<PageMovedEventArgs> PageMoved;
		event System.EventHandler<DocStatusChangedEventArgs> DocStatusChanged;
		event System.EventHandler<TicketViewChangeEventArgs> TicketViewChanged;
		event System.EventHandler<PageViewChangedEventArgs> PageViewChanged;
		event System.EventHandler<OnSelChangedEventArgs> OnSelChanged;

		// Methods

		DMDocument.SaveReturnVals Save(string dvName, int docId, Sage.MINOVIO.DMCommon.DMIndexesCollection idxs);
		/// <summary>
		/// Reads the indexes stored for one document, keyed by the same DV name and document id
		/// pair that Save and ClearDocumentIndexesFromDV take.
		/// </summary>
		Sage.MINOVIO.DMCommon.DMIndexesCollection GetIndexesFromDV(string dvName, int docId);
		void ClearDocumentIndexesFromDV(string dvName, int docId);
		/// <summary>
		/// The active document is an int id, and the selection is read by position:
		/// NumDocumentsSelected gives the count, and GetSelectedDocument maps an index to a
		/// document id.
		/// </summary>
		int GetActiveDocument();
		void SetActiveDocument(int docId);
		int NumDocumentsSelected();
		int GetSelectedDocument(int docIndex);
		void SetDocumentSecurityRole(string dvName, int docId, string roleName);
		void ClearDocumentSecurityRole(string dvName, int docId, string roleName);
		/// <summary>
		/// The single-stamp form takes one stamp id and a StampTypes value, while the plural forms
		/// below take all four stamp ids with the same flags and a clear-first option.
		/// </summary>
		void ApplyStampToDocument(StampGenerator stampGenerator, string dvName, int docId, string stampId, Sage.MINOVIO.DMCommon.StampTypes stampType, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped, bool clearStampFirst);
		void ApplyStampsToDocument(StampGenerator stampGenerator, string dvName, int docId, string codingStampId, string receivedStampId, string reviewedStampId, string approvedStampId, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped, bool clearStampsFirst);
		void ApplyApprovedStampsToDocument(StampGenerator stampGenerator, string dvName, int docId, string codingStampId, string receivedStampId, string reviewedStampId, string approvedStampId, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped, bool clearStampsFirst);
		void ApplyReviewedStampsToDocument(StampGenerator stampGenerator, string dvName, int docId, string codingStampId, string receivedStampId, string reviewedStampId, string approvedStampId, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped, bool clearStampsFirst);
		void SetupEventHandlers(bool addEvents);
		void ActivateStamps(string dvName, int docId, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped);
		void DeActivateStamps(string dvName, int docId);
		/// <summary>
		/// Reports its outcome as a CypressAdapter.EventRetCodes value, which ties stamp activation
		/// to the adapter type exposed by the CypressAdapter property.
		/// </summary>
		CypressAdapter.EventRetCodes StampActivate(Sage.MINOVIO.DMCommon.StampTypes stampType, bool isReceivedStamped, bool isReviewedStamped, bool isApprovedStamped);
		void ClearStamps(string dvName, int docId);
		bool StampExists(string dvName, int docId, Sage.MINOVIO.DMCommon.StampTypes stampType);
		bool IsDocumentValid();
		string GetDocumentTitle();
		bool SetDocumentTitle(string dvName, int docId, string docTitle);
		/// <summary>
		/// Each Get...StampId method takes the stamped flag, the previously used id and the
		/// document type's id, and returns a single id string of the kind the stamp methods accept.
		/// </summary>
		string GetReceivedStampId(bool isReceivedStamped, string oldReceivedStampId, string docTypeReceivedStampId);
		string GetReviewedStampId(bool isReviewedStamped, string oldReviewedStampId, string docTypeReviewedStampId);
		string GetApprovedStampId(bool isApprovedStamped, string oldApprovedStampId, string docTypeApprovedStampId);
		/// <summary>
		/// These page methods take dbName rather than dvName, and the UI index collection is passed
		/// only to the before-move call, not to the after-move one.
		/// </summary>
		void ProcessPageCountChanged(string dbName, int docId, int pageCount, bool isClassified, Sage.MINOVIO.DMCommon.DMIndexesCollection idxsUI);
		void ProcessBeforePageMoved(string dbName, int docId, Sage.MINOVIO.DMCommon.DMIndexesCollection idxsUISrc);
		void ProcessAfterPageMoved(string dbName, int docId);
		void Redraw();
		/// <summary>
		/// AcquireLock and ReleaseLock take the same dbName and docId pair, so a release must name
		/// the same keys that were used to lock.
		/// </summary>
		void AcquireLock(string dbName, int docId);
		void ReleaseLock(string dbName, int docId);
		bool CanRoute();

		// Properties

		CypressAdapter CypressAdapter { get; }
		/// <summary>
		/// Exposed as a plain int, and the interface gives no range or meaning for its values.
		/// </summary>
		int CurrentSelectionType { get; }
	}
}
