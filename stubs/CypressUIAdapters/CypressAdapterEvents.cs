// Stand-in for the event arguments and the error of the Cypress control adapter (Sage.MINOVIO.CypressUIAdapters).
using System;

namespace Sage.MINOVIO.CypressUIAdapters
{
	/// <summary>An error of a Cypress control, with the control's return code.</summary>
	public class DMCypressAdapterException : Exception
	{
		public DMCypressAdapterException(CypressAdapter.CypressReturnCodes errorCode, string message)
			: base(message)
		{
			ErrorCode = errorCode;
		}

		public CypressAdapter.CypressReturnCodes ErrorCode { get; private set; }
	}

	public class DocumentChangingEventArgs : EventArgs
	{
		public DocumentChangingEventArgs(string dbName, int docId, bool canCancel, CypressAdapter.CypressReturnCodes returnCode)
		{
			DBName = dbName;
			DocId = docId;
			CanCancel = canCancel;
			ReturnCode = returnCode;
		}

		public string DBName { get; private set; }
		public int DocId { get; private set; }
		public bool CanCancel { get; private set; }
		public CypressAdapter.CypressReturnCodes ReturnCode { get; set; }
	}

	public class DocumentChangedEventArgs : EventArgs
	{
		public DocumentChangedEventArgs(string dbName, int docId, bool refresh)
			: this(dbName, docId, refresh, "")
		{
		}

		public DocumentChangedEventArgs(string dbName, int docId, bool refresh, string queueName)
		{
			DBName = dbName;
			DocId = docId;
			Refresh = refresh;
			QueueName = queueName;
		}

		public string DBName { get; private set; }
		public int DocId { get; private set; }
		public bool Refresh { get; private set; }
		public string QueueName { get; private set; }
	}

	public class OnInactiveStampDblClickedEventArgs : EventArgs
	{
		public CypressAdapter.EventRetCodes ReturnCode { get; set; }
	}

	public class OnInactiveStampClickedEventArgs : EventArgs
	{
		public CypressAdapter.EventRetCodes ReturnCode { get; set; }
	}

	public class OnSelectionChangedEventArgs : EventArgs
	{
		public OnSelectionChangedEventArgs(int selectionType)
		{
			CurrentSelectionType = selectionType;
		}

		/// <summary>A CypressAdapter.InboxCtrlSelectionType.</summary>
		public int CurrentSelectionType { get; private set; }
	}

	public class PageCountChangedEventArgs : EventArgs
	{
		public PageCountChangedEventArgs(int pageCount, int batchId)
		{
			PageCount = pageCount;
			BatchId = batchId;
		}

		public int PageCount { get; private set; }
		public int BatchId { get; private set; }
	}

	public class PageMovingEventArgs : EventArgs
	{
		public PageMovingEventArgs(string dbName, int batchId)
		{
			DBName = dbName;
			BatchId = batchId;
		}

		public string DBName { get; private set; }
		public int BatchId { get; private set; }
	}

	public class PageMovedEventArgs : EventArgs
	{
		public PageMovedEventArgs(string dbName, int batchId)
		{
			DBName = dbName;
			BatchId = batchId;
		}

		public string DBName { get; private set; }
		public int BatchId { get; private set; }
	}

	public class OnSelChangedEventArgs : EventArgs
	{
		public OnSelChangedEventArgs(CypressAdapter.ScanTreeItemType itemType)
		{
			ItemType = itemType;
		}

		public CypressAdapter.ScanTreeItemType ItemType { get; private set; }
	}

	public class BatchChangedEventArgs : EventArgs
	{
		public BatchChangedEventArgs(string dbName, string queueName)
		{
			DBName = dbName;
			QueueName = queueName;
		}

		public string DBName { get; private set; }
		public string QueueName { get; private set; }
	}

	public class BatchChangingEventArgs : EventArgs
	{
		public BatchChangingEventArgs(string dbName, int batchId, bool canCancel)
		{
			DBName = dbName;
			BatchId = batchId;
			CanCancel = canCancel;
			ReturnCode = CypressAdapter.CypressReturnCodes.NoError;
		}

		public string DBName { get; private set; }
		public int BatchId { get; private set; }
		public bool CanCancel { get; private set; }
		public CypressAdapter.CypressReturnCodes ReturnCode { get; set; }
	}

	public class OnStampActivatedEventArgs : EventArgs
	{
	}

	public class OnStampAllowedEventArgs : EventArgs
	{
	}

	public class DocStatusChangedEventArgs : EventArgs
	{
	}

	public class TicketViewChangeEventArgs : EventArgs
	{
	}

	public class PageViewChangedEventArgs : EventArgs
	{
	}
}
