/*
 * Dictionary bound to a data folder, a file number and a standard-lookup flag. DataFolder turns
 * the folder's handle into a raw pointer for native calls.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System.Runtime.InteropServices;

    public sealed partial class XioDictionary : CachedDictionary
    {
        private IVirtualDataFolder m_df;
        private bool m_standardLookup;

        private unsafe void* DataFolder
        {
            get
            {
                // The pointer is rebuilt from m_df.Handle on each read, so it follows the folder's
                // current handle.
                return this.m_df.Handle.ToPointer();
            }
        }

        public XioDictionary(IVirtualDataFolder df, int fileNum, [MarshalAs(UnmanagedType.U1)] bool standardLookup) : base(fileNum)
        {
            m_df = df;
            m_standardLookup = standardLookup;
        }

        /// <summary>
        /// This is equivalent to the three-argument constructor with standardLookup set to false.
        /// </summary>
        public XioDictionary(IVirtualDataFolder df, int fileNum) : base(fileNum)
        {
            m_df = df;
            m_standardLookup = false;
        }
    }
}
