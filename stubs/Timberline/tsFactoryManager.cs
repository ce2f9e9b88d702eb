// Stands in for the Timberline factory manager (Interop.tsFactoryManager, tsFactoryManager.dll): it creates the
// Timberline COM objects of this folder's stand-ins by ProgID or CLSID (found by their ProgId and Guid
// attributes), hands each the suite it belongs to and runs the initializers registered with it on every new object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Interop.tsGoldSuiteManager;
using Interop.tsObjectFactory;

namespace Interop.tsFactoryManager
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000041")]
	public interface IObjectInitializer { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000003")]
	public interface IFactoryManager
	{
		void AddInitializer([In, MarshalAs(UnmanagedType.BStr)] string progId, [In, MarshalAs(UnmanagedType.Interface)] IObjectInitializer initializer);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000004")]
	public interface IRequireFactoryManager
	{
		void SetFactoryManager([In, MarshalAs(UnmanagedType.Interface)] Factory pFactoryManager);
	}

	/// <summary>An object a factory initializes: it learns the suite (and its data connection) it was made for.</summary>
	internal interface ISuiteObject { void Attach(FactoryManagerClass factory); }

	/// <summary>An initializer registered with AddInitializer: it is run on each object created afterwards.</summary>
	internal interface IInitializeObjects { void InitializeObject(object created); }

	[Guid("00000000-0000-0000-0000-000000000042"), ProgId("Timberline.tsFactoryManager.FactoryManager")]
	public class FactoryManagerClass : IFactoryManager, Factory
	{
		private const int ClassNotRegistered = unchecked((int)0x80040154);
		private readonly Dictionary<string, IObjectInitializer> initializers = new Dictionary<string, IObjectInitializer>();
		private readonly Dictionary<string, string> libraryKeys = new Dictionary<string, string>();

		internal FactoryManagerClass(SuiteManagerClass suite) { Suite = suite; }

		internal SuiteManagerClass Suite { get; private set; }
		public string DeveloperID { get; set; }

		public void AddInitializer(string progId, IObjectInitializer initializer)
		{
			if (!(initializer is IInitializeObjects))
				throw new ArgumentException("Not an object initializer: " + progId);
			initializers[progId] = initializer;
		}

		public void SetLibraryKey(string library, string key) { libraryKeys[library] = key; }

		internal string LibraryKey(string library)
		{
			string key;
			return libraryKeys.TryGetValue(library, out key) ? key : null;
		}

		public object CreateObject(string progId)
		{
			Type type = Classes().FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(a => a.Value == progId));
			if (type == null)
				throw new COMException("Class not registered: " + progId, ClassNotRegistered);
			return Create(type);
		}

		public object CreateObjectEx(Guid clsid, Guid iid)
		{
			Type type = Classes().FirstOrDefault(t => t.GUID == clsid);
			if (type == null)
				throw new COMException("Class not registered: {" + clsid + "}", ClassNotRegistered);
			if (!type.GetInterfaces().Any(i => i.GUID == iid))
				throw new InvalidCastException(type.Name + " does not support interface {" + iid + "}");
			return Create(type);
		}

		private static IEnumerable<Type> Classes()
		{
			return typeof(FactoryManagerClass).Assembly.GetTypes().Where(t => t.IsClass && t.Namespace != null && t.Namespace.StartsWith("Interop.") && t.IsDefined(typeof(GuidAttribute), false));
		}

		private object Create(Type type)
		{
			object created = Activator.CreateInstance(type, true);
			if (created is ISuiteObject)
				((ISuiteObject)created).Attach(this);
			foreach (IObjectInitializer initializer in initializers.Values)
				((IInitializeObjects)initializer).InitializeObject(created);
			return created;
		}
	}
}
