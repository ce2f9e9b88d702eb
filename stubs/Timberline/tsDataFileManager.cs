// Stands in for the Timberline data file manager (Interop.tsDataFileManager): it holds the data files a business
// layer works on as resources (abbreviation, file code and id, open file number), opens them, and runs the
// business layer's writes to their record tables in a transaction (kept in memory until committed).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Interop.tsFactoryManager;
using Stubs.Timberline;

namespace Interop.tsDataFileManager
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000070")]
	public interface IDataFileManager { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000071")]
	public interface IDataFileResolver { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000072")]
	public interface IRequireDataFileResolver { void SetDataFileResolver([In, MarshalAs(UnmanagedType.Interface)] IDataFileResolver resolver); }

	[ComImport, Guid("00000000-0000-0000-0000-000000000073")]
	public interface IDataFileResource
	{
		void InitDataFileResource([In, MarshalAs(UnmanagedType.BStr)] string abbreviation, [In] short fileCode, [In] short fileId);
		void SetFileNum([In] short fileNumber);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000074")]
	public interface IDataFileManagerResources2
	{
		object FindDataFileResource([In, MarshalAs(UnmanagedType.BStr)] string abbreviation, [In] short fileCode, [In] short fileId);
		void AddResource([In, MarshalAs(UnmanagedType.Interface)] IDataFileResource resource);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000075")]
	public interface IDataFileManagerControl2
	{
		void OpenDataFilesWithNoAutoUpgradeOption([In] int version, [In] bool noAutoUpgrade);
		void StartTransaction();
		void CommitTransaction();
		void RollbackTransaction();
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000076"), CoClass(typeof(DataFileManagerClass))]
	public interface DataFileManager : IDataFileManager { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000077")]
	public interface IDataFileManagerInitializer { DataFileManager DataFileManager { get; set; } }

	/// <summary>An object that works on the data files of the data file manager an initializer hands it.</summary>
	internal interface IUseDataFileManager { DataFileManagerClass DataFileManager { set; } }

	[Guid("00000000-0000-0000-0000-000000000078"), ProgId("Timberline.tsDataFileManager.DataFileResource")]
	public class DataFileResourceClass : IDataFileResource
	{
		internal string Abbreviation { get; private set; }
		internal short FileCode { get; private set; }
		internal short FileId { get; private set; }
		internal short FileNumber { get; private set; }

		public void InitDataFileResource(string abbreviation, short fileCode, short fileId)
		{
			Abbreviation = abbreviation;
			FileCode = fileCode;
			FileId = fileId;
		}

		public void SetFileNum(short fileNumber) { FileNumber = fileNumber; }
	}

	[Guid("00000000-0000-0000-0000-000000000079"), ProgId("Timberline.tsDataFileManager.DataFileManager")]
	public class DataFileManagerClass : DataFileManager, IRequireDataFileResolver, IDataFileManagerResources2, IDataFileManagerControl2
	{
		private readonly List<DataFileResourceClass> resources = new List<DataFileResourceClass>();
		private Interop.tsDataFileResolver.DataFileResolverClass resolver;
		private Dictionary<string, DataTable> changes;
		private bool open;

		public void SetDataFileResolver(IDataFileResolver resolver) { this.resolver = (Interop.tsDataFileResolver.DataFileResolverClass)resolver; }

		public object FindDataFileResource(string abbreviation, short fileCode, short fileId)
		{
			return resources.FirstOrDefault(r => r.Abbreviation == abbreviation && r.FileCode == fileCode && r.FileId == fileId);
		}

		public void AddResource(IDataFileResource resource)
		{
			DataFileResourceClass added = (DataFileResourceClass)resource;
			PervasiveEngine.PathOf(added.FileNumber);
			resources.Add(added);
		}

		public void OpenDataFilesWithNoAutoUpgradeOption(int version, bool noAutoUpgrade)
		{
			if (resolver == null)
				throw new COMException("The data file manager has no data file resolver");
			foreach (DataFileResourceClass resource in resources)
				if (!PervasiveEngine.Exists(PervasiveEngine.PathOf(resource.FileNumber)))
					throw new COMException("Data file " + PervasiveEngine.PathOf(resource.FileNumber) + " is missing");
			open = true;
		}

		internal bool IsOpen(string abbreviation) { return open && resources.Any(r => r.Abbreviation == abbreviation); }

		/// <summary>A record table of an open data file: the copy being changed in the transaction, if any.</summary>
		internal DataTable Table(string abbreviation, string record, params DataColumn[] columns)
		{
			if (!IsOpen(abbreviation))
				throw new COMException("Data file " + abbreviation + " is not open");
			string path = PervasiveEngine.PathOf(resources.First(r => r.Abbreviation == abbreviation).FileNumber);
			string table = resolver.TableName(path, record);
			DataTable data;
			if (changes != null && changes.TryGetValue(path + "|" + table, out data))
				return data;
			return PervasiveEngine.LoadTable(Path.GetDirectoryName(path), table, columns);
		}

		/// <summary>A record table to change in the running transaction.</summary>
		internal DataTable Change(string abbreviation, string record, params DataColumn[] columns)
		{
			if (changes == null)
				throw new COMException("No transaction has been started");
			DataTable data = Table(abbreviation, record, columns);
			string path = PervasiveEngine.PathOf(resources.First(r => r.Abbreviation == abbreviation).FileNumber);
			changes[path + "|" + data.TableName] = data;
			return data;
		}

		public void StartTransaction() { changes = new Dictionary<string, DataTable>(); }

		public void CommitTransaction()
		{
			if (changes == null)
				throw new COMException("No transaction has been started");
			foreach (KeyValuePair<string, DataTable> change in changes)
				PervasiveEngine.SaveTable(Path.GetDirectoryName(change.Key.Split('|')[0]), change.Value);
			changes = null;
		}

		public void RollbackTransaction() { changes = null; }
	}

	[Guid("00000000-0000-0000-0000-00000000007A"), ProgId("Timberline.tsDataFileManager.DataFileManagerInitializer")]
	public class DataFileManagerInitializerClass : IDataFileManagerInitializer, IObjectInitializer, IInitializeObjects
	{
		public DataFileManager DataFileManager { get; set; }

		void IInitializeObjects.InitializeObject(object created)
		{
			if (created is IUseDataFileManager && DataFileManager != null)
				((IUseDataFileManager)created).DataFileManager = (DataFileManagerClass)DataFileManager;
		}
	}
}

namespace Interop.tsDataFileResolver
{
	using Interop.tsDataFileManager;

	[ComImport, Guid("00000000-0000-0000-0000-000000000080")]
	public interface IDataFileResolverInitializer { IDataFileResolver DataFileResolver { get; set; } }

	/// <summary>Resolves a record of an open data file to its table in the company folder: NEW.PRT, TIME gives PRT_NEW_TIME.</summary>
	[Guid("00000000-0000-0000-0000-000000000081"), ProgId("Timberline.tsDataFileResolver.DataFileResolver")]
	public class DataFileResolverClass : IDataFileResolver
	{
		internal string TableName(string dataFilePath, string record) { return PervasiveEngine.TablePrefix(dataFilePath) + record; }
	}

	[Guid("00000000-0000-0000-0000-000000000082"), ProgId("Timberline.tsDataFileResolver.DataFileResolverInitializer")]
	public class DataFileResolverInitializerClass : IDataFileResolverInitializer, IObjectInitializer, IInitializeObjects
	{
		public IDataFileResolver DataFileResolver { get; set; }

		void IInitializeObjects.InitializeObject(object created)
		{
			if (created is IRequireDataFileResolver && DataFileResolver != null)
				((IRequireDataFileResolver)created).SetDataFileResolver(DataFileResolver);
		}
	}
}
