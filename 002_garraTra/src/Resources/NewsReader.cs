using calneVo;
using DataFeed;

namespace garraTra.Resources
{
    internal static class NewsReader
    {
        internal static long GetLongValue(ThreadSafeLong value, char key1, int key2)
        {
            return value.Value;
        }

        internal static string GetPeriodicityTitle(Periodicity periodicity, int interval, char key1, int key2)
        {
            // The translated titles (PeriodicityPair.GetTitle) read DataFeed.Resources.DataFeed, whose table is not in the
            // source: the untranslated title, as 069's proxy of the same form.
            return ChartSelection.GetUntranslatedPeriodicityTitle(periodicity, interval);
        }
    }
}
