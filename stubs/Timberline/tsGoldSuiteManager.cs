// Stands in for the Timberline Gold suite manager (Interop.tsGoldSuiteManager): the root COM object a program
// connects to a company's data with, initializes security on, and creates the business objects through.
using System;
using System.Runtime.InteropServices;
using Interop.tsDataConnection;
using Interop.tsFactoryManager;
using Interop.tsGoldDataConnection;
using Interop.tsObjectFactory;

namespace Interop.tsGoldSuiteManager
{
	[Guid("00000000-0000-0000-0000-000000000050"), ProgId("Timberline.tsGoldSuiteManager.SuiteManager")]
	public class SuiteManagerClass : IObjectFactory
	{
		private readonly FactoryManagerClass factory;

		public SuiteManagerClass() { factory = new FactoryManagerClass(this); }

		public IDataConnection DataConnection { get; set; }
		public IFactoryManager FactoryManager { get { return factory; } }
		public string DeveloperID { get { return factory.DeveloperID; } set { factory.DeveloperID = value; } }
		internal bool SecurityInitialized { get; private set; }

		/// <summary>The company data folder the suite's data connection is connected to.</summary>
		internal string DataFolder
		{
			get
			{
				DataConnectionClass connection = DataConnection as DataConnectionClass;
				if (connection == null || connection.Database == null)
					throw new COMException("The suite manager has no connected data connection");
				return connection.Database;
			}
		}

		/// <summary>Attaches the connection's user and security services to the suite: it needs a connected data connection.</summary>
		public void InitializeSecurity()
		{
			SecurityInitialized = DataFolder != null;
		}

		public object CreateObject(string progId) { return factory.CreateObject(progId); }
		public object CreateObjectEx(Guid clsid, Guid iid) { return factory.CreateObjectEx(clsid, iid); }
		public void SetLibraryKey(string library, string key) { factory.SetLibraryKey(library, key); }
	}
}
