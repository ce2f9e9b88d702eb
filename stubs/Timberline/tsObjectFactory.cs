// Stands in for the Timberline object factory type library (Interop.tsObjectFactory): the interface the suite
// manager and factory manager create Timberline COM objects through (by ProgID, or by CLSID and IID).
using System;
using System.Runtime.InteropServices;

namespace Interop.tsObjectFactory
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000040")]
	public interface IObjectFactory
	{
		object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string progId);
		object CreateObjectEx([In] Guid clsid, [In] Guid iid);
		string DeveloperID { get; set; }
		void SetLibraryKey([In, MarshalAs(UnmanagedType.BStr)] string library, [In, MarshalAs(UnmanagedType.BStr)] string key);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000005")]
	public interface Factory : IObjectFactory { }
}
