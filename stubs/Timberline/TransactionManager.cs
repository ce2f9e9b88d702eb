// Stands in for the Timberline transaction manager interfaces (Interop.TSTRANSMGRINTERFACESLib) and what the
// business layers' transaction managers share: resources reserved on the data file manager an initializer hands
// them, a batch opened for an application and task, and transactions processed into the batch with the messages
// the business rules raise (an error throws and the caller rolls back).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Interop.tsComUtils;
using Interop.tsDataFileManager;
using Interop.tsFactoryManager;

namespace Interop.TSTRANSMGRINTERFACESLib
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000090")]
	public interface ITransactionManager
	{
		void ReserveResources();
		void ReleaseResources();
		void OpenBatch([In, MarshalAs(UnmanagedType.BStr)] string application, [In, MarshalAs(UnmanagedType.BStr)] string batch, [In, MarshalAs(UnmanagedType.BStr)] string task);
		void CloseBatch();
		void ProcessTransaction([In, MarshalAs(UnmanagedType.IDispatch)] object transactionData, [MarshalAs(UnmanagedType.Interface)] out StringCollection messages);
	}
}

namespace Stubs.Timberline
{
	using Interop.TSTRANSMGRINTERFACESLib;

	public abstract class TransactionManager : ITransactionManager, IUseDataFileManager, ISuiteObject
	{
		private FactoryManagerClass factory;
		private bool reserved;
		protected DataFileManagerClass Files { get; private set; }
		protected string Application { get; private set; }
		protected string Batch { get; private set; }

		DataFileManagerClass IUseDataFileManager.DataFileManager { set { Files = value; } }
		void ISuiteObject.Attach(FactoryManagerClass factory) { this.factory = factory; }

		/// <summary>The data file (by abbreviation) the transactions are written to.</summary>
		protected abstract string TransactionFile { get; }
		protected abstract void Process(object transactionData, StringCollection messages);

		public void ReserveResources()
		{
			if (factory == null || !factory.Suite.SecurityInitialized)
				throw new COMException("Security has not been initialized for this suite");
			if (Files == null || !Files.IsOpen(TransactionFile))
				throw new COMException("The " + TransactionFile + " data file is not open");
			reserved = true;
		}

		public void ReleaseResources() { reserved = false; }

		public void OpenBatch(string application, string batch, string task)
		{
			if (!reserved)
				throw new COMException("Resources have not been reserved");
			if (string.IsNullOrEmpty(batch))
				throw new COMException("A batch is needed");
			Application = application;
			Batch = batch;
		}

		public void CloseBatch() { Batch = null; }

		public void ProcessTransaction(object transactionData, out StringCollection messages)
		{
			if (Batch == null)
				throw new COMException("No batch is open");
			messages = new StringCollectionClass();
			Process(transactionData, messages);
		}

		/// <summary>Throws when the master table of an open data file has no row with these key values.</summary>
		protected void Require(string abbreviation, string record, string what, params object[] columnValues)
		{
			if (PervasiveEngine.Find(Files.Table(abbreviation, record), columnValues).Length == 0)
				throw new COMException(what + " is not set up");
		}

		/// <summary>Adds a transaction record to the transaction file in the running data file transaction.</summary>
		protected void Write(string record, TransactionData data)
		{
			DataTable table = Files.Change(TransactionFile, record, data.Columns.Select(c => new DataColumn(c.Key, c.Value)).ToArray());
			DataRow row = table.NewRow();
			foreach (KeyValuePair<string, object> value in data.Values)
				row[value.Key] = value.Value ?? DBNull.Value;
			table.Rows.Add(row);
		}
	}

	/// <summary>A transaction's fields as set, by the column of the transaction record they go to.</summary>
	public abstract class TransactionData
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
		internal abstract Dictionary<string, Type> Columns { get; }

		protected T Get<T>(string column)
		{
			object value;
			return Values.TryGetValue(column, out value) && value != null ? (T)value : default(T);
		}

		protected void Set(string column, object value) { Values[column] = value; }
	}
}
