// Helper called by AggregatePerfomanceReport, not in the source; the same work stands in global.cs as ႰႠႠ.Ⴐ.
using System.Collections.Generic;

namespace fenviLin
{
    internal static class LISTEs_HELPER
    {
        internal static List<T> CreaStartLista<T>(List<T> list, int count, T value) => ႭႷ.ႰႠႠ.Ⴐ(list, count, value);
    }
}
