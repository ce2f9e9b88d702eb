/*
 * Holds three internal constants: a record number, a transaction type code and a key number.
 */
namespace  Sage.CRE300.Accounting.DAL
{
		internal class JCTransactionDefs
		{
			public const int JCTransactionRecordNum = 1;
      public const int JCT_TransactionType_DollarsPaid = 15;
      public const int JCT_AltKey_Commitment_Item_TranType = 4;

      }
}
