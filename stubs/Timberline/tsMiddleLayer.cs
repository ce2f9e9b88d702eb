// Stands in for the Timberline middle-layer type library (Interop.tsMiddleLayer): interop declarations of the
// problem codes and initializer interfaces that the tsDataAccessProblemUI COM classes (008) implement.
// Nothing in the tree activates these classes; they declare a native COM server.
using System.Runtime.InteropServices;

namespace Interop.tsMiddleLayer
{
	public enum DataCompatibility { dcUnknown }
	public enum AccessProblem { apUnknown }

	[ComImport, Guid("00000000-0000-0000-0000-000000000021")]
	public interface IInitializeCompatibilityProblemResolvers
	{
		void Initialize([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrDescription, [In] DataCompatibility CompatibilityProblem);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000022")]
	public interface IInitializeDataAccessProblemResolvers
	{
		void Initialize([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrDescription, [In] AccessProblem AccessibilityProblem, [In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000023")]
	public interface IInitializeSecurityProblemResolvers
	{
		void Initialize([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrDescription);
	}
}
