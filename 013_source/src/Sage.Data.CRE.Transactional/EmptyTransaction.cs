namespace Sage.Data.CRE.Transactional
{
    public sealed class EmptyTransaction : IDataTransaction
    {
        private IDataConnection m_con;
        private TransactionMode m_mode;

        public EmptyTransaction(IDataConnection con)
        {
            this.m_con = con;
            this.m_mode = TransactionMode.Empty;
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

        /// <summary>
        /// Nothing is recorded here: Mode still reads Empty afterwards.
        /// </summary>
        public void Commit()
        {
        }

        public void Rollback()
        {
        }
    }
}
