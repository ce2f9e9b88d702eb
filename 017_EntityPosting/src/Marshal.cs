using System.Runtime.InteropServices;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    /// <summary>
    /// The COM release calls of the posting services: a COM object is released through
    /// System.Runtime.InteropServices.Marshal; an object that is not one (a managed business object) holds no
    /// COM reference to release.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }

        public static int FinalReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o) : 0;
        }
    }
}
