namespace Sage.Data.CRE
{
    internal class NotRangeState : GenericState
    {
        private a.v _charset;
        private int _length;
    }
}
