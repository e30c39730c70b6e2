/*
 * Reads one shared static counter through ComboLegWriters.ReadValue and returns the result cast to
 * int.
 */
using calneVo;

namespace SymbolGrid
{
    internal static class CounterHelper
    {
        private static readonly ThreadSafeLong counter = new ThreadSafeLong(0L);
        public static int ReadCount()
        {
            var retVal = (int)ComboLegWriters.ReadValue<ThreadSafeLong>(counter, 628, 'Ɉ');
            return retVal;
        }
    }
}
