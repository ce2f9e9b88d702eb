namespace Sage.Data.CRE
{
    class RangeState : GenericState
    {
        private a.v _charset;
        private int _length;
    }
}
