/*
 * Declares the dual COM interface through which a caller gets or creates a security activity for a
 * data file, links a role to it, and receives the activity's name back.
 */
using System.Runtime.InteropServices;

namespace Sage.ActivitySecurity.MINOVIO
{
    /// <summary>
    /// Upgrade Helper COM object interface.
    /// </summary>
    [Guid("F6000026-8FF5-44da-88D9-2374E6061DC9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    [AutomationProxy(true)]
    public interface IUpgradeHelper
    {
        [DispId(1)]
        string CreateActivity(string securityId, string fullFilePath,
                                string companyName, string roleName, bool escalatePrivs);
    }
}
