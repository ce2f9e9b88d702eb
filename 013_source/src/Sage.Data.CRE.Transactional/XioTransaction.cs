/*
 * Holds a connection, a short transaction group number, a data folder and a TransactionMode. The
 * folder handle is exposed as a raw pointer through DataFolder.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;

    public sealed partial class XioTransaction : IDataTransaction
    {
        private IDataConnection m_con;
        private short m_tgn;
        private IVirtualDataFolder m_df;
        private TransactionMode m_mode;

        private unsafe void* DataFolder
        {
            get
            {
                // The pointer comes from the folder's handle on every read and is not stored.
                return this.m_df.Handle.ToPointer();
            }
        }

        public IDataConnection Connection
        {
            get
            {
                return this.m_con;
            }
        }

        public TransactionMode Mode
        {
            get
            {
                return this.m_mode;
            }
        }
    }
}
