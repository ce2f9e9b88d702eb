namespace Sage.Data.CRE
{
    internal partial class NotRangeState : GenericState
    {
        private a.v _charset;
        private int _length;
    }
}
