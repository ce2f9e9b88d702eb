// Stand-in for the Cypress viewer, inbox and scan-tree ActiveX controls behind Sage.MINOVIO.CypressUIAdapters.CypressAdapter:
// the control's state (which vault, which document or batch is open and selected, the page shown) is kept in the object,
// and what the control does to documents and batches (indexes, stamps, ACL roles, locks, names) is done on the vault files
// of the DocuVault stand-in. The methods under "user actions" play what the user does in the control and raise its events.
// In the scan tree, the document calls (indexes, stamps) on the open batch's id work on that batch.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Cypress.DVA;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMCommon;
using Stubs.DocuVault;

namespace Sage.MINOVIO.CypressUIAdapters
{
	public class CypressAdapter
	{
		public enum EventRetCodes { ReturnDefault, ActiveStamp, ClientData_None, eSucceeded = ReturnDefault }
		public enum CypressControlTypes { Document, GDVADocAccessControl, DefaultDVAControl, CypressAdapter }
		public enum CypressReturnCodes { NoError, Cancel, InvalidParam, MultipleDocsNotSelected, eSUCCESS = NoError, eERROR, eNOT_AVAILABLE, eNOT_FOUND }
		public enum InboxCtrlSelectionType { UndefinedSel, SelectMultipleDocCorrespondingDocType, SelectSingleDocDocTypeChange, SelectSingleDocNoDocTypeChange }
		public enum ScanTreeItemType { eUnknown, eCoverPage, eDispatchedBatch, eDispatchedRoutingBatch }

		private readonly string _dvName, _dvServer;
		private readonly CypressControlTypes _controlType;
		private readonly CypressDVAClass _dva = new CypressDVAClass();
		private readonly List<int> _selected = new List<int>();
		private int _activeDoc, _activeBatch, _page = 1;

		public CypressAdapter(string dvName, string dvServer, CypressControlTypes controlType)
		{
			_dvName = dvName;
			_dvServer = dvServer;
			_controlType = controlType;
			_dva.Connect(dvName, dvServer);
		}

		public string DocuVault
		{
			get { return "DVName=" + _dvName + ";DVServer=" + _dvServer; }
		}

		/// <summary>The open document's title (its file name in the vault).</summary>
		public string DocumentTitle
		{
			get { return _activeDoc == 0 ? "" : Object(_dvName, _activeDoc, false).Name; }
		}

		public CypressControlTypes GetControlType()
		{
			return _controlType;
		}

		public bool StampExists(string dv, int id, StampTypes type)
		{
			return Object(dv, id, IsOpenBatch(id)).Stamps.Exists(s => s.Type == (int)type);
		}

		public void SetStamp(string dv, int id, StampTypes type, TransparencyVals transparency, byte[] bmp, byte[] data)
		{
			if (IsOpenBatch(id))
				Change(dv, id, true, o =>
				{
					o.Stamps.RemoveAll(s => s.Type == (int)type);
					o.Stamps.Add(new VaultStamp { Type = (int)type, Transparency = (int)transparency, Bitmap = bmp, Data = data });
				});
			else
				_dva.SetStamp(dv, id, (int)type, (int)transparency, 0, 0, GdiConverter.ConvertBitmapToGdi(bmp), data);
		}

		public void SetStampActive(string dv, int id, StampTypes type, StampActiveVals active)
		{
			Change(dv, id, IsOpenBatch(id), o => o.Stamps.FindAll(s => s.Type == (int)type).ForEach(s => s.Active = active == StampActiveVals.TRUE));
		}

		public void ClearStamp(string dv, int id, StampTypes type)
		{
			if (IsOpenBatch(id))
				Change(dv, id, true, o => o.Stamps.RemoveAll(s => s.Type == (int)type));
			else
				_dva.ClearStamp(dv, id, (int)type);
		}

