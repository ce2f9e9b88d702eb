/*
 * Wraps a transaction on the connection's transaction group. Construction starts it at once, and
 * Commit or Rollback ends it; each records the outcome in m_mode only after its status check
 * returns.
 */
using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A transaction on the connection's transaction group in a data folder's XIO layer.
	/// </summary>
	public sealed partial class XioTransaction
	{
		public unsafe XioTransaction(IVirtualDataFolder df, IDataConnection con)
		{
			this.m_df = df;
			this.m_con = con;
			if (con == null)
			{
				throw new ArgumentException("XioTransaction requires a connection object.");
			}
			// The group number is read once here, and later calls reuse m_tgn even if the
			// connection's group changes.
			this.m_tgn = (short)con.TransactionGroup;
			NativeMethods.CheckStatus(NativeMethods.exi_ir(this.DataFolder, this.m_tgn), 0, false, "Error starting transaction", "");
			this.m_mode = TransactionMode.Full;
		}

		public unsafe void Commit()
		{
			NativeMethods.CheckStatus(NativeMethods.exi_or(this.DataFolder, this.m_tgn), 0, false, "Error committing transaction", "");
			this.m_mode = TransactionMode.Committed;
		}

		public unsafe void Rollback()
		{
			NativeMethods.CheckStatus(NativeMethods.exi_ars(this.DataFolder, this.m_tgn), 0, false, "Error rolling back transaction", "");
			this.m_mode = TransactionMode.Rolled;
		}
	}
}
