// Stands in for the Timberline data connection libraries (Interop.tsDataConnection, Interop.tsGoldDataConnection):
// a connection to a company data folder, activated while a business object works on it.
using System.IO;
using System.Runtime.InteropServices;

namespace Interop.tsDataConnection
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000060")]
	public interface IDataConnection
	{
		void Connect([In, MarshalAs(UnmanagedType.BStr)] string database);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000061")]
	public interface IConnectionActivate
	{
		void Activate();
		void Deactivate();
	}
}

namespace Interop.tsGoldDataConnection
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000062"), CoClass(typeof(DataConnectionClass))]
	public interface DataConnection : Interop.tsDataConnection.IDataConnection { }

	[Guid("00000000-0000-0000-0000-000000000063"), ProgId("Timberline.tsGoldDataConnection.DataConnection")]
	public class DataConnectionClass : DataConnection, Interop.tsDataConnection.IConnectionActivate
	{
		internal string Database { get; private set; }
		internal bool Active { get; private set; }

		public void Connect(string database)
		{
			if (string.IsNullOrEmpty(database) || !Directory.Exists(database))
				throw new COMException("Cannot connect to the data folder '" + database + "'");
			Database = database;
		}

		public void Activate()
		{
			if (Database == null)
				throw new COMException("The data connection is not connected");
			Active = true;
		}

		public void Deactivate() { Active = false; }
	}
}
