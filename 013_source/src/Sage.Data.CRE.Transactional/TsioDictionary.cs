/*
 * Reads security and authorisation definitions for this file through tsio calls. Each native fill
 * goes into the caller's buffer.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;

    public sealed partial class TsioDictionary : CachedDictionary
    {
        public TsioDictionary(int fileNum) : base(fileNum)
        {
        }

        protected override unsafe xio_rls_secure_def* GetXioSecureDef(xio_rls_secure_def* c, int num)
        {
            // The buffer goes through ClearSecureDef before the native call writes into it. The
            // returned pointer is the same buffer c.
            NativeMethods.ClearSecureDef(c);
            string text1;
            // The file number and index are both cast to short for the native call.
            short recordNumber = NativeMethods.tsio_get_secure_def((short) this.m_fileNum, (short) num, c);
            text1 = "";
            NativeMethods.CheckStatus(recordNumber, 0, false, text1, text1);
            return c;
        }

        protected override unsafe xio_rls_auth_def* GetXioAuthDef(xio_rls_auth_def* c, int num)
        {
            // This mirrors GetXioSecureDef, with ClearAuthDef and tsio_get_auth_def.
            NativeMethods.ClearAuthDef(c);
            string text1;
            short recordNumber = NativeMethods.tsio_get_auth_def((short) this.m_fileNum, (short) num, c);
            text1 = "";
            NativeMethods.CheckStatus(recordNumber, 0, false, text1, text1);
            return c;
        }
    }
}
