/*
 * Holds a character set and a length for a GenericState-derived state.
 */
namespace Sage.Data.CRE
{
    partial class RangeState : GenericState
    {
        private Charset _charset;
        private int _length;
    }
}