		/// <summary>Whether the open scanned document is a native file (not an image).</summary>
		public bool IsScanDocNativeFile()
		{
			if (_activeDoc == 0)
				return false;
			string ext = Path.GetExtension(Object(_dvName, _activeDoc, false).Name).ToLowerInvariant();
			return ext != ".tif" && ext != ".tiff" && ext != ".bmp" && ext != ".jpg" && ext != ".png" && ext != "";
		}

		public int GetCurrPageNum()
		{
			return _page;
		}

		public int GetCurrLogicalPageNum()
		{
			return _page;
		}

		/// <summary>The open batch's pages (its "Pages" count, 0 when none).</summary>
		public int GetCurrBatchPageCnt()
		{
			return _activeBatch == 0 ? 0 : PageCount(Object(_dvName, _activeBatch, true));
		}

		public void JumpToPage(int page)
		{
			_page = page;
		}

		public DMIndexesCollection GetDocumentIndexes(string dv, int id)
		{
			object names, values;
			_dva.GetDocumentIndexes(dv, id, out names, out values);
			return CypressAdapterHelper.GetDMIndexesForObjects(names, values);
		}

		public void SetDocumentIndexes(string dv, int id, DMIndexesCollection idxs)
		{
			IndexNameValuePair pair = CypressAdapterHelper.GetIndexObjectsForDMIndexes(idxs);
			_dva.SetDocumentIndexes(dv, id, pair.IndexNames, pair.IndexValues);
		}

		/// <summary>Clears the given indexes from the document (all of them when none are given).</summary>
		public void ClearAllIndexes(string dv, int id, DMIndexesCollection idxs)
		{
			Change(dv, id, IsOpenBatch(id), o => o.Indexes.RemoveAll(i => idxs == null || idxs[i.Name] != null));
		}

		public int GetActiveDocument(out string dbName)
		{
			dbName = _dvName;
			return _activeDoc;
		}

		public void SetActiveDocument(int id)
		{
			Object(_dvName, id, false);
			_activeDoc = id;
			_page = 1;
			if (!_selected.Contains(id))
			{
				_selected.Clear();
				_selected.Add(id);
			}
		}

		public int NumDocumentsSelected()
		{
			return _selected.Count;
		}

		public int GetSelectedDocument(int index, out string dbName)
		{
			dbName = _dvName;
			return _selected[index];
		}

		public void SetDocumentSecurityRole(string dv, int id, string role)
		{
			ChangeAcl(dv, id, false, acl => { if (!acl.Roles.Contains(role)) acl.Roles.Add(role, new CypressRoleItem(role, dv)); });
		}

		public void ClearDocumentSecurityRole(string dv, int id, string role)
		{
			ChangeAcl(dv, id, false, acl => acl.Roles.Remove(role));
		}

		public void AcquireDocLock(int timeout)
		{
			Locked(() => _dva.AcquireDocLock(_dvName, _activeDoc, timeout));
		}

		public void ReleaseDocLock()
		{
			_dva.ReleaseDocLock(_dvName, _activeDoc);
		}

		public DMIndexesCollection GetBatchIndexes(string dv, int id)
		{
			object names, values;
			_dva.GetBatchIndexes(dv, id, 1, out names, out values);
			return CypressAdapterHelper.GetDMIndexesForObjects(names, values);
		}

		public void SetBatchIndexes(string dv, int id, DMIndexesCollection idxs)
		{
			IndexNameValuePair pair = CypressAdapterHelper.GetIndexObjectsForDMIndexes(idxs);
			_dva.SetBatchIndexes(dv, id, pair.IndexNames, pair.IndexValues);
		}

		public int GetActiveBatch(out string dbName)
		{
			dbName = _dvName;
			return _activeBatch;
		}

		public void SetBatchSecurityRole(string dv, int id, string role)
		{
			ChangeAcl(dv, id, true, acl => { if (!acl.Roles.Contains(role)) acl.Roles.Add(role, new CypressRoleItem(role, dv)); });
		}

		public void ClearBatchSecurityRole(string dv, int id, string role)
		{
			ChangeAcl(dv, id, true, acl => acl.Roles.Remove(role));
		}

