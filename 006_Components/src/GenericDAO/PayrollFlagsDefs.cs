/*
 * Pairs two record numbers with code sets; the AXSUBJ and AILEVEL codes both use 1 and 2.
 */
namespace  Sage.CRE300.Accounting.DAL
{
		public class PRSystemDefs
		{
			public const int AatrixGroupRecordNum = 24;
      public const int AXSUBJ_SUM = 1;
      public const int AXSUBJ_HIGHEST = 2;

      public const int AatrixGroupItemRecordNum = 25;
      public const int AILEVEL_STATE = 1;
      public const int AILEVEL_LOCAL = 2;
    }
}
