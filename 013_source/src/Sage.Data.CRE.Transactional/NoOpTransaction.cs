/*
 * Tracks transaction state without touching any data store. Construction needs a connection and
 * sets Mode to Full. Commit sets Committed and Rollback sets Rolled.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System;

    public sealed class NoOpTransaction : IDataTransaction
    {
        private IDataConnection m_con;
        /// <summary>
        /// The initial None is never seen by callers, because the constructor either sets Full or
        /// throws.
        /// </summary>
        private TransactionMode m_mode = TransactionMode.None;

        public NoOpTransaction(IDataConnection con)
        {
            this.m_con = con;
            // The connection is stored before this check, but a throw leaves no object behind.
            if (con == null)
            {
                throw new ArgumentException("NoOpTransaction requires a connection object.");
            }
            this.m_mode = TransactionMode.Full;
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

        public void Commit()
        {
            // The current mode is not checked, so after several calls the last Commit or Rollback
            // decides Mode.
            m_mode = TransactionMode.Committed;
        }

        public void Rollback()
        {
            m_mode = TransactionMode.Rolled;
        }
    }
}