		public string GetBatchName()
		{
			return _activeBatch == 0 ? "" : Object(_dvName, _activeBatch, true).Name;
		}

		public void SetBatchName(string dv, int id, string name)
		{
			Change(dv, id, true, o => o.Name = name);
		}

		public void JumpToBatch(string dv, int id)
		{
			Object(dv, id, true);
			_activeBatch = id;
			_page = 1;
		}

		public void AcquireBatchLock(string dv, int id, int timeout, int retries)
		{
			Locked(() => _dva.AcquireBatchLock(dv, id, timeout));
		}

		public void ReleaseBatchLock(string dv, int id)
		{
			_dva.ReleaseBatchLock(dv, id);
		}

		#region user actions

		/// <summary>The user opens a document: DocumentChanging (which a handler may cancel), then DocumentChanged.</summary>
		public CypressReturnCodes OpenDocument(int id)
		{
			DocumentChangingEventArgs changing = new DocumentChangingEventArgs(_dvName, _activeDoc, true, CypressReturnCodes.NoError);
			if (DocumentChanging != null)
				DocumentChanging(this, changing);
			if (changing.ReturnCode != CypressReturnCodes.NoError)
				return changing.ReturnCode;
			SetActiveDocument(id);
			if (DocumentChanged != null)
				DocumentChanged(this, new DocumentChangedEventArgs(_dvName, id, false));
			return CypressReturnCodes.NoError;
		}

		/// <summary>The user selects documents in the inbox list.</summary>
		public void SelectDocuments(InboxCtrlSelectionType selectionType, params int[] ids)
		{
			_selected.Clear();
			_selected.AddRange(ids);
			if (ids.Length > 0)
				_activeDoc = ids[0];
			if (OnSelectionChanged != null)
				OnSelectionChanged(this, new OnSelectionChangedEventArgs((int)selectionType));
		}

		/// <summary>The user clicks (or double-clicks) an inactive stamp; returns what the handlers answered.</summary>
		public EventRetCodes ClickInactiveStamp(bool doubleClick)
		{
			if (doubleClick)
			{
				OnInactiveStampDblClickedEventArgs args = new OnInactiveStampDblClickedEventArgs();
				if (OnInactiveStampDblClicked != null)
					OnInactiveStampDblClicked(this, args);
				return args.ReturnCode;
			}
			OnInactiveStampClickedEventArgs click = new OnInactiveStampClickedEventArgs();
			if (OnInactiveStampClicked != null)
				OnInactiveStampClicked(this, click);
			return click.ReturnCode;
		}

		/// <summary>The user moves to a batch in the scan tree: BatchChanging (cancellable), then BatchChanged and PageCountChanged.</summary>
		public CypressReturnCodes OpenBatch(int id, string queueName)
		{
			BatchChangingEventArgs changing = new BatchChangingEventArgs(_dvName, _activeBatch, true);
			if (BatchChanging != null)
				BatchChanging(this, changing);
			if (changing.ReturnCode != CypressReturnCodes.NoError)
				return changing.ReturnCode;
			JumpToBatch(_dvName, id);
			if (BatchChanged != null)
				BatchChanged(this, new BatchChangedEventArgs(_dvName, queueName));
			if (PageCountChanged != null)	// the control's page count becomes the opened batch's
				PageCountChanged(this, new PageCountChangedEventArgs(GetCurrBatchPageCnt(), id));
			return CypressReturnCodes.NoError;
		}

		/// <summary>The user scans pages into the open batch.</summary>
		public void AddPages(int count)
		{
			int pages = 0;
			Change(_dvName, _activeBatch, true, o =>
			{
				pages = PageCount(o) + count;
				o.MetaData = "<Pages Count=\"" + pages + "\" />";
			});
			if (PageCountChanged != null)
				PageCountChanged(this, new PageCountChangedEventArgs(pages, _activeBatch));
		}

