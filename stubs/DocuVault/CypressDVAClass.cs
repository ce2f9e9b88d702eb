// Stand-in for the Cypress DocuVault API COM class (Cypress.DVA.CypressDVAClass, "VaultDrive"): the same calls, carried
// out on the vault files of Stubs.DocuVault.CypressVault. Calls without a vault name (DoQuery, GetBatchCount) work on the
// vault the object was connected to. Errors are COMExceptions with the DocuVault's codes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Stubs.DocuVault;

namespace Cypress.DVA
{
	public class CypressDVAClass
	{
		public const int ErrNoMetaData = -520082393;
		public const int ErrTooManyDocs = -520083185;
		public const int ErrNotFound = -520082000;
		public const int ErrLocked = -520082001;

		private readonly string _lockHolder = Guid.NewGuid().ToString("N");
		private string _connectedDV = "";

		/// <summary>Connects the object to a vault (what the DVA resource login does).</summary>
		public void Connect(string dvName, string serverName)
		{
			_connectedDV = dvName;
		}

		public string ConnectedDocuVault
		{
			get { return _connectedDV; }
		}

		/// <summary>1 to let queries find documents past their deletion time.</summary>
		public int ShowExpiredDoc { get; set; }

		public void SetMaxHits(string dv, int maxHits)
		{
			CypressVault.Update(dv, d => d.MaxHits = maxHits);
		}

		public void GetBatchListEx(string dv, out object names, out object unsubObjs)
		{
			List<object> queueNames = new List<object>(), ids = new List<object>();
			foreach (VaultObject o in CypressVault.Read(dv).Objects)
				if (o.IsBatch)
				{
					queueNames.Add(o.Queue);
					ids.Add(o.Id);
				}
			names = queueNames.ToArray();
			unsubObjs = ids.ToArray();
		}

		public void CaptureFileToDocuVault(out object docId, string file, string creator, string role, int retention, int nConvert)
		{
			byte[] content = File.ReadAllBytes(file);
			docId = CypressVault.Update(_connectedDV, d =>
			{
				VaultObject doc = new VaultObject { Id = d.NextId++, Name = Path.GetFileName(file), Created = DateTime.Now, Content = content };
				if (retention > 0)
					doc.DeletionTime = DateTime.Now.AddSeconds(retention).ToOADate();
				if (!String.IsNullOrEmpty(role))
					doc.Security = "<CypressSecurity><Role Name=\"" + System.Security.SecurityElement.Escape(role) + "\" Permissions=\"0\" /></CypressSecurity>";
				d.Objects.Add(doc);
				return doc.Id;
			});
		}

		public void SetDocumentIndexes(string dv, int id, object names, object values)
		{
			SetIndexes(dv, id, false, names, values);
		}

		public void SetBatchIndexes(string dv, int id, object names, object values)
		{
			SetIndexes(dv, id, true, names, values);
		}

		public void GetDocumentIndexes(string dv, int id, out object names, out object values)
		{
			GetIndexes(dv, id, false, out names, out values);
		}

		public void GetBatchIndexes(string dv, int id, int flag, out object names, out object values)
		{
			GetIndexes(dv, id, true, out names, out values);
		}

		public void ClearDocumentIndex(string dv, int id, string name, object value)
		{
			ClearIndex(dv, id, false, name, value);
		}

		public void ClearBatchIndex(string dv, int id, string name, object value)
		{
			ClearIndex(dv, id, true, name, value);
		}

		public void SetStamp(string dv, int id, int stampType, int transparency, float x, float y, object gdi, byte[] data)
		{
			byte[] bmp = null;
			Image image = gdi as Image;
			if (image != null)
				using (MemoryStream stream = new MemoryStream())
				{
					image.Save(stream, ImageFormat.Bmp);
					bmp = stream.ToArray();
				}
			Change(dv, id, false, o =>
			{
				o.Stamps.RemoveAll(s => s.Type == stampType);
				o.Stamps.Add(new VaultStamp { Type = stampType, Transparency = transparency, X = x, Y = y, Bitmap = bmp, Data = data });
			});
		}

		public void GetStamp(string dv, int id, int stampType, out object bmp, out object data)
		{
			VaultStamp stamp = Get(CypressVault.Read(dv), dv, id, false).Stamps.Find(s => s.Type == stampType);
			bmp = stamp == null ? null : stamp.Bitmap;
			data = stamp == null ? null : stamp.Data;
		}

		public void ClearStamp(string dv, int id, int stampType)
		{
			Change(dv, id, false, o => o.Stamps.RemoveAll(s => s.Type == stampType));
		}

