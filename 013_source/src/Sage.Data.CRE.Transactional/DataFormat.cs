/*
 * Tests whether a string contains any character that is not a letter or digit, and returns true as
 * soon as one is found.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System.Runtime.InteropServices;

    public sealed class DataFormat
    {
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsFormatted(string text)
        {
            int i;
            bool flag = false;
            // The loop stops at the first non-alphanumeric character. "AB-12" returns true at
            // index 2, while "" and "AB12" return false.
            for (i = 0; i < text.Length; i++)
            {
                if (!char.IsLetterOrDigit(text, i))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }
}
