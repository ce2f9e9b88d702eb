// Namespaces 005's files name in using lines and take nothing from.
namespace Sage.MINOVIO.DMCommon.Config { internal class DMNamespaceMarker { } }
namespace Sage.LS1.Messaging { internal class DMNamespaceMarker { } }
namespace Sage.LS1.Messaging.Interfaces { internal class DMNamespaceMarker { } }
namespace Sage.LS1.ServiceHost.Interfaces { internal class DMNamespaceMarker { } }
