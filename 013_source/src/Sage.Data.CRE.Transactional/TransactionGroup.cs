/*
 * Holds a native transaction group number and releases it on Close. A zero number means there is
 * no group to remove.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;

    public sealed class TransactionGroup
    {
        private int m_number;

        public void Close()
        {
            int pTsioGroupNumber = this.m_number;
            if (pTsioGroupNumber != 0)
            {
                string text1;
                // The number is cast to short for the native call, so values above 32767 do not
                // survive the cast unchanged.
                short status = NativeMethods.tsio_remove_transaction_group((short) pTsioGroupNumber, false);
                text1 = "";
                NativeMethods.CheckStatus(status, 0, false, text1, text1);
                // Zero is stored only after the status check returns, which makes a second Close
                // do nothing.
                this.m_number = 0;
            }
        }

        public int Number
        {
            get
            {
                return this.m_number;
            }
        }
    }
}
