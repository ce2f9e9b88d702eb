namespace Sage.Data.CRE
{
    partial class RangeState : GenericState
    {
        private a.v _charset;
        private int _length;
    }
}
