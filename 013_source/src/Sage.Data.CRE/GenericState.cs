/*
 * Holds a character set and a length for a GenericState-derived state.
 */
namespace Sage.Data.CRE
{
    internal partial class NotRangeState : GenericState
    {
        private Charset _charset;
        private int _length;
    }
}