		public void SetMetaData(string dv, int id, string meta)
		{
			Change(dv, id, false, o => o.MetaData = meta);
		}

		public void GetMetaData(string dv, int id, out object meta)
		{
			VaultObject doc = Get(CypressVault.Read(dv), dv, id, false);
			if (doc.MetaData == null)
				throw new COMException("The document has no metadata.", ErrNoMetaData);
			meta = doc.MetaData;
		}

		public void ClearMetaData(string dv, int id)
		{
			Change(dv, id, false, o => o.MetaData = null);
		}

		public void AcquireDocLock(string dv, int id, int timeout)
		{
			Change(dv, id, false, Lock);
		}

		public void AcquireBatchLock(string dv, int id, int timeout)
		{
			Change(dv, id, true, Lock);
		}

		public void ReleaseDocLock(string dv, int id)
		{
			Change(dv, id, false, Unlock);
		}

		public void ReleaseBatchLock(string dv, int id)
		{
			Change(dv, id, true, Unlock);
		}

		public void DeleteDocument(string dv, int id)
		{
			CypressVault.Update(dv, d => Get(d, dv, id, false) != null && d.Objects.Remove(d.Find(id, false)));
		}

		public int GetBatchCount()
		{
			return CypressVault.Read(_connectedDV).Objects.FindAll(o => o.IsBatch).Count;
		}

		public void ModifyDocDeletionTime(string dv, int id, object cypressDate)
		{
			Change(dv, id, false, o => o.DeletionTime = Convert.ToDouble(cypressDate, CultureInfo.InvariantCulture));
		}

		/// <summary>The documents of the connected vault the expression selects: ids, and as property values the same ids.</summary>
		public void DoQuery(string expr, out object ids, out object propVals)
		{
			VaultData data = CypressVault.Read(_connectedDV);
			VaultQuery query = new VaultQuery(expr);
			double now = DateTime.Now.ToOADate();
			List<object> found = new List<object>();
			foreach (VaultObject o in data.Objects)
				if (!o.IsBatch && (ShowExpiredDoc != 0 || o.DeletionTime == 0 || o.DeletionTime > now) && query.Matches(o))
					found.Add(o.Id);
			if (found.Count > data.MaxHits)
				throw new COMException("The query found more documents than allowed.", ErrTooManyDocs);
			ids = found.ToArray();
			propVals = found.ToArray();
		}

		private void Lock(VaultObject o)
		{
			if (o.LockedBy != "" && o.LockedBy != _lockHolder)
				throw new COMException("The object is locked by another user.", ErrLocked);
			o.LockedBy = _lockHolder;
		}

		private void Unlock(VaultObject o)
		{
			if (o.LockedBy == _lockHolder)
				o.LockedBy = "";
		}

		private static VaultObject Get(VaultData data, string dv, int id, bool isBatch)
		{
			VaultObject o = data.Find(id, isBatch);
			if (o == null)
				throw new COMException(String.Format(CultureInfo.InvariantCulture, "{0} {1} not found in {2}.", isBatch ? "Batch" : "Document", id, dv), ErrNotFound);
			return o;
		}

		private static void Change(string dv, int id, bool isBatch, Action<VaultObject> change)
		{
			CypressVault.Update(dv, d =>
			{
				change(Get(d, dv, id, isBatch));
				return true;
			});
		}

		private static void SetIndexes(string dv, int id, bool isBatch, object names, object values)
		{
			object[] n = (object[])names, v = (object[])values;
			Change(dv, id, isBatch, o =>
			{
				HashSet<string> replaced = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				for (int i = 0; i < n.Length; i++)
				{
					string name = Convert.ToString(n[i]);
					if (replaced.Add(name))
						o.Indexes.RemoveAll(x => String.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
					if (v[i] != null)
						o.Indexes.Add(new VaultIndex { Name = name, Value = Convert.ToString(v[i], CultureInfo.InvariantCulture), Numeric = !(v[i] is string) });
				}
			});
		}

		private static void GetIndexes(string dv, int id, bool isBatch, out object names, out object values)
		{
			VaultObject o = Get(CypressVault.Read(dv), dv, id, isBatch);
			names = o.Indexes.Count == 0 ? null : o.Indexes.ConvertAll(x => (object)x.Name).ToArray();	// an object without indexes has no names
			values = o.Indexes.ConvertAll(x => x.Numeric ? (object)double.Parse(x.Value, CultureInfo.InvariantCulture) : x.Value).ToArray();
		}

		private static void ClearIndex(string dv, int id, bool isBatch, string name, object value)
		{
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			Change(dv, id, isBatch, o => o.Indexes.RemoveAll(x => String.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && (value == null || x.Value == text)));
		}
	}
}
