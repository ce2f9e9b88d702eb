// Stands in for the rest of the tsDataAccessProblemUI interop assembly (008_Lib1 holds its classes): the coclass
// and event interfaces tlbimp generates beside them. Interop declarations only: the native COM server can't be
// activated here and nothing in the tree calls it.
using System.Runtime.InteropServices;

namespace Interop.tsDataAccessProblemUI
{
	[ComImport, Guid("68B8C64B-2A3D-448B-B2C9-C5B6B4AAFF6C"), CoClass(typeof(CompatibilityProblemResolverClass))]
	public interface CompatibilityProblemResolver : IResolveCompatibilityProblems { }

	[ComImport, Guid("C434D1A5-2990-4671-8B1D-774435E12737"), CoClass(typeof(DataAccessProblemResolverClass))]
	public interface DataAccessProblemResolver : IResolveDataAccessProblems { }

	[ComImport, Guid("4C0EE922-5D11-4868-A6BA-9331E27462C1"), CoClass(typeof(DataAccessProblemsManagerClass))]
	public interface DataAccessProblemsManager : IManageDataAccessProblems { }

	[ComImport, Guid("9B2DBFED-1123-471A-8866-1AE38D0AFAA8"), CoClass(typeof(SecurityProblemResolverClass))]
	public interface SecurityProblemResolver : IResolveSecurityProblems { }

	[ComImport, Guid("A33D1DF1-8A9B-4DB4-A119-D7E9C927AB6B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IManageDataAccessProblemEvents { }

	[ComVisible(false)]
	public interface _IManageDataAccessProblemEvents_Event { }
}