		/// <summary>The user drags a page of the open batch into another batch: PageMoving with the source, then PageMoved with the destination.</summary>
		public void MovePage(int batchId)
		{
			Object(_dvName, batchId, true);
			if (PageCount(Object(_dvName, _activeBatch, true)) == 0)
				throw new DMCypressAdapterException(CypressReturnCodes.eERROR, "Batch " + _activeBatch + " has no page to move.");
			if (PageMoving != null)
				PageMoving(this, new PageMovingEventArgs(_dvName, _activeBatch));
			Change(_dvName, _activeBatch, true, o => o.MetaData = "<Pages Count=\"" + (PageCount(o) - 1) + "\" />");
			Change(_dvName, batchId, true, o => o.MetaData = "<Pages Count=\"" + (PageCount(o) + 1) + "\" />");
			if (PageMoved != null)
				PageMoved(this, new PageMovedEventArgs(_dvName, batchId));
		}

		#endregion

		public event EventHandler<OnStampActivatedEventArgs> OnStampActivate;
		public event EventHandler<OnInactiveStampDblClickedEventArgs> OnInactiveStampDblClicked;
		public event EventHandler<OnInactiveStampClickedEventArgs> OnInactiveStampClicked;
		public event EventHandler<OnStampAllowedEventArgs> OnStampAllowed;
		public event EventHandler<OnSelectionChangedEventArgs> OnSelectionChanged;
		public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
		public event EventHandler<DocumentChangingEventArgs> DocumentChanging;
		public event EventHandler<PageCountChangedEventArgs> PageCountChanged;
		public event EventHandler<PageMovingEventArgs> PageMoving;
		public event EventHandler<PageMovedEventArgs> PageMoved;
		public event EventHandler<DocStatusChangedEventArgs> DocStatusChanged;
		public event EventHandler<TicketViewChangeEventArgs> TicketViewChanged;
		public event EventHandler<PageViewChangedEventArgs> PageViewChanged;
		public event EventHandler<OnSelChangedEventArgs> OnSelChanged;
		public event EventHandler<BatchChangedEventArgs> BatchChanged;
		public event EventHandler<BatchChangingEventArgs> BatchChanging;

		/// <summary>Whether the id is the batch open in the scan tree.</summary>
		private bool IsOpenBatch(int id)
		{
			return id != 0 && id == _activeBatch;
		}

		private static int PageCount(VaultObject batch)
		{
			if (batch.MetaData == null || !batch.MetaData.StartsWith("<Pages"))
				return 0;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(batch.MetaData);
			return int.Parse(doc.DocumentElement.GetAttribute("Count"));
		}

		private static VaultObject Object(string dv, int id, bool isBatch)
		{
			VaultObject o = CypressVault.Read(dv).Find(id, isBatch);
			if (o == null)
				throw new DMCypressAdapterException(CypressReturnCodes.eNOT_FOUND, (isBatch ? "Batch " : "Document ") + id + " is not in " + dv + ".");
			return o;
		}

		private static void Change(string dv, int id, bool isBatch, Action<VaultObject> change)
		{
			CypressVault.Update(dv, d =>
			{
				VaultObject o = d.Find(id, isBatch);
				if (o == null)
					throw new DMCypressAdapterException(CypressReturnCodes.eNOT_FOUND, (isBatch ? "Batch " : "Document ") + id + " is not in " + dv + ".");
				change(o);
				return true;
			});
		}

		/// <summary>Acquires a lock; the control answers a lock the vault refuses with its own exception.</summary>
		private static void Locked(Action acquire)
		{
			try
			{
				acquire();
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				throw new DMCypressAdapterException(CypressReturnCodes.eERROR, e.Message);
			}
		}

		private static void ChangeAcl(string dv, int id, bool isBatch, Action<CypressSecurity> change)
		{
			Change(dv, id, isBatch, o =>
			{
				CypressSecurity acl = new CypressSecurity(o.Security);
				change(acl);
				o.Security = acl.ToXml();
			});
		}
	}
}
