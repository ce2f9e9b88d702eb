/*
 * Declares managed bindings for COM classes and interfaces that show and resolve data access,
 * compatibility and security problems, plus the status enums they return. Each resolver class has
 * an extern Initialize method, taking a path and a description, and an extern display method; the
 * runtime sends calls to these to the COM object named by the class Guid. The manager class takes
 * a VariantCollection of problems and raises events through _IManageDataAccessProblemEvents. The
 * event provider finds a connection point on a COM container and keeps a list for sink helpers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Runtime.CompilerServices;


namespace Interop.tsDataAccessProblemUI {
using System.Runtime.InteropServices;
using System;

/// <summary>
/// ComImport with a Guid means that creating this class with new creates the matching COM class.
/// ClassInterfaceType.None gives it no class interface of its own, so its members are reached only
/// through the interfaces it lists.
/// </summary>
[ComImport, Guid ("68B8C64B-2A3D-448B-B2C9-C5B6B4AAFF6B"), TypeLibType (TypeLibTypeFlags.FCanCreate), ClassInterface (ClassInterfaceType.None)]
public class CompatibilityProblemResolverClass : 
	IResolveCompatibilityProblems, CompatibilityProblemResolver, Interop.tsMiddleLayer.IInitializeCompatibilityProblemResolvers
{
	/// <summary>
	/// DispId 3 matches IResolveCompatibilityProblems, so late-bound and early-bound calls reach
	/// the same member; the result is an UpgradeStatus, where 1 means success.
	/// </summary>
	[DispId(3)]
	[return: ComAliasName("Interop.tsDataAccessProblemUI.UpgradeStatus")]
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  UpgradeStatus DisplayAndResolveProblem([In] bool vtbDisplayUI, [In] bool vtbAllowUpgrade);
	
	/// <summary>
	/// The path and description go across as BSTRs, and the DataCompatibility value is passed as
	/// the tsMiddleLayer enum.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  void Initialize(
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrPath, 
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrDescription, 
		[In, ComAliasName("Interop.tsMiddleLayer.DataCompatibility")]
			Interop.tsMiddleLayer.DataCompatibility CompatibilityProblem);
}

/// <summary>
/// Has the same shape as the compatibility resolver, but its display method returns an
/// AccessibilityStatus, and Initialize also takes an object.
/// </summary>
[ComImport, Guid ("C434D1A5-2990-4671-8B1D-774435E12736"), TypeLibType (TypeLibTypeFlags.FCanCreate), ClassInterface (ClassInterfaceType.None)]
public class DataAccessProblemResolverClass : 
	IResolveDataAccessProblems, DataAccessProblemResolver, Interop.tsMiddleLayer.IInitializeDataAccessProblemResolvers
{
	[MethodImpl (MethodImplOptions.InternalCall)]
	
	[DispId(3)]
	[return: ComAliasName("Interop.tsDataAccessProblemUI.AccessibilityStatus")]
	public virtual extern  AccessibilityStatus DisplayAndResolveProblem([In] bool vtbDisplayUI, [In] bool vtbAllowUpgrade);
	
	/// <summary>
	/// pObject is marshalled as an IDispatch pointer, so whatever is passed has to expose IDispatch
	/// to the COM side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  void Initialize(
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrPath, 
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrDescription, 
		[In, ComAliasName("Interop.tsMiddleLayer.AccessProblem")]
			Interop.tsMiddleLayer.AccessProblem AccessibilityProblem, 
		[In, MarshalAs(UnmanagedType.IDispatch)]
			object pObject);
}

/// <summary>
/// ComSourceInterfaces names _IManageDataAccessProblemEvents as the source of this class's events,
/// and managed handlers attach through _IManageDataAccessProblemEvents_Event.
/// </summary>
[ComImport, TypeLibType (TypeLibTypeFlags.FCanCreate), Guid ("4C0EE922-5D11-4868-A6BA-9331E27462C0"), ClassInterface (ClassInterfaceType.None), ComSourceInterfaces ("Interop.tsDataAccessProblemUI._IManageDataAccessProblemEvents\0\0")]
public class DataAccessProblemsManagerClass : 
	IManageDataAccessProblems, DataAccessProblemsManager, _IManageDataAccessProblemEvents_Event
{
	/// <summary>
	/// The problem collection is passed as a COM interface pointer, and vbAllowUpgrade goes in as a
	/// plain bool.
	/// </summary>
	[DispId(1)]
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  bool DisplayAndResolveProblems([In, MarshalAs(UnmanagedType.Interface)]
		Interop.tsComUtils.VariantCollection pCollectionOfAccessProblems, [In]
		bool vbAllowUpgrade);
}

[ComImport, ClassInterface (ClassInterfaceType.None), TypeLibType (TypeLibTypeFlags.FCanCreate), Guid ("9B2DBFED-1123-471A-8866-1AE38D0AFAA7")]
public class SecurityProblemResolverClass : 
	IResolveSecurityProblems, SecurityProblemResolver, Interop.tsMiddleLayer.IInitializeSecurityProblemResolvers
{
	[DispId(2)]
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  void DisplayProblem();
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern  void Initialize(
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrPath, 
		[In, MarshalAs(UnmanagedType.BStr)]
			string bstrDescription);
}

/// <summary>
/// TypeLibType 4160 is FDispatchable (4096) plus FDual (64), so this interface can be called both
/// through IDispatch and through its vtable.
/// </summary>
[ComImport, TypeLibType (4160), Guid ("120DDDDC-457E-46FE-B6F7-ECC2CC1203C5")]
public interface IResolveDataAccessProblems {
	[MethodImpl(MethodImplOptions.InternalCall)]
	
	[DispId(3)]
	[return: ComAliasName("Interop.tsDataAccessProblemUI.AccessibilityStatus")]
	AccessibilityStatus DisplayAndResolveProblem([In] bool vtbDisplayUI, [In] bool vtbAllowUpgrade);
}

[ComImport, TypeLibType (4160), Guid ("D68394D5-94F8-4957-A3A9-466358A3996A")]
public interface IResolveCompatibilityProblems {
	[MethodImpl(MethodImplOptions.InternalCall)]
	
	[DispId(3)]
	[return: ComAliasName("Interop.tsDataAccessProblemUI.UpgradeStatus")]
	UpgradeStatus DisplayAndResolveProblem([In] bool vtbDisplayUI, [In] bool vtbAllowUpgrade);
}

[ComImport, TypeLibType (4160), Guid ("B614FD30-18A2-41F7-A166-6A58B90BD825")]
public interface IResolveSecurityProblems {
	[MethodImpl(MethodImplOptions.InternalCall)]
	
	[DispId(2)]
	void DisplayProblem();
}

[ComImport, TypeLibType (4160), Guid ("D4627E2C-8DB1-4556-8219-2509CCC3D068")]
public interface IManageDataAccessProblems {
	[DispId(1)]
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	bool DisplayAndResolveProblems([In, MarshalAs(UnmanagedType.Interface)]
		Interop.tsComUtils.VariantCollection pCollectionOfAccessProblems, [In]
		bool vbAllowUpgrade);
}

/// <summary>
/// The base method is declared again with new and the same DispId 1, so it keeps its slot ahead of
/// ResolveProblems, which is added at DispId 100.
/// </summary>
[ComImport, TypeLibType (4160), Guid ("62F2E9DD-2645-4CDD-88C9-4D8C2978F15D")]
public interface IManageDataAccessProblems2 : IManageDataAccessProblems {
	[MethodImpl(MethodImplOptions.InternalCall)]
	
	[DispId(1)]
	new bool DisplayAndResolveProblems([In, MarshalAs(UnmanagedType.Interface)]
		Interop.tsComUtils.VariantCollection pCollectionOfAccessProblems, [In]
		bool vbAllowUpgrade);
	
	[MethodImpl(MethodImplOptions.InternalCall)]
	
	[DispId(100)]
	bool ResolveProblems([In, MarshalAs(UnmanagedType.Interface)]
		Interop.tsComUtils.VariantCollection pCollectionOfAccessProblems);
}

[ClassInterface (ClassInterfaceType.None), TypeLibType (TypeLibTypeFlags.FHidden)]
public sealed class _IManageDataAccessProblemEvents_SinkHelper
	: _IManageDataAccessProblemEvents
{
	/// <summary>
	/// Starts at 0 and is stored per sink.
	/// </summary>
	public int m_dwCookie;

	internal _IManageDataAccessProblemEvents_SinkHelper()
	{
		this.m_dwCookie = 0;
	}
}

internal sealed partial class _IManageDataAccessProblemEvents_EventProvider
	: _IManageDataAccessProblemEvents_Event, IDisposable
{
	/// <summary>
	/// Set by the constructor; Init needs it in order to look up the event connection point.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
	private System.Collections.ArrayList m_aEventSinkHelpers;
	private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Asks the container for the connection point whose IID is built from the byte array, stores
	/// it, and starts an empty list for sink helpers.
	/// </summary>
	private void Init()
	{
		System.Guid guid =
			new System.Guid(new byte[]
					{
						241, 29, 61, 163, 155, 138, 180, 77, 161, 25, 215, 233, 201, 39, 171,
						107
					});
		System.Runtime.InteropServices.ComTypes.IConnectionPoint point = null;
		this.m_ConnectionPointContainer.FindConnectionPoint(ref guid,
			out point);
		this.m_ConnectionPoint =
			((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(point));
		this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	/// <summary>
	/// For a COM object the cast runs QueryInterface, so a container without
	/// IConnectionPointContainer throws InvalidCastException here.
	/// </summary>
	public _IManageDataAccessProblemEvents_EventProvider(object container)
	{
		this.m_ConnectionPointContainer =
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
	}

	/// <summary>
	/// Runs Object.Finalize through reflection and then suppresses finalization, so the garbage
	/// collector will not call the finalizer again.
	/// </summary>
	public void Dispose()
	{
		typeof(object).GetMethod("Finalize",
			System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.Invoke(this, null);
		System.GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Numbering starts at 1, so the three values are 1, 2 and 3; 0 is not a named status.
/// </summary>
[Guid ("086DD249-087A-4684-BA37-4973F227CE8B")]
public enum AccessibilityStatus {
	asFIX_SUCCESSFUL = 1,
	asNO_FIX_OR_USER_CANCELED,
	asERROR
}

/// <summary>
/// Has the same names and values as AccessibilityStatus but carries no Guid.
/// </summary>
public enum AccessibilityStatusEnum {
	asFIX_SUCCESSFUL = 1,
	asNO_FIX_OR_USER_CANCELED,
	asERROR
}

/// <summary>
/// Numbered 1 to 3 in the same way as AccessibilityStatus; UpgradeStatusEnum below repeats these
/// values without a Guid.
/// </summary>
[Guid ("2A26D910-882D-4542-AF48-C997D88652EC")]
public enum UpgradeStatus {
	usUPGRADE_SUCCESSFUL = 1,
	usNOT_ALLOWED_OR_USER_CANCELED,
	usERROR
}

public enum UpgradeStatusEnum {
	usUPGRADE_SUCCESSFUL = 1,
	usNOT_ALLOWED_OR_USER_CANCELED,
	usERROR
}
} // end of namespace Interop.tsDataAccessProblemUI
