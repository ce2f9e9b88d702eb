// Namespaces the first commit's files name in using lines and take nothing from.
namespace Sage.Server.Toolkit.StoredProcedures { internal class NamespaceMarker { } }
namespace Sage.Server.Toolkit.StoredProcedures.Extensions
{
	/// <summary>
	/// Unlike the internal markers around it, this type is public and has members. Its only
	/// constructor takes a message and passes it to the base type, so a handler that catches the
	/// Sage.Data.CRE exception also catches this one. The base type is fully qualified because it
	/// has the same simple name; written unqualified inside this namespace, the name would resolve
	/// to this class itself, and a class cannot derive from itself.
	/// </summary>
	public class StoredProcedureException : Sage.Data.CRE.StoredProcedureException { public StoredProcedureException(string message) : base(message) { } }
}
namespace Sage.LiveCode.CodeSpace.StoredProcedures { internal class NamespaceMarker { } }
namespace Sage.Data.CRE.Common { internal class NamespaceMarker { } }
namespace Sage.Data.CRE.SQLTools { internal class NamespaceMarker { } }
namespace Sage.Data.CodeSpace { internal class NamespaceMarker { } }
namespace Sage.Security { internal class NamespaceMarker { } }
namespace Sage.Services { internal class NamespaceMarker { } }
namespace Sage.LiveCode.ExternalCode { internal class NamespaceMarker { } }
namespace Sage.LiveCode.PreProcessing { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Functions.Text { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Functions.Style { internal class NamespaceMarker { } }
namespace Sage.LiveCode.CoreServices { internal class NamespaceMarker { } }
namespace Sage.LiveCode.SafeTransactions.Common { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Collections { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Collections.Emulation { internal class NamespaceMarker { } }
namespace Sage.LiveCode.NullSafety { internal class NamespaceMarker { } }
namespace Sage.LiveCode.EventHandling { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Object { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Object.Emulation { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Object.Emulation.Adaptors { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Object.DatabaseObjects { internal class NamespaceMarker { } }
namespace Sage.LiveCode.Object.Image { internal class NamespaceMarker { } }
namespace Sage.ScreenDesigner { internal class NamespaceMarker { } }
namespace Sage.ScreenDesigner.MetaData { internal class NamespaceMarker { } }
