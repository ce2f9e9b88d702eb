/*
 * Runs a native transaction in the connection's transaction group. The constructor starts it and
 * sets Mode to Full. Commit or Rollback first asks tsio_is_in_transaction, then ends the
 * transaction and sets Committed or Rolled. The group number is re-read from the connection on
 * each call.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System;

    public sealed class TsioTransaction : IDataTransaction
    {
        private IDataConnection m_con;
        private TransactionMode m_mode = TransactionMode.None;

        public TsioTransaction(IDataConnection con)
        {
            this.m_con = con;
            if (con == null)
            {
                // A null connection throws ArgumentException with no message, before any native
                // call.
                throw new ArgumentException();
            }
            short pTsioGroup = (short) con.TransactionGroup;
            short status = NativeMethods.tsio_start_transaction(false, pTsioGroup);
            NativeMethods.CheckStatus((int) status, 0, false, "Error starting transaction", "");
            // Full is set only after the start status check returns.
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
            // Full drops to None before the native check. If no transaction is open, or the status
            // check does not return, Mode reads None instead of Full. A second Commit finds Mode
            // already Committed and no open transaction, throws, and leaves Mode as Committed.
            if (this.m_mode == TransactionMode.Full)
            {
                m_mode = TransactionMode.None;
            }
            // The group is read from the connection now, not saved at start, so the commit targets
            // whatever group the connection reports at this moment.
            short pTsioGroup = (short) m_con.TransactionGroup;
            if (NativeMethods.tsio_is_in_transaction(pTsioGroup))
            {
                short status = NativeMethods.tsio_commit_transaction(false, pTsioGroup);
                NativeMethods.CheckStatus(status, 0, false, "Error committing transaction", "");
                m_mode = TransactionMode.Committed;
            }
            else
            {
                throw new InvalidOperationException("May only commit when a transaction is in progress.");
            }
        }

        public void Rollback()
        {
            // This follows the same steps as Commit: Full becomes None, then the native check
            // either throws or rolls back and sets Rolled.
            if (this.m_mode == TransactionMode.Full)
            {
                this.m_mode = TransactionMode.None;
            }
            short pTsioGroup = (short) this.m_con.TransactionGroup;
            if (NativeMethods.tsio_is_in_transaction(pTsioGroup))
            {
                short status = NativeMethods.tsio_rollback_transaction(false, pTsioGroup);
                NativeMethods.CheckStatus(status, 0, false, "Error rolling back transaction", "");
                this.m_mode = TransactionMode.Rolled;
            }
            else
            {
                throw new InvalidOperationException("May only rollback when a transaction is in progress.");
            }
        }
    }
}
